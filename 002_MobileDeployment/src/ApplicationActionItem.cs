using System.IO;
using System.IO.Compression;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Win32;
using Ionic.Zip;
using System.Windows.Threading;

namespace MobileDeployment
{
    public class ApplicationActionItem
    {
        /// <summary>
        /// Every field starts at its default: null strings, Unknow image type, zero delay and
        /// auto-run index, and false for visibility and removal.
        /// </summary>
        public ApplicationActionItem()
        {
        }

        private string title;
        /// <summary>
        /// The title of the LaunchPad button.
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        private string programPath;
        /// <summary>
        /// The Program Path for execution.
        /// </summary>
        public string ProgramPath
        {
            get { return programPath; }
            set { programPath = value; }
        }

        private string programArgument;
        /// <summary>
        /// The program arguments.
        /// </summary>
        public string ProgramArgument
        {
            get { return programArgument; }
            set { programArgument = value; }
        }

        /// <summary>
        /// The Image type.
        /// </summary>
        public enum _IMAGE_TYPE
        {
            Unknow = 0,
            FromImagelist = 1,
            ByFile = 2,
            ByREG = 3
        }

        /// <summary>
        /// Unknow is the zero value, so a new entry has this type until one is assigned.
        /// </summary>
        private _IMAGE_TYPE imageType;
        /// <summary>
        /// The image source type.
        /// </summary>
        public _IMAGE_TYPE ImageType
        {
            get { return imageType; }
            set { imageType = value; }
        }

        private string imageIndex;
        /// <summary>
        /// The specified image index by "image_type" for this button.
        /// </summary>
        public string ImageIndex
        {
            get 
            {
                // An unset or empty index reads back as "0", so callers never see null or empty
                // here; setting "" and reading returns "0".
                if ((imageIndex == null) || (imageIndex.Length == 0))
                {
                    return "0";
                }
                else
                {
                    return imageIndex;
                }
            }
            set { imageIndex = value; }
        }

        private string imagePath;
        /// <summary>
        /// Where file contain the image for this button.
        /// </summary>
        public string ImagePath
        {
            get { return imagePath; }
            set { imagePath = value; }
        }

        /// <summary>
        /// Stored as given, with no range check, so zero or negative values pass through unchanged.
        /// </summary>
        private int delay;
        /// <summary>
        /// wait for X seconds.
        /// </summary>
        public int Delay
        {
            get { return delay; }
            set { delay = value; }
        }

        /// <summary>
        /// Nothing in this class checks that the index is unique; keeping it unique across entries
        /// is left to whoever builds the list.
        /// </summary>
        private int autoRunIndex;
        /// <summary>
        /// This value must be unique. For autorun each scanning.
        /// </summary>
        public int AutoRunIndex
        {
            get { return autoRunIndex; }
            set { autoRunIndex = value; }
        }

        private bool visbleToUser;
        /// <summary>
        /// Is this button visible to user. This mean will run as background process.
        /// </summary>
        public bool VisibleToUser
        {
            get { return visbleToUser; }
            set { visbleToUser = value; }
        }

        private bool removable;
        /// <summary>
        /// Show be remove after run. Mean just run once.
        /// </summary>
        public bool Removable
        {
            get { return removable; }
            set { removable = value; }
        }
    }
}
