/*
 * Adds nothing to the inherited host, port and credential fields.
 */
namespace ShareLib.Info
{
    public class FTPServerInfo : MoreServerInfo
    {
    }
}
