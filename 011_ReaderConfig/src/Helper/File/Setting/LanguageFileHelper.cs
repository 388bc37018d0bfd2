/*
 * Builds language-file names from a CultureInfo and lists the display names of languages that have
 * a language file. A culture name becomes an identifier by swapping hyphens for underscores, and a
 * file name joins the fixed title, an underscore and that identifier, so zh-TW gives
 * Language_zh_TW. The display-name list always starts with English. Other entries are added only
 * when the current culture is zh_TW or zh_CN: the folder is scanned for Language_*.xml files and
 * each file name is turned back into a culture name. DisplayNameExists then checks a chosen
 * display name against that list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Permissions;

namespace Helper.File.Setting
{
    /// <summary>
    /// 専 門 H   : 語系檔,命名規則相關
    /// </summary>
    public class LanguageFileHelper
    {
        public LanguageFileHelper()
        {
        }

        /// <summary>
        /// 語系檔的檔名主名稱
        /// </summary>
        private const string Default_Language_File_Title = "Language";

        #region GetFileIdentiyName ..

        /// <summary>
        /// 傳回語系檔的辨識用名稱
        /// </summary>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public static string GetLanguageFileIdentifyName(CultureInfo cultureInfo)
        {
            if (cultureInfo == null)
            {
                return null;
            }

            string strName = cultureInfo.Name;

            // The neutral English culture is mapped to the US file, so both en and en-US resolve
            // to en_US; any other name only has its hyphens replaced, e.g. zh-CN becomes zh_CN.
            if (strName == "en")
            {
                strName = "en_US";
            }
            strName = strName.Replace("-", "_");
            return strName;
        }

        /// <summary>
        /// 傳回語系檔的檔名
        /// </summary>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public static string GetLanguageFileName(CultureInfo cultureInfo)
        {
            // Passing a null extension returns the bare name, e.g. Language_en_US.
            string defaultFileName = GetLanguageFileName(cultureInfo, null);
            return defaultFileName;
        }


        /// <summary>
        /// 傳回語系檔的檔名
        /// </summary>
        /// <param name="cultureInfo"></param>
        /// <param name="extensionName"></param>
        /// <returns></returns>
        public static string GetLanguageFileName(CultureInfo cultureInfo, string extensionName)
        {
            if (cultureInfo == null)
            {
                return null;
            }

            string strName = GetLanguageFileIdentifyName(cultureInfo);

            string rtnFileName = Default_Language_File_Title + "_" + strName;
            // The extension is appended verbatim, so the caller supplies the dot: .xml gives
            // Language_zh_TW.xml, while xml would give Language_zh_TWxml.
            if (!string.IsNullOrEmpty(extensionName))
            {
                rtnFileName += extensionName;
            }
            return rtnFileName;
        }

        #endregion GetFileIdentiyName ..

        #region GetAllLanguageFileDisplayNameList

        /// <summary>
        /// 傳回系統可用的語系檔顯示名稱集合
        /// </summary>
        /// <param name="languagePath"></param>
        /// <returns></returns>
        public static List<string> GetLanguageFileDisplayNameList(string languagePath)
        {
            List<string> displayNameList = new List<string>();

            // English is added before any check, so a null or empty path or a failed folder scan
            // still returns a one-item list.
            System.Globalization.CultureInfo englishCultureInfo = LanguageHelper.GetEnglishCultureInfo();
            string strDispalyName = LanguageHelper.GetLanguageDisplayName(englishCultureInfo);
            displayNameList.Add(strDispalyName);

            if (string.IsNullOrEmpty(languagePath))
            {
                return displayNameList;
            }

            //檢查目において目前の語系是中文簡體還是中文繁体的,若是 則再加入相對應的系統可用语系
            CultureInfo currentCultureInfo = LanguageHelper.GetCurrentCultureInfo();
            string currentIdentifyName = LanguageFileHelper.GetLanguageFileIdentifyName(currentCultureInfo);
            bool checkZH = false;
            // Only these two current-culture identifiers allow other languages; every other
            // current culture gets the English-only list.
            if (currentIdentifyName == "zh_TW" || currentIdentifyName == "zh_CN")
            {
                checkZH = true;
            }
            if (!checkZH)
            {
                return displayNameList;
            }

            //歷晨所有系統語系檔
            string[] fileList = null;
            string pattern;
            try
            {
                pattern = Default_Language_File_Title + @"_*.xml";
                // A missing or unreadable folder throws here and falls back to the English-only
                // list.
                fileList = Directory.GetFiles(languagePath, pattern);
            }
            catch
            {
                return displayNameList;
            }

            //若沒有找到任何系統語系檔 則不用處理
            if (fileList == null || fileList.Length == 0)
            {
                return displayNameList;
            }

            //各檔案名稱
            foreach (string pathName in fileList)
            {
                string nameOnly = System.IO.Path.GetFileNameWithoutExtension(pathName);

                // The first underscore is the one after the title, so the rest keeps later
                // underscores: Language_zh_TW gives zh_TW, which then becomes zh-TW.
                int index = nameOnly.IndexOf("_");
                if (index >= 0)
                {
                    string cultureIdentifyName = null;
                    try
                    {
                        cultureIdentifyName = nameOnly.Substring(index + 1);
                        cultureIdentifyName = cultureIdentifyName.Replace("_", "-");
                    }
                    catch
                    {
                        continue;
                    }

                    if (cultureIdentifyName != null)
                    {
                        bool needCreate = true;
                        // English files are skipped because English is already the first entry,
                        // which keeps it from being listed twice.
                        if (cultureIdentifyName == "en" || cultureIdentifyName == "en-US")
                        {
                            needCreate = false;
                        }

                        if (needCreate)
                        {
                            //檢查此為是否可以根據Name傳出CultureInfo物件
                            CultureInfo cultureInfo;
                            try
                            {
                                // GetCultureInfo throws for names the platform does not know, so
                                // such files are dropped silently instead of ending the scan.
                                cultureInfo = CultureInfo.GetCultureInfo(cultureIdentifyName);
                                strDispalyName = LanguageHelper.GetLanguageDisplayName(cultureInfo);
                                displayNameList.Add(strDispalyName);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }

            return displayNameList;
        }

        /// <summary>
        /// 檢查顯示名稱是否存在於集合中
        /// </summary>
        /// <param name="displayNameList"></param>
        /// <param name="displayName"></param>
        /// <returns></returns>
        public static bool DisplayNameExists(List<string> displayNameList, string displayName)
        {
            // Returns false for a null or empty list or name; the match is an exact,
            // case-sensitive string comparison that ignores null or empty entries.
            if (displayNameList == null || displayNameList.Count == 0)
            {
                return false;
            }

            if (string.IsNullOrEmpty(displayName))
            {
                return false;
            }

            foreach (string strDisplayName in displayNameList)
            {
                if (!string.IsNullOrEmpty(strDisplayName))
                {
                    //名稱對上了
                    if (strDisplayName == displayName)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion GetAllLanguageFileDisplayNameList
    }
}
