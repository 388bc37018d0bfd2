/*
 * Holds one launcher entry in memory: the tab it belongs to, the program path and arguments to
 * run, how its image is found, and a delay value. Most members are plain get/set properties over
 * private fields. The exceptions are TabBarName, which converts to and from the tab enum, and
 * ImageIndex, which substitutes a default.
 */
namespace AppIcon
{
    public class ApplicationActionItem
    {
        /// <summary>
        /// Says where the entry's image comes from. Unknow is 0, so it is the value a new
        /// instance's imageType field starts with.
        /// </summary>
        public enum _IMAGE_TYPE
        {
            Unknow = 0,
            FromImagelist = 1,
            ByFile = 2,
            ByREG = 3,
        }

        private DefineKey.enumTabBarID tabBarID;
        private string title;
        private string programPath;
        private string programArgument;

        private _IMAGE_TYPE imageType;
        private string imageIndex;
        private string imagePath;

        private int delay;

        #region Properties
        public DefineKey.enumTabBarID TabBarID
        {
            get
            {
                return tabBarID;
            }
            set
            {
                tabBarID = value;
            }
        }
        /// <summary>
        /// String view of TabBarID. The getter returns the enum name, such as "Control". The setter
        /// parses through ConvertUtil.ToTabBarID, which throws on null, empty or unmatched names
        /// and leaves TabBarID unchanged.
        /// </summary>
        public string TabBarName
        {
            get
            {
                return TabBarID.ToString();
            }
            set
            {
                TabBarID = ConvertUtil.ToTabBarID(value);
            }
        }
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }
        public string ProgramPath
        {
            get
            {
                return programPath;
            }
            set
            {
                programPath = value;
            }
        }
        public string ProgramArgument
        {
            get
            {
                return programArgument;
            }
            set
            {
                programArgument = value;
            }
        }
        public _IMAGE_TYPE ImageType
        {
            get
            {
                return imageType;
            }
            set
            {
                imageType = value;
            }
        }
        public string ImageIndex
        {
            get
            {
                // A null or empty stored index reads back as "0", so readers get "0" rather than
                // null or empty. The field itself still holds whatever was set.
                if (imageIndex == null || imageIndex.Length == 0)
                {
                    return "0";
                }
                return imageIndex;
            }
            set
            {
                imageIndex = value;
            }
        }
        public string ImagePath
        {
            get
            {
                return imagePath;
            }
            set
            {
                imagePath = value;
            }
        }
        public int Delay
        {
            get
            {
                return delay;
            }
            set
            {
                delay = value;
            }
        }

        #endregion

    }
}
