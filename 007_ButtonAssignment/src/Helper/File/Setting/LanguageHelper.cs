/*
 * Wraps CultureInfo lookups: the current culture, en-US, a culture found by English-name prefix,
 * and a culture's English name for display.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Helper.Info;

namespace Helper.File.Setting
{
    public class LanguageHelper
    {
        public static CultureInfo GetCurrentCultureInfo()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            return culture;
        }

        public static CultureInfo GetEnglishCultureInfo()
        {
            // GetCultureInfo throws for a name the platform lacks, and that case returns null.
            try
            {
                CultureInfo culture = CultureInfo.GetCultureInfo("en-US");
                return culture;
            }
            catch(Exception)
            {
                return null;
            }
        }

        public static CultureInfo GetCultureInfoByDisplayName(string displayName)
        {
            if (string.IsNullOrEmpty(displayName))
            {
                return null;
            }

            // The first culture in CultureInfoHelper's list order whose EnglishName starts with
            // the given text wins, so a short prefix such as "English" matches whichever English
            // culture comes first; the comparison is case-sensitive.
            List<CultureInfo> list = CultureInfoHelper.GetCultureInfoList();
            foreach (CultureInfo info in list)
            {
                string englishName = info.EnglishName;
                if (!string.IsNullOrEmpty(englishName) 
                    && englishName.StartsWith(displayName))
                {
                    return info;
                }
            }

            return null;
        }

        public static string GetLanguageDisplayName(CultureInfo cultureInfo)
        {
            if (cultureInfo == null)
            {
                // A null culture yields "", which GetCultureInfoByDisplayName maps back to null.
                return "";
            }

            string name = cultureInfo.EnglishName;

            return name;
        }
    }
}
