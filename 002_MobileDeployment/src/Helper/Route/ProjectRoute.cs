/*
 * Turns a numeric folder id into a path under a root and a project name, so SetRoot and
 * SetProjectName must be called before GetFolderLocation. Each id maps to the project folder or
 * one of its subfolders. A folder that does not exist is created, and some subfolders are created
 * hidden. An existing folder can instead have its top-level files deleted.
 */
using System;
using System.IO;

namespace MobileDeployment.Helper.Route
{
    public class ProjectRoute : RouteInterface
    {
        // index of Project's Folder Location
        public const int PROJECT_ROOT = 2001;
        // the id Global.SetRootFolder takes for the projects' root
        public const int ROUTE_PROJECT = PROJECT_ROOT;

        /// <summary>
        /// Ids 2002 to 2007 each select one subfolder of the project folder in GetFolderLocation.
        /// </summary>
        public const int PROJECT_AUTORUM = 2002;

        public const int PROJECT_WAV = 2003;

        public const int PROJECT_SSH = 2004;

        public const int PROJECT_APPLOCK = 2005;

        public const int PROJECT_APPLOCK_OPTION = 2006;

        public const int PROJECT_DEBUG = 2007;

        private string CurrentRoot;
        private string CurrentProjectName;

        public void SetRoot(string root)
        {
            CurrentRoot = root;
        }

        public void SetProjectName(string name)
        {
            CurrentProjectName = name;
        }

        public string GetFolderLocation(int index, bool clear)
        {
            string path = string.Empty;

            // False for the AutoRun, TE, AppLock and AppLockOption folders, which are created
            // hidden.
            bool BeNotHidden = true;

            // An id outside these cases leaves path empty, and Directory.CreateDirectory throws
            // ArgumentException for an empty path.
            switch (index)
            {
                case PROJECT_ROOT: path = string.Format("{0}\\{1}", CurrentRoot, CurrentProjectName); break;
                case PROJECT_AUTORUM:
                    path = string.Format("{0}\\{1}\\AutoRun", CurrentRoot, CurrentProjectName);
                    BeNotHidden = false;
                    break;

                case PROJECT_WAV:
                    path = string.Format("{0}\\{1}\\TE", CurrentRoot, CurrentProjectName);
                    BeNotHidden = false;
                    break;

                case PROJECT_SSH: path = string.Format("{0}\\{1}\\SSH", CurrentRoot, CurrentProjectName); break;
                case PROJECT_APPLOCK:
                    path = string.Format("{0}\\{1}\\AppLock", CurrentRoot, CurrentProjectName);
                    BeNotHidden = false;
                    break;

                case PROJECT_APPLOCK_OPTION:
                    path = string.Format("{0}\\{1}\\AppLockOption", CurrentRoot, CurrentProjectName);
                    BeNotHidden = false;
                    break;

                case PROJECT_DEBUG: path = string.Format("{0}\\{1}\\Report", CurrentRoot, CurrentProjectName); break;
            }

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);

                if (!BeNotHidden)
                {
                    DirectoryInfo di = new DirectoryInfo(path);
                    // Assigning Hidden replaces the folder's other attributes. It applies only
                    // when the folder is created here, so an existing folder keeps its attributes.
                    di.Attributes = FileAttributes.Hidden;
                }
            }
            else
            {
                // Clearing applies only to a folder that already existed, since a folder just
                // created has no files yet.
                if (clear)
                {
                    // delete files in this folder first
                    ClearFolderFiles(path);
                }
            }
            return path;
        }

        // clear the specific folder
        private static void ClearFolderFiles(string path)
        {
            if (null == path) return;
            //Remove all files inside folder
            string[] files = Directory.GetFiles(path);
            if (null != files)
            {
                foreach (String file in files)
                {
                    try
                    {
                        System.IO.File.Delete(file);
                    }
                    catch { }
                }
            }
        }
    } // End of ProjectRoute.cs
}
