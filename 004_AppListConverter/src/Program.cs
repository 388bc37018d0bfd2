/*
 * Converts an older application list into the version-2 list format, then renames or discards two
 * other older settings files. Main first loads the existing version-2 file into SystemItems, which
 * maps Path+Args to Title for its non-removable entries. Only if that load succeeds does Convert
 * read the old file. Convert gives each entry an AutoRunIndex from its place in the old auto-run
 * list, and a Removable flag that is false for entries found in SystemItems. It then writes the
 * result over the version-2 file, and the old file is deleted only after that write succeeds.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace AppListConverter
{
    public class Program
    {
        #region Class definition

        public class DefineKey
        {
            public DefineKey()
            {
            }

            public enum enumTabBarID
            {
                Programs,
                Control,
                AutoStart,
            };
        }

        /// <summary>
        /// Holds one item's display and launch settings behind plain get/set properties. Only
        /// ImageIndex adds a rule: its getter supplies a default.
        /// </summary>
        public class ApplicationActionItem
        {
            /// <summary>
            /// in which tab bar to display this application
            /// </summary>
            DefineKey.enumTabBarID tabBarID;

            /// <summary>
            /// display title
            /// </summary>
            string title;

            /// <summary>
            /// full path of the program
            /// </summary>
            string programPath;

            /// <summary>
            /// run time arguments of the program
            /// </summary>
            string programArgument;

            /// <summary>
            /// first index : image index in image list, start from index 0
            /// first half  : path of program , start from 1.
            /// second half : path of program's index , start from 1 too.
            /// </summary>
            _IMAGE_TYPE imageType;

            /// <summary>
            /// only required when imageType is _IMAGE_TYPE.FromImagelist
            /// </summary>
            string imageIndex;

            /// <summary>
            /// only related to _IMAGE_TYPE.ByFile and _IMAGE_TYPE.ByREG
            /// </summary>
            string imagePath;

            /// <summary>
            /// delay time after program's launched , in seconds
            /// </summary>
            int delay;

            /// <summary>
            /// Auto Run Sequence for ButtonLock and BootStrap programs<para/>
            /// value <b>0</b> means this application will <b>NOT</b> autorun on startup.
            /// </summary>
            int autoRunIndex;

            /// <summary>
            /// visble on the ButtonLock and BootStrap programs setting view
            /// </summary>
            bool visbleToUser;

            /// <summary>
            /// if <b>False</b> , the item will not be displayed on View Program Setting<para/>
            /// only allow editing from XML
            /// </summary>
            bool removable;

            #region public properties

            public DefineKey.enumTabBarID TabBarID
            {
                get { return tabBarID; }
                set { tabBarID = value; }
            }

            public string Title
            {
                get { return title; }
                set { title = value; }
            }

            public string ProgramPath
            {
                get { return programPath; }
                set { programPath = value; }
            }

            public string ProgramArgument
            {
                get { return programArgument; }
                set { programArgument = value; }
            }

            public _IMAGE_TYPE ImageType
            {
                get { return imageType; }
                set { imageType = value; }
            }

            public string ImageIndex
            {
                get
                {
                    // An unset or empty index reads back as "0", so a reader gets the first image
                    // of the list rather than null or an empty string.
                    if (imageIndex == null || imageIndex.Length == 0)
                        return "0";
                    else
                        return imageIndex;
                }
                set { imageIndex = value; }
            }

            public string ImagePath
            {
                get { return imagePath; }
                set { imagePath = value; }
            }

            public int Delay
            {
                get { return delay; }
                set { delay = value; }
            }

            public int AutoRunIndex
            {
                get { return autoRunIndex; }
                set { autoRunIndex = value; }
            }

            public bool VisibleToUser
            {
                get { return visbleToUser; }
                set { visbleToUser = value; }
            }

            public bool Removable
            {
                get { return removable; }
                set { removable = value; }
            }

            #endregion
            public ApplicationActionItem()
            {
            }
            /// <summary>
            /// Chooses where an item's icon comes from, and so which of ImageIndex and ImagePath is
            /// meaningful. ProgramInfo.ImgType reuses this enum.
            /// </summary>
            public enum _IMAGE_TYPE
            {
                Unknow,
                FromImagelist,
                ByFile,
                ByREG
            }
        };

        /// <summary>
        /// One program entry, used by both the old and the version-2 file layouts. XmlSerializer
        /// fills it through the public parameterless constructor and the public read/write
        /// properties.
        /// </summary>
        [Serializable]
        public class ProgramInfo
        {
            public String Title { get; set; }
            public String Path { get; set; }
            public String Args { get; set; }
            public ApplicationActionItem._IMAGE_TYPE ImgType { get; set; }
            public int ImgIndex { get; set; }
            public String ImgPath { get; set; }
            public int Delay { get; set; }
            public int AutoRunIndex { get; set; }
            /// <summary>
            /// if <b>False</b> , the item will not be displayed on View Program Setting<para/>
            /// only allow editing from XML
            /// </summary>
            public bool Removable { get; set; }
            /// <summary>
            /// visble on the ButtonLock and BootStrap programs setting view
            /// </summary>
            public bool VisibleToUser { get; set; }
            public ProgramInfo() { }
        }

        /// <summary>
        /// Root of the old-format list. Auto-run programs are kept in the separate AutoRunApps
        /// list, whose order gives the launch sequence.
        /// </summary>
        [Serializable]
        public class ProgramContainer
        {
            public List<ProgramInfo> Applications { get; set; }
            public List<ProgramInfo> Settings { get; set; }
            public List<ProgramInfo> AutoRunApps { get; set; }
            public ProgramContainer()
            {
                this.Applications = new List<ProgramInfo>();
                this.Settings = new List<ProgramInfo>();
                this.AutoRunApps = new List<ProgramInfo>();
            }
        }

        /// <summary>
        /// Root of the version-2 list. It has no auto-run list; each item's AutoRunIndex carries
        /// that order instead.
        /// </summary>
        [Serializable]
        public class ProgramContainer2
        {
            /// <summary>
            /// Written as a version attribute on the root element rather than as a child element.
            /// </summary>
            [XmlAttribute("version")]
            public int version { get; set; }
            public List<ProgramInfo> Applications { get; set; }
            public List<ProgramInfo> Settings { get; set; }
            public ProgramContainer2()
            {
                this.version = 2;
                this.Applications = new List<ProgramInfo>();
                this.Settings = new List<ProgramInfo>();
            }
        }

        #endregion


        #region Static variables

        /// <summary>
        /// Maps Path concatenated with Args to Title for non-removable entries of the version-2
        /// file. It stays null until BuildSystemItemsDictionary succeeds, so IsSystemItem must not
        /// run before it.
        /// </summary>
        static Dictionary<String, String> SystemItems;

        #endregion

        #region Static methods

        /// <summary>
        /// Returns false when the version-2 file is missing or cannot be read, and Main then skips
        /// the conversion entirely. Any exception inside the try becomes false as well.
        /// </summary>
        private static bool BuildSystemItemsDictionary()
        {
            if (File.Exists(@"\Windows\TalvaVelSettings\AppLock\AppLock_Applications.xml"))
            {
                try
                {
                    FileStream xmlfs = null;
                    XmlSerializer serializer = new XmlSerializer(typeof(ProgramContainer2));
                    xmlfs = new FileStream(@"\Windows\TalvaVelSettings\AppLock\AppLock_Applications.xml", FileMode.Open, FileAccess.Read, FileShare.Read);
                    ProgramContainer2 container = (ProgramContainer2)serializer.Deserialize(xmlfs);
                    xmlfs.Close();
                    // The dictionary is created only after deserialization succeeds, so a bad file
                    // leaves SystemItems null.
                    SystemItems = new Dictionary<string, string>();
                    foreach (ProgramInfo pi in container.Applications)
                    {
                        string key = pi.Path + pi.Args, value = pi.Title;
                        // Only entries marked non-removable count as system items. If two such
                        // entries share the same Path+Args key, Add throws and the method returns
                        // false.
                        if (!pi.Removable)
                            SystemItems.Add(key, value);
                    }
                    foreach (ProgramInfo pi in container.Settings)
                    {
                        string key = pi.Path + pi.Args, value = pi.Title;
                        if (!pi.Removable)
                            SystemItems.Add(key, value);
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds an item's launch position in the old auto-run list. Title, Path and Args must all
        /// match exactly, and the first match wins.
        /// </summary>
        private static int GetAutoRunIndex(ProgramInfo pi, List<ProgramInfo> autoRunList)
        {
            for (int i = 0; i < autoRunList.Count; i++)
            {
                if (pi.Title == autoRunList[i].Title && pi.Path == autoRunList[i].Path
                    && pi.Args == autoRunList[i].Args)
                {
                    // Positions are 1-based because 0 means "does not auto-run". For example, a
                    // match at i = 2 returns 3.
                    return i + 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// An old entry counts as a system item when its Path+Args key exists in SystemItems and
        /// that key's Title also matches. For example, Path "a.exe" and Args "-s" give the key
        /// "a.exe-s".
        /// </summary>
        private static bool IsSystemItem(ProgramInfo pi)
        {
            string key = pi.Path + pi.Args;
            if (SystemItems.ContainsKey(key) && SystemItems[key] == pi.Title)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reads the old-format file, rewrites its items as version-2 entries and overwrites the
        /// version-2 file. It returns true only when every step completes; any exception, including
        /// a missing old file, leaves the result false.
        /// </summary>
        private static bool Convert()
        {
            bool result = false;
            FileStream xmlfs = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ProgramContainer));
                // Opening fails if the old file does not exist. The empty catch then makes the
                // method return false, and Main deletes nothing.
                xmlfs = new FileStream(@"\Windows\TalvaVelSettings\AppLock\AppLock_2.1_Applications.xml", FileMode.Open, FileAccess.Read, FileShare.Read);
                ProgramContainer oldContainer = (ProgramContainer)serializer.Deserialize(xmlfs);
                xmlfs.Close();
                ProgramContainer2 newContainer = new ProgramContainer2();
                foreach (ProgramInfo pi in oldContainer.Applications)
                {
                    // The old item objects are modified in place and reused, so the separate
                    // auto-run list becomes a per-item index.
                    pi.AutoRunIndex = GetAutoRunIndex(pi, oldContainer.AutoRunApps);
                    // Entries matching a non-removable item of the existing version-2 file stay
                    // non-removable. Every other entry becomes removable.
                    pi.Removable = !IsSystemItem(pi);
                    // Every converted entry is made visible, whatever flags the old file held.
                    pi.VisibleToUser = true;
                    newContainer.Applications.Add(pi);
                }
                foreach (ProgramInfo pi in oldContainer.Settings)
                {
                    pi.AutoRunIndex = GetAutoRunIndex(pi, oldContainer.AutoRunApps);
                    pi.Removable = !IsSystemItem(pi);
                    pi.VisibleToUser = true;
                    newContainer.Settings.Add(pi);
                }
                newContainer.version = 2;
                serializer = new XmlSerializer(typeof(ProgramContainer2));

                // StreamWriter replaces the existing version-2 file. Its system-item data was
                // already captured in SystemItems, which is why BuildSystemItemsDictionary must
                // run first.
                using (TextWriter writer = new StreamWriter(@"\Windows\TalvaVelSettings\AppLock\AppLock_Applications.xml"))
                {
                    serializer.Serialize(writer, newContainer);
                    writer.Flush();
                    writer.Close();
                }
                result = true;
            }
            catch { }
            finally
            {
                // Closes the input stream when an exception skipped the Close after
                // deserialization.
                if (xmlfs != null)
                    xmlfs.Close();
            }
            return result;
        }

        #endregion

        #region Program entry

        static void Main(string[] args)
        {
            // The old applications file is removed only when both the system-item load and the
            // conversion succeed, so a failed run can be retried.
            if (BuildSystemItemsDictionary())
                if (Convert())
                    File.Delete(@"\Windows\TalvaVelSettings\AppLock\AppLock_2.1_Applications.xml");
            // These renames run whether or not the conversion happened.
            if (File.Exists(@"\Windows\TalvaVelSettings\AppLock\AppLock_2.1_ButtonLock.xml"))
            {
                // File.Move throws if the target exists, so an existing new-format file is kept
                // and the old one is deleted instead.
                if (!File.Exists(@"\Windows\TalvaVelSettings\AppLock\AppLock_ButtonLock.xml"))
                    File.Move(@"\Windows\TalvaVelSettings\AppLock\AppLock_2.1_ButtonLock.xml", @"\Windows\TalvaVelSettings\AppLock\AppLock_ButtonLock.xml");
                else
                    File.Delete(@"\Windows\TalvaVelSettings\AppLock\AppLock_2.1_ButtonLock.xml");
            }
            // Same rule as above for the options file: a new-format file already present wins over
            // the old one.
            if (File.Exists(@"\Windows\TalvaVelSettings\AppLock\AppLock_2.1_Option.xml"))
            {
                if (!File.Exists(@"\Windows\TalvaVelSettings\AppLock\AppLock_Options.xml"))
                    File.Move(@"\Windows\TalvaVelSettings\AppLock\AppLock_2.1_Option.xml", @"\Windows\TalvaVelSettings\AppLock\AppLock_Options.xml");
                else
                    File.Delete(@"\Windows\TalvaVelSettings\AppLock\AppLock_2.1_Option.xml");
            }
        }
        #endregion

    }
}
