/*
 * Holds one test item's name, error code, pass flag and information text; JustDoIt is the
 * overridable step that runs the item, and ResultPass stays false until something sets it.
 */
namespace OQC_CSharp
{
    class TestItem
    {
        public bool bDoneTask;
        public string ItemName;
        public string InformationSentence = "";
        private string sErrorCode;
        private bool bResultPass;

        public TestItem(string itemName, string errorCode)
        {
            ItemName = itemName;
            // Assigned through the ErrorCode property, which only stores the value in sErrorCode.
            ErrorCode = errorCode;
        }
        public string GetItemName()
        {
            return ItemName;
        }
        /// <summary>
        /// Does nothing and reports true; it is virtual so a subclass can supply the real check.
        /// </summary>
        public virtual bool JustDoIt(){
            return true;
        }

        public bool ResultPass
        {
            get
            {
                return bResultPass;
            }
            set
            {
                bResultPass = value;
            }
        }

        public string ErrorCode
        {
            get
            {
                return sErrorCode;
            }
            set
            {
                sErrorCode = value;
            }
        }
    }
}
