/*
 * Holds language choices as pairs of a display string and a file string, collected in a plain List
 * subclass.
 */
using System.Collections.Generic;

namespace MobileDeployment
{
    public class LangItem
    {
        public string Display
        {
            get;
            set;
        }

        public string File
        {
            get;
            set;
        }
    }

    public class LangItemList : List<LangItem>
    {
    }
}
