/*
 * Exposes a tree of LWM2M objects, instances and resources as CoAP resources and serves their
 * values over GET, PUT and timed observation. GET answers a leaf with its value as plain text. It
 * answers an Observe request, or any node with children, with a TLV encoding built recursively
 * from the node and its descendants. PUT reads observation attributes from the URI query and can
 * replace the value from an octet-stream payload. An observing GET starts a timer that refreshes
 * the value through the overridable GetValue and then calls the base class's Changed; a cancel
 * query stops that timer.
 */
using ShareLib.CoAP.Server.Resources;
using ShareLib.CoAP;
using System.Threading;
using System.Text;
using System.Linq;

using System.Text.RegularExpressions;

namespace ShareLib.CoAP.Udf
{
    /// <summary>
    /// 支持同步数据上报的资源对象
    /// </summary>
    public class Lwm2mNode : ShareLib.CoAP.Server.Resources.Resource
    {
        /// <summary>
        /// EncodeTLV compares this with the parent's description: a node whose description equals
        /// its parent's is encoded as a resource instance.
        /// </summary>
        string m_Description = "";
        /// <summary>
        /// Null marks a node whose TLV content is its children; an int is encoded as a big-endian
        /// integer, anything else as UTF-8 text.
        /// </summary>
        protected object m_Value = "";

        /// <summary>
        /// Written by DoPut from the pmax, pmin, gt, lt and st queries; m_PeriodMin is the
        /// observation period in seconds.
        /// </summary>
        private int m_PeriodMax;
        private int m_PeriodMin;
        private float m_GreaterThan;
        private float m_LessThan;
        private float m_Step;
        bool m_Cancel;
        /// <summary>
        /// Set when the observe timer starts and cleared on cancel, so a repeated Observe GET does
        /// not start a second timer.
        /// </summary>
        bool m_Observing = false;

        /// <summary>
        /// Null whenever no observation runs; DoPut checks it before changing or disposing the
        /// timer.
        /// </summary>
        Timer m_ObserveTimer = null;

        // application/vnd.oma.lwm2m+tlv, the content format of LWM2M 1.0 for a TLV payload
        const int TlvContentFormat = 11542;

        public string Description
        {
            get { return m_Description; }
        }

        public object Value
        {
            get { return m_Value; }
        }


        public Lwm2mNode(string name, string description, object value)
            : base(name)
        {
            m_Description = description;
            m_Value = value;
        }

        /// <summary>An object or object instance node: no value of its own, its children are its content.</summary>
        public Lwm2mNode(string name, string description)
            : this(name, description, null)
        {
        }

