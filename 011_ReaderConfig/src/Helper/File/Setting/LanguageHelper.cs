/*
 * Static helpers that map between CultureInfo objects and their English display names, built on
 * the framework culture API and on the list from CultureInfoHelper. GetLanguageDisplayName and
 * GetCultureInfoByDisplayName act as rough inverses: a null culture becomes an empty string, and
 * an empty name comes back as null.
 */
using System;
using System.Collections.Generic;
using Helper.Info;
using System.Globalization;

namespace Helper.File.Setting
{
    /// <summary>
    /// 語系幫助員
    /// </summary>
     public class LanguageHelper
    {
        /// <summary>
         /// 取得目前語系
        /// </summary>
         public static CultureInfo GetCurrentCultureInfo()
        {
            CultureInfo cultureInfo = CultureInfo.CurrentCulture;
            return cultureInfo;
        }

        /// <summary>
        /// 取得英語語系
        /// </summary>
        public static CultureInfo GetEnglishCultureInfo() 
        {
            try
            {
                CultureInfo cultureInfo = CultureInfo.GetCultureInfo("en-US");
                return cultureInfo;
            }
            catch (Exception)
            {
                // Any failure to resolve "en-US" yields null instead of an exception, so callers
                // must check for null.
                return null;
            }
        }

        /// <summary>
        /// 以顯示名稱取得語系
        /// </summary>
        public static CultureInfo GetCultureInfoByDisplayName(string displayName) 
        {
            if (string.IsNullOrEmpty(displayName)) 
            {
                return null;
            }
            List<CultureInfo> cultureInfoList = CultureInfoHelper.GetCultureInfoList();
            foreach (CultureInfo item in cultureInfoList)
            {
                string EnglishName = item.EnglishName;
                // The match is a case-sensitive prefix test taken in list order, so "English"
                // returns the first culture in the list whose English name starts with that word.
                if (!string.IsNullOrEmpty(EnglishName) && EnglishName.StartsWith(displayName))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 取得顯示名稱
        /// </summary>
        public static string GetLanguageDisplayName(CultureInfo cultureInfo)
        {
            if (null == cultureInfo)
            {
                // A missing culture gives an empty string, not null.
                return "";
            }
            string EnglishName = cultureInfo.EnglishName;
            return EnglishName;
        }
    }


}
