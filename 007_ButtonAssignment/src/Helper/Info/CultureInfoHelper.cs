using System.Collections.Generic;
using System.Globalization;

namespace Helper.Info
{
    /// <summary>
    /// The cultures a language can be chosen from (the Compact Framework has no
    /// CultureInfo.GetCultures, so the list was the helper's own). en-US comes first, so a
    /// display name that starts "English" finds it before any other English variant.
    /// </summary>
    public class CultureInfoHelper
    {
        public static List<CultureInfo> GetCultureInfoList()
        {
            List<CultureInfo> list = new List<CultureInfo>();
            list.Add(CultureInfo.GetCultureInfo("en-US"));
            foreach (CultureInfo info in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
            {
                if (info.Name != "en-US")
                {
                    list.Add(info);
                }
            }
            return list;
        }
    }
}