        /// <summary>
        /// Produces one TLV record: a type byte, the identifier byte, optional length bytes, then
        /// the value. For a node without a value, the value is the concatenated records of its
        /// children, produced by recursion.
        /// </summary>
        byte[] EncodeTLV(Lwm2mNode node)
        {
            System.Collections.Generic.List<byte> resultLst = new System.Collections.Generic.List<byte>();
            // The name becomes the single identifier byte, so it must be a decimal number from 0
            // to 255, or Convert.ToByte throws.
            byte tlvID = System.Convert.ToByte(node.Name);
            byte[] tlvValue = null;
            if (node.Value == null)
            {
                System.Collections.Generic.List<byte> lst = new System.Collections.Generic.List<byte>();
                foreach (Lwm2mNode n in node.Children)
                {
                    lst.AddRange(EncodeTLV(n));
                }
                tlvValue = lst.ToArray();
            }
            else if (node.Value is int)
            {
                // The integer width follows the value: 42 takes one byte, 300 takes two bytes
                // through Int16, and negative values or values above 32767 take four.
                int noOfBytes = System.Convert.ToInt32(node.Value);
                if (noOfBytes >= 0 && noOfBytes <= 255)
                {
                    tlvValue = new byte[1];
                    tlvValue[0] = System.Convert.ToByte(noOfBytes);
                }
                else if (noOfBytes > 255 && noOfBytes <= 32767)
                {
                    tlvValue = System.BitConverter.GetBytes(System.Convert.ToInt16(node.Value));
                }
                else
                {
                    tlvValue = System.BitConverter.GetBytes(System.Convert.ToInt32(node.Value));
                }
                // BitConverter returns host byte order; reversing on little-endian hosts makes the
                // bytes big-endian, so 300 is written as 01 2C.
                if (System.BitConverter.IsLittleEndian)
                {
                    System.Array.Reverse(tlvValue);
                }
            }
            else
            {
                tlvValue = System.Text.Encoding.UTF8.GetBytes(node.Value.ToString());
            }


            byte tlvType = 0;

            //set bit3 to 0
            if ((node.Parent as Lwm2mNode) == null || node.Description != (node.Parent as Lwm2mNode).Description)
            {
                if (node.Children.Count() > 0)
                {
                    tlvType |= 0x80;//1000_0000
                }
                else
                {
                    tlvType |= 0xC0;//1100_0000
                }
            }
            else
            {
                tlvType |= 0x40;//0100_0000
            }

            //set bit4 to 0
            if (tlvValue.Length >= 255)
            {
                tlvType |= 0x00;//0000_0000
            }

            ////set bit5~bit6
            if (tlvValue.Length < 8)
            {
                tlvType |= 0x00;//0000_0000
            }
            else if (tlvValue.Length >= 8 && tlvValue.Length < 255)
            {
                tlvType |= 0x08;//0000_1000
            }
            else if (tlvValue.Length >= 255 && tlvValue.Length < 65535)
            {
                tlvType |= 0x10;//0001_0000   
            }
            else
            {
                tlvType |= 0x18;//0001_1000
            }

            if (tlvValue.Length < 8)
            {
                // Short values store their length in the low three bits; for example, 300 as a
                // resource gives type 0xC2 and the record C2 05 01 2C when the name is "5".
                tlvType |= (byte)(tlvValue.Length);
            }

            resultLst.Add(tlvType);
            resultLst.Add(tlvID);
            // High-order length bytes come first; the low byte is added next for any length of 8
            // or more.
            if (tlvValue.Length >= 255 && tlvValue.Length < 65535)
            {
                resultLst.Add((byte)(tlvValue.Length >> 8));
            }
            else if (tlvValue.Length >= 65535)
            {
                resultLst.Add((byte)(tlvValue.Length >> 16));
                resultLst.Add((byte)(tlvValue.Length >> 8));
            }
            if (tlvValue.Length >= 8)
            {
                resultLst.Add((byte)(tlvValue.Length));
            }
            // A leaf adds its own value bytes, and a node without a value adds its children's
            // records.
            if (node.Children.Count() == 0)
            {
                resultLst.AddRange(tlvValue);
            }
            if (node.Value == null)
            {
                resultLst.AddRange(tlvValue);
            }
            return resultLst.ToArray();
        }

        /// <summary>
        /// Builds {"e":[...]} with one entry per child and per grandchild; a grandchild's name is
        /// written as "child/grandchild". Deeper levels are not listed. Strings use the key "sv"
        /// and other values use "v", but every value is written as a quoted string.
        /// </summary>
        string EncodeJSON(Lwm2mNode node)
        {
            StringBuilder jsonBuilder = new StringBuilder();
            //CoAP-JSON http://tools.ietf.org/html/draft-keranen-t2trg-rest-iot-00
            foreach (Lwm2mNode n in node.Children)
            {
                if (n.Children.Count() == 0)
                {
                    jsonBuilder.Append(string.Format("{{\"{0}\":\"{1}\",\"{2}\":\"{3}\"}},"
                        , "n"
                        , n.Name
                        , (n.Value is string) ? "sv" : "v"
                        , n.Value.ToString()));
                }
                else
                {
                    foreach (Lwm2mNode t in n.Children)
                    {
                        jsonBuilder.Append(string.Format("{{\"{0}\":\"{1}\",\"{2}\":\"{3}\"}},"
                            , "n"
                            , string.Format("{0}/{1}", n.Name, t.Name)
                            , (t.Value is string) ? "sv" : "v"
                            , t.Value.ToString()));
                    }
                }
            }

            // Trimming drops the comma after the last entry; with no children the result is
            // {"e":[]}.
            string RelationResult = string.Format(@"{{""{0}"":[{1}]}}", "e", jsonBuilder.ToString().TrimEnd(new char[] { ',' }));
            return RelationResult;
        }

        protected override void DoGet(CoapExchange exchange)
        {

            Request request = exchange.Request;
            System.Collections.Generic.List<Option> optionLst = new System.Collections.Generic.List<Option>();
            if (request.HasOption(OptionType.Observe))
            {
                Option observeOption = request.GetFirstOption(OptionType.Observe);//0 = start Observe,     1 = stop Observe

                if (!m_Observing)
                {
                    // The first callback runs at once and then repeats every m_PeriodMin seconds.
                    // If pmin was never set, the period is 0 and the timer fires only once.
                    m_ObserveTimer = new Timer(new TimerCallback(m_ObserveTimerCallBack), null, 0, m_PeriodMin * 1000);
                    m_Observing = true;
                }

                // The reply carries Observe 0 and the TLV content format, and encodes this node
                // with its descendants.
                optionLst.Add(Option.Create(OptionType.Observe, 0));
                optionLst.Add(Option.Create(OptionType.ContentType, TlvContentFormat));
                exchange.Respond(StatusCode.Content, EncodeTLV(this), optionLst.ToArray());
            }
            else//Simple Get As Resource
            {
                if (Children.Count() == 0)
                {
                    // A leaf replies with plain text rather than TLV.
                    exchange.Respond(m_Value.ToString());
                }
                else//Get Relationship 
                {
                    optionLst.Add(Option.Create(OptionType.ContentType, TlvContentFormat));
                    exchange.Respond(StatusCode.Content, EncodeTLV(this), optionLst.ToArray());
                }
            }
        }

