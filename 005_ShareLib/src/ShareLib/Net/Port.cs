/*
 * Provides a named constant, Any, for port number zero.
 */
namespace ShareLib.Net
{
    public class Port
    {
        public const int Any = 0;
    }
}
