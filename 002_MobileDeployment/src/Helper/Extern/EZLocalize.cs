/*
 * Manages interface-string XAML resource dictionaries kept as files named
 * InterfaceStrings_<culture>.xaml in the folder given through LanguagePath. Cultures are
 * discovered from those file names, and ChangeLanguage swaps the loaded dictionary into the
 * application's merged resources. For editing, the English file is paired key by key with another
 * language file, and edits are written back with XamlWriter. LanguagePath must be set before any
 * other call, because every path is built from ActionPath. Most paths are plain concatenations, so
 * ActionPath is expected to end with a directory separator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Windows;
using System.Windows.Markup;
using System.Globalization;
using System.Windows.Controls;
using MobileDeployment.Properties;

namespace MobileDeployment.Helper.Extern
{
    public class EZLocalize
    {
        /// <summary>
        /// Language folder; null until LanguagePath is set, and Directory.GetFiles(null) throws
        /// ArgumentNullException.
        /// </summary>
        private String ActionPath = null;
        /// <summary>
        /// Prefix before the last underscore of a language file name; GetSupportLanguagesList
        /// compares it case-insensitively.
        /// </summary>
        private String FileBaseName = "InterfaceStrings";
        /// <summary>
        /// Starts as "en", so a first switch to "en" raises no LanguageChanged.
        /// </summary>
        private String CurrentLanguage = "en";
        private Global CYVATRAHelper = Global.getInstance();
        private static volatile EZLocalize m_Instance;
        /// <summary>
        /// Lazily creates one shared instance on first call; the constructor is public, so separate
        /// instances can still be made.
        /// </summary>
        public static EZLocalize getInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new EZLocalize();
            }
            return m_Instance;
        }
        public String LanguagePath
        {
            set { ActionPath = value; }
        }
        /// <summary>
        /// Raised by SetCurrentLanguage with the new culture name, only when it differs from the
        /// stored one.
        /// </summary>
        public event LggChangeEventHandler LanguageChanged;

        public EZLocalize()
        {

        }

        /// <summary>
        /// If the folder has no .xaml file, the bundled English file is first copied from the
        /// startup Languages folder, then the folder is rescanned.
        /// </summary>
        public List<CultureInfo> GetSupportLanguagesList()
        {
            List<String> langGlobal = Directory.GetFiles(ActionPath, "*.xaml").ToList();

            if (langGlobal.Count == 0)
            {
                String DefPath = System.Windows.Forms.Application.StartupPath + @"\Languages\InterfaceStrings_en.xaml";
                String NewPath = ActionPath + @"InterfaceStrings_en.xaml";

                System.IO.File.Copy(DefPath, NewPath, true);
                langGlobal = Directory.GetFiles(ActionPath, "*.xaml").ToList();
            }

            CultureInfo ci = new CultureInfo("");
            List<CultureInfo> langList = new List<CultureInfo>();

            foreach (string s in langGlobal)
            {
                string basename = Path.GetFileNameWithoutExtension(s);
                // The last underscore splits prefix from culture: "InterfaceStrings_fr-FR" gives
                // prefix "InterfaceStrings" and culture "fr-FR". Names without an underscore or
                // with another prefix are skipped.
                int iLastSep = basename.LastIndexOf("_");
                if (iLastSep >= 0)
                {
                    string ExtendOfFile = basename.Substring(0, iLastSep);

                    if (ExtendOfFile.ToLower() == FileBaseName.ToLower())// Is it a Language Ext
                    {
                        string langString = basename.Substring(iLastSep + 1);
                        // An unknown culture name makes GetCultureInfo throw
                        // CultureNotFoundException, which ends the whole scan.
                        ci = CultureInfo.GetCultureInfo(langString);

                        if (ci != null)
                        {
                            langList.Add(ci);
                        }
                    }
                }
            }
            return langList;
        }

        /// <summary>
        /// True only if the file existed and was deleted; a failed delete is swallowed and gives
        /// false.
        /// </summary>
        public bool DeleteLanguage(CultureInfo culture)
        {
            String DefFile = ActionPath + FileBaseName + "_" + culture.Name + ".xaml";
            if (System.IO.File.Exists(DefFile))
            {
                try
                {
                    System.IO.File.Delete(DefFile);
                    return true;
                }
                catch
                { }
            }
            return false;
        }

        public bool ChangeLanguage(CultureInfo culture)
        {
            String LangName = culture.Name;
            string ldPath = ActionPath + FileBaseName + "_" + LangName + ".xaml";

            // A missing file falls back to the English file and saves "en" as the persisted
            // DefaultCulture.
            if (!System.IO.File.Exists(ldPath))
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, "Error : Language file not found :" + ldPath);
                ldPath = Path.Combine(ActionPath, "InterfaceStrings_en.xaml");

                MobileDeployment.Properties.Settings.Default.DefaultCulture = new CultureInfo("en");
                MobileDeployment.Properties.Settings.Default.Save();
            }
            try
            {
                //open language dictionary xaml for  the selected language
                ResourceDictionary ld = LoadLanguageDictionary(ldPath);

                // Null covers an English file that is missing or unparsable. The bundled default
                // is copied in (overwriting) before loading again, and "en" is persisted.
                if (ld == null)
                {
                    //Language file not found!
                    //Creat Default
                    String SourcePath = Path.Combine(ActionPath, "InterfaceStrings_en.xaml");

                    if (!System.IO.File.Exists(SourcePath))
                    {
                        String DefPath = System.Windows.Forms.Application.StartupPath + @"\Languages\InterfaceStrings_en.xaml";
                        String NewPath = ActionPath + @"InterfaceStrings_en.xaml";

                        System.IO.File.Copy(DefPath, NewPath, true);
                    }

                    ld = LoadLanguageDictionary(SourcePath);

                    MobileDeployment.Properties.Settings.Default.DefaultCulture = new CultureInfo("en");
                    MobileDeployment.Properties.Settings.Default.Save();
                }

                //Replace Old One
                if (App.Current.Resources.MergedDictionaries.Count > 0)
                {
                    // Slot 0 of the merged dictionaries is treated as the language dictionary. It
                    // is replaced in place, so any other merged dictionaries stay untouched.
                    App.Current.Resources.MergedDictionaries[0] = ld;
                }
                else
                {
                    App.Current.Resources.MergedDictionaries.Add(ld);
                }

                SetCurrentLanguage(LangName);
            }
            catch ( Exception e )
            {
                // Any exception during loading, copying or swapping is logged and reported as
                // false, with no rethrow.
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, "Error while loading Language File :" + ldPath + "\n" + e.Message + "\n");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ignores a repeat of the current name, so listeners only see real changes.
        /// </summary>
        private void SetCurrentLanguage(string value)
        {
            if (value == CurrentLanguage)
                return;

            CurrentLanguage = value;

            // enable app to know when language has changed
            if (LanguageChanged != null)
            {
                LanguageChanged(value);
            }
        }

        /// <summary>
        /// Returns null if either the English file or the requested file cannot be loaded.
        /// </summary>
        public List<LanguageDetail> ExtractLanguage(String LanguageName)
        {
            ResourceDictionary rd_org = null;
            ResourceDictionary rd_loc = null;

            //Resource dictionary for our default language (english)  
            string fd_org = System.IO.Path.Combine(ActionPath, "InterfaceStrings_en.xaml");
            rd_org = LoadLanguageDictionary(fd_org);
            if (rd_org == null)
            {
                return null;
            }

            string fd_loc = ActionPath + FileBaseName + "_" + LanguageName + ".xaml"; //it's the language file for the choosed language...  
            rd_loc = LoadLanguageDictionary(fd_loc);
            if (rd_loc == null)
            {
                return null;
            }
            List<LanguageDetail> resource = new List<LanguageDetail>();

            int count = rd_org.Count;
            // Keys are read by index from the array obtained through Keys.SyncRoot, for Count
            // entries of the English dictionary.
            Object[] key = (Object[])rd_org.Keys.SyncRoot;

            for (int i = 0; i < count; i++)
            {
                LanguageDetail detailres = new LanguageDetail();
                string k = key[i] as string;

                // A key missing from the localized file falls back to the English text. For
                // example, a Save key with "Save" absent from the German file gives Localized
                // "Save". Keys only in the localized file are not listed.
                if (rd_loc.Contains(k) == false)
                {
                    detailres.Key = k;
                    // The "as string" casts mean a non-string resource yields null text.
                    detailres.Original = rd_org[k] as string;
                    detailres.Localized = rd_org[k] as string;
                }
                else
                {
                    detailres.Key = k;
                    detailres.Original = rd_org[k] as string;
                    detailres.Localized = rd_loc[k] as string;
                }
                resource.Add(detailres);
            }

            rd_loc = null;
            rd_org = null;
            return resource;
        }

        /// <summary>
        /// Returns null for a missing file, any parse exception, or a root element that is not a
        /// ResourceDictionary.
        /// </summary>
        private ResourceDictionary LoadLanguageDictionary(string path)
        {
            if (System.IO.File.Exists(path))
            {
                try
                {
                    using (System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(path))
                    {
                        Object objLanguage = XamlReader.Load(xmlReader);
                        if (objLanguage == null) return null;

                        return objLanguage as ResourceDictionary;
                    }
                }
                catch 
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gives every English key with Localized initialised to the English text, without reading
        /// any other language file.
        /// </summary>
        public List<LanguageDetail> CreateLanguage()
        {
            ResourceDictionary rd_org = null;

            //Resource dictionary for our default language (english)  
            string fd_org = System.IO.Path.Combine(ActionPath, "InterfaceStrings_en.xaml");
            rd_org = LoadLanguageDictionary(fd_org);
            if (rd_org == null)
            {
                return null;
            }

            List<LanguageDetail> resource = new List<LanguageDetail>();

            int count = rd_org.Count;
            Object[] key = (Object[])rd_org.Keys.SyncRoot;

            for (int i = 0; i < count; i++)
            {
                string k = key[i] as string;

                LanguageDetail detailres = new LanguageDetail();
                detailres.Key = k;
                detailres.Original = rd_org[k] as string;
                detailres.Localized = rd_org[k] as string;
                resource.Add(detailres);
            }

            rd_org = null;
            return resource;
        }

        /// <summary>
        /// Overwrites the whole file with only the given keys. A duplicate or null key makes Add
        /// throw before anything is written. True once the file is written; a write failure gives
        /// false.
        /// </summary>
        public bool ReplaceLanguage(List<LanguageDetail> resource, String LanguageName)
        {
            // The file name is built the same way as in ChangeLanguage, ExtractLanguage and
            // CheckLangExist, so those methods find the saved file.
            String fd_loc = ActionPath + FileBaseName + "_" + LanguageName + ".xaml";
            ResourceDictionary rd_loc = new ResourceDictionary();

            foreach (LanguageDetail r in resource)
            {
                rd_loc.Add(r.Key, r.Localized);
            }

            try
            {
                // The false append flag truncates any existing file.
                StreamWriter sw = new StreamWriter(fd_loc, false);
                XamlWriter.Save(rd_loc, sw);
                sw.Close();
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, string.Format("[Save] {0}_{1}.xaml", FileBaseName, LanguageName));
                return true;
            }
            catch { ;}
            return false;
        }

        /// <summary>
        /// Null or empty input returns false without touching the disk.
        /// </summary>
        public bool CheckLangExist(String name)
        {
            if (String.IsNullOrEmpty(name))
            {
                return false;
            }

            string fd_loc = ActionPath + FileBaseName + "_" + name.ToString() + ".xaml";
            return System.IO.File.Exists(fd_loc);
        }
    }
}
