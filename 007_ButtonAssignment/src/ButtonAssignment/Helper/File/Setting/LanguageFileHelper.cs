/*
 * Builds language file names from cultures and lists the display names of the languages a folder
 * offers. A culture name becomes a file identifier by turning hyphens into underscores, so "cs-CZ"
 * gives "Language_cs_CZ". The display list always begins with English. Other Language_*.xml files
 * are read back into cultures only when the current culture is Traditional or Simplified Chinese.
 * DisplayNameExists then checks a chosen name against such a list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

using Helper.File.Setting;

namespace ButtonAssignment.Helper.File.Setting
{
    public class LanguageFileHelper
    {
        #region default
        private const String Default_Language_File_Title = "Language";
        #endregion default

        /// <summary>
        /// Null gives null. The neutral "en" is treated as "en_US", and hyphens become underscores,
        /// e.g. "pt-BR" gives "pt_BR".
        /// </summary>
        public static string GetLanguageFileIdentifyName(CultureInfo cultureInfo)
        {
            if (cultureInfo == null)
            {
                return null;
            }
            String name = cultureInfo.Name;
            if (name == "en")
            {
                name = "en_US";
            }
            name = name.Replace("-", "_");
            return name;
        }

       /// <summary>
       /// According the language infomation to create the language file name. e.g: Language_cs_CZ
       /// </summary>
        public static string GetLanguageFileName(CultureInfo cultureInfo)
        {
            String fileName = GetLanguageFileName(cultureInfo, null);
            return fileName;
        }

        /// <summary>
        /// According the language infomation to create the language file name. e.g: Language_cs_CZ
        /// </summary>
        public static string GetLanguageFileName(CultureInfo cultureInfo, String extensionName)
        {
            if (cultureInfo == null)
            {
                return null;
            }
            String name = GetLanguageFileIdentifyName(cultureInfo);
            // With cs-CZ and ".xml" this yields "Language_cs_CZ.xml". A null or empty extension is
            // left off, giving "Language_cs_CZ".
            String fileName = Default_Language_File_Title + "_" + name;
            if(!String.IsNullOrEmpty(extensionName))
            {
                fileName += extensionName;
            }
            return fileName;
        }

        public static List<String> GetLanguageFileDisplayNameList(String languagePath)
        {
            List<String> list = new List<string>();

            // English is always the first entry, even when no folder is given or no file matches.
            CultureInfo defaultCulInfo = LanguageHelper.GetEnglishCultureInfo();
            String displayNameDefault = LanguageHelper.GetLanguageDisplayName(defaultCulInfo);
            list.Add(displayNameDefault);

            if(String.IsNullOrEmpty(languagePath))
            {
                return list;
            }
            CultureInfo curCulInfo = LanguageHelper.GetCurrentCultureInfo();
            String curCulInfoName = GetLanguageFileIdentifyName(curCulInfo);
            bool forceSet = false;
            // Files are listed only when the current culture is zh_TW or zh_CN. For any other
            // culture the list holds English alone.
            if (curCulInfoName == "zh_TW" || curCulInfoName == "zh_CN")
            {
                forceSet = true;
            }
            if(!forceSet)
            {
                return list;
            }
            string[] languageFileNameArray = null;
            try
            {
                String pattern = "Language_*.xml";
                // A missing or unreadable folder ends the scan, and English is the only entry.
                languageFileNameArray = Directory.GetFiles(languagePath, pattern);
            }
            catch
            { 
                return list;
            }
            if (languageFileNameArray == null || languageFileNameArray.Length == 0)
            {
                return list;
            }
            foreach (string languageFileName in languageFileNameArray)
            {
                String languageFileNameWithoutExtension = Path.GetFileNameWithoutExtension(languageFileName);
                // The identifier is the text after the first underscore, with underscores turned
                // back into hyphens, e.g. "Language_zh_TW" gives "zh-TW".
                int index = languageFileNameWithoutExtension.IndexOf("_");
                if (index >= 0)
                {
                    string languageFileNameIdentify = null;
                    try
                    {
                        languageFileNameIdentify = languageFileNameWithoutExtension.Substring(index + 1);
                        languageFileNameIdentify = languageFileNameIdentify.Replace("_", "-");
                    }
                    catch
                    { 
                    }
                    if (languageFileNameIdentify != null)
                    {
                        bool chk = true;
                        // English files are skipped because English is already the first entry.
                        if (languageFileNameIdentify == "en" || languageFileNameIdentify == "en-US")
                        {
                            chk = false;
                        }

                        if (chk)
                        {
                            try
                            {
                                // A name that CultureInfo does not know throws, and that file is
                                // left out. The entries follow the order in which
                                // Directory.GetFiles returned the files.
                                CultureInfo cultureInfo = CultureInfo.GetCultureInfo(languageFileNameIdentify);
                                String displayName = LanguageHelper.GetLanguageDisplayName(cultureInfo);
                                list.Add(displayName);
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// The match is exact and case-sensitive. A null or empty list, or a null or empty name,
        /// gives false.
        /// </summary>
        public static Boolean DisplayNameExists(List<String> displayNameList, String displayName)
        {
            if (displayNameList == null || displayNameList.Count == 0)
            {
                return false;
            }
            if (String.IsNullOrEmpty(displayName))
            {
                return false;
            }
            foreach (String tmp in displayNameList)
            {
                if (!String.IsNullOrEmpty(tmp) && tmp == displayName)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
