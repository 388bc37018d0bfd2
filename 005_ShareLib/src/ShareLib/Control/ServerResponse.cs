/*
 * Integer result codes for server replies, where 0 marks failure and 1 success.
 */
namespace ShareLib.Control
{


    public class ServerResponse
    {
        public const int FAIL = 0;
        public const int SUCCESS = 1;
    }

}
