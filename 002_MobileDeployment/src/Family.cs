using System;
using System.Collections.Generic;

namespace MobileDeployment
{
    /// <summary>
    /// A top item of ConfigWindow's settings tree (one settings file, e.g. File Transfer). Index
    /// is the page it opens (ConfigWindow's MainItem_* numbers); Members are the sub-pages under it.
    /// The tree binds Name, Members and IsSelected.
    /// </summary>
    public class Family
    {
        public Family()
        {
            Members = new List<FamilyMember>();
        }

        public String Name { get; set; }
        public int Index { get; set; }
        public bool IsSelected { get; set; }
        public List<FamilyMember> Members { get; set; }
    }

    /// <summary>
    /// A sub-page of a Family in ConfigWindow's tree (e.g. the reader's Notification page).
    /// </summary>
    public class FamilyMember
    {
        public String Name { get; set; }
        public int Index { get; set; }
        public bool IsSelected { get; set; }
    }
}
