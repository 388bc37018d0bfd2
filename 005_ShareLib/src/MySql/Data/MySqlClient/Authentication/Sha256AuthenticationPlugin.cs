/*
 * Implements a sha256_password authentication plugin that stores the server's extra data and then
 * asks for the password, which this class refuses by throwing NotImplementedException.
 */
using System;
using System.Reflection;

namespace MySql.Data.MySqlClient.Authentication
{
  internal struct PluginInfo
  {
    public string Type;
    public Assembly Assembly;

    public PluginInfo(string type)
    {
      Type = type;
      Assembly = null;
    }
  }

  public class Sha256AuthenticationPlugin : MySqlAuthenticationPlugin
  {
    private byte[] rawPubkey;
    public override string PluginName => "sha256_password";

    protected override byte[] MoreData(byte[] data)
    {
      // The server data is kept before the password call, but the GetPassword in this class
      // throws, so MoreData here never returns normally.
      rawPubkey = data;
      byte[] pwfsha256_with_escapes = GetPassword() as byte[];
      return pwfsha256_with_escapes;
    }

    public override object GetPassword()
    {
      throw new System.NotImplementedException("You can use sha256 plugin only in SSL connections in this implementation.");
    }
  }

}
