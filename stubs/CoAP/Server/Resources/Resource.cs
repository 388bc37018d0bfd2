// Stand-in for the CoAP library's server resources: a node of the resource tree that handles the
// requests for its path by method, its observers (RFC 7641), the exchange a handler answers through,
// and the link attributes of RFC 6690.
using System;
using System.Collections.Generic;
using System.Linq;
using ShareLib.CoAP.Net;
using ShareLib.CoAP.Observe;

namespace ShareLib.CoAP.Server.Resources
{
    public class Resource
    {
        readonly string m_Name;
        readonly List<Resource> m_Children = new List<Resource>();
        readonly List<ObserveRelation> m_Relations = new List<ObserveRelation>();
        readonly ResourceAttributes m_Attributes = new ResourceAttributes();
        Resource m_Parent;

        public Resource(string name)
        {
            m_Name = name;
        }

        /// <summary>The path segment of this resource.</summary>
        public string Name { get { return m_Name; } }

        public Resource Parent { get { return m_Parent; } }

        public IEnumerable<Resource> Children
        {
            get { lock (m_Children) return m_Children.ToArray(); }
        }

        public ResourceAttributes Attributes { get { return m_Attributes; } }

        /// <summary>A GET with the Observe option registers an observation of an observable resource.</summary>
        public bool Observable
        {
            get { return m_Attributes.Observable; }
            set { m_Attributes.Observable = value; }
        }

        /// <summary>
        /// Here a child with a null name is accepted, and a child with a name already present is
        /// added as a second entry that GetChild never returns. A child already under another
        /// parent also stays in that parent's list. The library's Resource throws on a null name,
        /// keys its children by name so a duplicate replaces the earlier one, and first removes the
        /// child from its old parent.
        /// </summary>
        public void Add(Resource child)
        {
            child.m_Parent = this;
            lock (m_Children) m_Children.Add(child);
        }

        public Resource GetChild(string name)
        {
            lock (m_Children) return m_Children.FirstOrDefault(c => c.Name == name);
        }

        /// <summary>The resource's state changed: each observer gets a notification.</summary>
        public void Changed()
        {
            ObserveRelation[] relations;
            lock (m_Relations) relations = m_Relations.ToArray();
            foreach (ObserveRelation relation in relations)
                relation.NotifyObserver();
        }

        internal void AddObserveRelation(ObserveRelation relation)
        {
            lock (m_Relations) m_Relations.Add(relation);
        }

        internal void RemoveObserveRelation(ObserveRelation relation)
        {
            lock (m_Relations) m_Relations.Remove(relation);
        }

        public virtual void HandleRequest(CoapExchange exchange)
        {
            switch (exchange.Request.Method)
            {
                case Method.GET: DoGet(exchange); break;
                case Method.POST: DoPost(exchange); break;
                case Method.PUT: DoPut(exchange); break;
                case Method.DELETE: DoDelete(exchange); break;
            }
        }

        protected virtual void DoGet(CoapExchange exchange)
        {
            exchange.Respond(StatusCode.MethodNotAllowed);
        }

        protected virtual void DoPost(CoapExchange exchange)
        {
            exchange.Respond(StatusCode.MethodNotAllowed);
        }

        protected virtual void DoPut(CoapExchange exchange)
        {
            exchange.Respond(StatusCode.MethodNotAllowed);
        }

        protected virtual void DoDelete(CoapExchange exchange)
        {
            exchange.Respond(StatusCode.MethodNotAllowed);
        }
    }

    /// <summary>A request as a resource handles it, and the ways to answer it.</summary>
    public class CoapExchange
    {
        readonly Exchange m_Exchange;
        readonly Resource m_Resource;

        public CoapExchange(Exchange exchange, Resource resource)
        {
            m_Exchange = exchange;
            m_Resource = resource;
        }

        public Request Request { get { return m_Exchange.Request; } }

        public Resource Resource { get { return m_Resource; } }

        /// <summary>2.05 Content with the text as text/plain.</summary>
        public void Respond(string payload)
        {
            Response response = new Response(StatusCode.Content);
            response.PayloadString = payload;
            response.SetOption(Option.Create(OptionType.ContentType, (int)MediaType.text_plain));
            Respond(response);
        }

        public void Respond(StatusCode code)
        {
            Respond(new Response(code));
        }

        public void Respond(StatusCode code, byte[] payload, Option[] options)
        {
            Response response = new Response(code);
            response.Payload = payload;
            response.SetOptions(options);
            Respond(response);
        }

        public void Respond(Response response)
        {
            m_Exchange.SendResponse(response);
        }
    }

    /// <summary>The RFC 6690 attributes of a resource's link.</summary>
    public class ResourceAttributes
    {
        readonly Dictionary<string, List<string>> m_Values = new Dictionary<string, List<string>>();

        public string Title
        {
            get { return GetValues(LinkFormat.Title).FirstOrDefault(); }
            set { Set(LinkFormat.Title, value); }
        }

        public bool Observable
        {
            get { return Contains(LinkFormat.Observable); }
            set { if (value) Set(LinkFormat.Observable, ""); else lock (m_Values) m_Values.Remove(LinkFormat.Observable); }
        }

        public int MaximumSizeEstimate
        {
            get { int size; return int.TryParse(GetValues(LinkFormat.MaxSizeEstimate).FirstOrDefault(), out size) ? size : -1; }
            set { Set(LinkFormat.MaxSizeEstimate, value.ToString()); }
        }

        public bool Contains(string name)
        {
            lock (m_Values) return m_Values.ContainsKey(name);
        }

        /// <summary>The rt values, space separated as in a link.</summary>
        public string GetResourceTypes()
        {
            return string.Join(" ", GetValues(LinkFormat.ResourceType).ToArray());
        }

        public string GetInterfaceDescriptions()
        {
            return string.Join(" ", GetValues(LinkFormat.InterfaceDescription).ToArray());
        }

        public string GetContentTypes()
        {
            return string.Join(" ", GetValues(LinkFormat.ContentType).ToArray());
        }

        IEnumerable<string> GetValues(string name)
        {
            lock (m_Values)
            {
                List<string> values;
                return m_Values.TryGetValue(name, out values) ? values.ToArray() : new string[0];
            }
        }

        void Set(string name, string value)
        {
            lock (m_Values) m_Values[name] = new List<string> { value };
        }
    }
}
