using System.Net.Sockets;
using System.Text;

namespace ShareLib.Net.ShareObject
{
    /// <summary>
    /// The state of one connected stream client: its socket, the receive buffer and the framing of
    /// its protocol. Decode turns the bytes received in buff into text (returns its length, 0 when
    /// there is no message yet); Encode frames outgoing bytes.
    /// </summary>
    public abstract class BaseShareObject
    {
        public Socket workSocket = null;
        public byte[] buff = new byte[4096];

        public abstract int Decode(int length, ref string recvString);

        public abstract byte[] Encode(byte[] source);

        public void Send(string text)
        {
            workSocket.Send(Encode(Encoding.UTF8.GetBytes(text)));
        }
    }
}
