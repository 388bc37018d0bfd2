/*
 * Maps integer folder ids to fixed subfolders of a root given by SetRoot, creating a folder on
 * demand when it is missing. SetRoot must come first, since Path.Combine with a null root throws
 * ArgumentNullException. Only the root folder is marked hidden when created.
 */
using System;
using System.IO;

namespace MobileDeployment.Helper.Route
{
    public class ServerRoute : RouteInterface
    {
        public const Int32 SERVER_ROOT = 1001;
        // the id Global.SetRootFolder takes for this root
        public const Int32 ROUTE_SERVER = SERVER_ROOT;
        public const Int32 SERVER_OS = 1002;
        public const Int32 SERVER_HP = 1003;
        public const Int32 SERVER_LANGUAGES = 1004;
        public const Int32 SERVER_FILE = 1005;
        public const Int32 SERVER_APPINFO = 1006;
        private String CurrentRoot = null;

        public void SetRoot(string root)
        {
            CurrentRoot = root;
        }

        /// <summary>
        /// An unknown index leaves destFolder empty, and Directory.CreateDirectory("") then throws
        /// ArgumentException.
        /// </summary>
        public String GetFolderLocation(Int32 index, bool clear)
        {
            String destFolder = String.Empty;
            bool noHidden = true;
            DirectoryInfo destFolderInfo = null;

            switch (index)
            {
                case ServerRoute.SERVER_ROOT:
                    destFolder = CurrentRoot;
                    noHidden = false;
                    break;
                case ServerRoute.SERVER_OS:
                    destFolder = Path.Combine(CurrentRoot, "Operation");
                    break;
                case ServerRoute.SERVER_HP:
                    destFolder = Path.Combine(CurrentRoot, "Partition");
                    break;
                case ServerRoute.SERVER_LANGUAGES:
                    destFolder = Path.Combine(CurrentRoot, "Languages");
                    break;
                case ServerRoute.SERVER_FILE:
                    destFolder = Path.Combine(CurrentRoot, "Settings");
                    break;
                case ServerRoute.SERVER_APPINFO:
                    destFolder = Path.Combine(CurrentRoot, "AppInfo");
                    break;
            }

            // A newly created folder is never cleared because it is empty. The clear flag only
            // affects a folder that already existed.
            if (Directory.Exists(destFolder) == false)
            {
                Directory.CreateDirectory(destFolder);

                if (noHidden == false)
                {
                    destFolderInfo = new DirectoryInfo(destFolder);
                    // This assignment replaces all attributes with Hidden alone.
                    destFolderInfo.Attributes = FileAttributes.Hidden;
                }
            }
            else
            {
                if (clear)
                {
                    ClearFolderFiles(destFolder);
                }
            }

            return destFolder;
        }

        /// <summary>
        /// Deletes only top-level files, not subfolders. A file that fails to delete is skipped,
        /// and the remaining files are still removed.
        /// </summary>
        static void ClearFolderFiles(String path)
        {
            if (path == null) return;

            String[] filenames = Directory.GetFiles(path);
            if (filenames != null)
            {
                foreach (String name in filenames)
                {
                    try
                    {
                        System.IO.File.Delete(name);
                    }
                    catch
                    { }
                }
            }
        }
    }
}
