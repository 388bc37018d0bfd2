/*
 * Holds a session's ID and endpoint text; both start as empty strings, not null.
 */
namespace ShareLib.Control
{
    public class BaseSessionItem
    {
        public string ID
        {
            get;
            set;
        }

        public string EndPointInfo
        {
            get;
            set;
        }

        public BaseSessionItem()
        {
            this.ID = "";
            this.EndPointInfo = "";
        }
    }
}