        /// <summary>
        /// Left empty: a POST neither changes the node nor receives a reply here.
        /// </summary>
        protected override void DoPost(CoapExchange exchange)
        {
        }

        /// <summary>
        /// Each Uri-Query option is matched by substring, so a single option can set several
        /// attributes. The request is then answered 2.04 Changed.
        /// </summary>
        protected override void DoPut(CoapExchange exchange)
        {
            Request request = exchange.Request;
            if (request.HasOption(OptionType.UriQuery))
            {
                Option[] optionLst = request.GetOptions(OptionType.UriQuery).ToArray();
                foreach (Option op in optionLst)
                {
                    string opStr = op.Value.ToString();


                    if (System.Text.RegularExpressions.Regex.IsMatch(opStr, @"(pmax=)"))
                    {
                        // The first run of digits anywhere in the option is taken, so "pmax=60"
                        // gives 60.
                        m_PeriodMax = System.Convert.ToInt32(Regex.Match(opStr, @"[0-9]{1,}").ToString());
                    }
                    if (System.Text.RegularExpressions.Regex.IsMatch(opStr, @"(pmin=)"))
                    {
                        m_PeriodMin = System.Convert.ToInt32(Regex.Match(opStr, @"[0-9]{1,}").ToString());
                        // An observation already running takes the new period too.
                        if (m_ObserveTimer != null)
                        {
                            // Both the due time and the period become the new pmin, so the next
                            // refresh comes one full period after the PUT.
                            m_ObserveTimer.Change(m_PeriodMin * 1000, m_PeriodMin * 1000);
                        }
                    }
                    if (System.Text.RegularExpressions.Regex.IsMatch(opStr, @"(gt=)"))
                    {
                        // Digits and dots are parsed with the invariant culture, so "gt=2.5" gives
                        // 2.5 on any locale.
                        m_GreaterThan = System.Convert.ToSingle(Regex.Match(opStr, @"[0-9.]{1,}").ToString(), System.Globalization.CultureInfo.InvariantCulture);
                    }
                    if (System.Text.RegularExpressions.Regex.IsMatch(opStr, @"(lt=)"))
                    {
                        m_LessThan = System.Convert.ToSingle(Regex.Match(opStr, @"[0-9.]{1,}").ToString(), System.Globalization.CultureInfo.InvariantCulture);
                    }
                    if (System.Text.RegularExpressions.Regex.IsMatch(opStr, @"(st=)"))
                    {
                        m_Step = System.Convert.ToSingle(Regex.Match(opStr, @"[0-9.]{1,}").ToString(), System.Globalization.CultureInfo.InvariantCulture);
                    }
                    if (System.Text.RegularExpressions.Regex.IsMatch(opStr, @"(cancel)") && m_ObserveTimer != null)
                    {
                        // Disposing stops the callbacks, and clearing both fields lets a later
                        // Observe GET start a new timer.
                        m_ObserveTimer.Dispose();
                        m_ObserveTimer = null;
                        m_Observing = false;
                    }
                }
            }
            if (exchange.Request.HasOption(OptionType.ContentType))
            {
                Option contentOption = exchange.Request.GetFirstOption(OptionType.ContentType);
                // Only an octet-stream payload replaces the value, and it is stored as a string;
                // other content formats leave the value unchanged.
                if (System.Convert.ToInt32(contentOption.Value.ToString()) == (int)MediaType.application_octet_stream)
                {
                    m_Value = request.PayloadString;
                }
            }

            // This reply is sent whether or not any attribute or value changed.
            exchange.Respond(StatusCode.Changed);
        }

        /// <summary>
        /// Runs on a thread-pool thread at each timer period: it refreshes the value first, then
        /// signals the change through the base class's Changed.
        /// </summary>
        void m_ObserveTimerCallBack(object sender)
        {
            m_Value = GetValue();
            Changed();
        }


        /// <summary>
        /// By default this returns the current value as text. Because the result is a string, once
        /// the timer has run, an integer value is TLV-encoded as UTF-8 text rather than as a
        /// big-endian integer.
        /// </summary>
        protected virtual string GetValue()
        {
            return m_Value.ToString();
        }
    }
}
