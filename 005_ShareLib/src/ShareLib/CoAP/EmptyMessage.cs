using System.Linq;

namespace ShareLib.CoAP
{
    /// <summary>
    /// This class implements the Empty CoAP message. Empty Messages are CoAP
    /// messages with Code 0.00 that can either be a Confirmable (CON) or
    /// Acknowledgement (ACK) message. An empty CON message is for example used to
    /// keep the endpoint alive [draft-ietf-core-coap-11, sec. 2.3]. A RST also is a
    /// special from of the empty message.
    /// </summary>
    public class EmptyMessage : Message
    {
        /// <summary>
        /// Instantiates a new empty message.
        /// </summary> 
        public EmptyMessage(MessageType type)
            : base(type, 0)
        {

        }

        /// <summary>
        /// The ACK copies the incoming message ID so the peer can match it, carries an empty token,
        /// and goes back to the sender's source address.
        /// </summary>
        public static EmptyMessage NewACK(Message message)
        {
            EmptyMessage emptyMessage = new EmptyMessage(MessageType.ACK);
            emptyMessage.ID = message.ID;
            emptyMessage.Token = CoapConstants.EmptyToken;
            emptyMessage.Destination = message.Source;
            return emptyMessage;
        }

        /// <summary>
        /// Built like NewACK, but typed RST, to reject the message with the same ID.
        /// </summary>
        public static EmptyMessage NewRST(Message message)
        {
            EmptyMessage emptyMessage = new EmptyMessage(MessageType.RST);
            emptyMessage.ID = message.ID;
            emptyMessage.Token = CoapConstants.EmptyToken;
            emptyMessage.Destination = message.Source;
            return emptyMessage;
        }

        
    }
}
