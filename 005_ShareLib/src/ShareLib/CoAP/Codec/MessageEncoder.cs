/*
 * Turns a CoAP Request, Response or EmptyMessage into a byte array. It hands a fresh
 * DatagramWriter and the message code to the subclass's Serialize, then returns the writer's
 * bytes.
 */
namespace ShareLib.CoAP.Codec
{
	/// <summary>
	/// Encodes CoAP messages into UDP datagrams.
	/// </summary>
	public abstract class MessageEncoder : IMessageEncoder
	{
		//--- IMessageEncoder ---------------------------------------------

		protected abstract void Serialize(DatagramWriter writer, Message message, int code);

		public byte[] Encode(Request request)
		{
			DatagramWriter writer = new DatagramWriter();
			Serialize(writer, request, request.Code);
			return writer.ToByteArray();
		}

		public byte[] Encode(Response response)
		{
			DatagramWriter writer = new DatagramWriter();
			Serialize(writer, response, response.Code);
			return writer.ToByteArray();
		}

		public byte[] Encode(EmptyMessage message) 
		{
			DatagramWriter writer = new DatagramWriter();
			// Empty messages carry code 0, so Serialize receives 0 rather than a code read from
			// the message.
			Serialize(writer, message, 0);
			return writer.ToByteArray();
		}

        /// <summary>
        /// 对Message的编码
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public byte[] Encode(Message message)
        {
            // Checks IsRequest, then IsResponse, then the runtime type; a message that matches
            // none yields null rather than an exception.
            if (message.IsRequest) return Encode((Request)message);
            if (message.IsResponse) return Encode((Response)message);
            if (message is EmptyMessage) return Encode((EmptyMessage)message);
            else return null;
        }
	}
}
