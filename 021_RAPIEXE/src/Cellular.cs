/* 
<Cellular>
   <EntryName>Data Access</EntryName>
   <UserName>user</UserName>
   <Password>password</Password>
   <AccessPoint>internet.example</AccessPoint>
   <Domain/>
</Cellular>
*/
namespace RAPI_EXE
{
    /// <summary>
    /// Holds one cellular data connection entry, with properties named the same as the XML elements
    /// that XmlSerializer reads and writes.
    /// </summary>
    public class Cellular
    {
        public string EntryName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string AccessPoint { get; set; }
        public string Domain { get; set; }
    }
}
