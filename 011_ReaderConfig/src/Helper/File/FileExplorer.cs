/*
 * Lists one directory's immediate subdirectories and files as FileData entries, merged into one
 * list sorted by full path. The instance GetFiles uses the stored Path and delegates to the static
 * overloads, which all end in the two-argument version that does the work. The optional filter
 * narrows only the files, and every subdirectory is listed regardless.
 */
using Helper.File;
using System;
using System.Collections.Generic;

namespace Helper.File
{
    /// <summary>
    /// 檔案尋訪支援
    /// </summary>
    public class FileExplorer
    {
        
        /// <summary>
        /// 取得路徑
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// 指定路徑的方式來初始化 FileExplorer 類別的新執行個體
        /// </summary>
        public FileExplorer(string path)
        {
            this.Path = path;
        }

        /// <summary>
        /// 取得檔案
        /// </summary>
        public List<FileData> GetFiles()
        {
            return GetFiles(Path);
        }

        /// <summary>
        /// Passes a null filter so that every file in the directory is listed.
        /// </summary>
        public static List<FileData> GetFiles(String strPath)
        {
            return GetFiles(strPath, null);
        }

        /// <summary>
        /// 取得檔案
        /// </summary>
        public static List<FileData> GetFiles(String strPath, String filter)
        {
            System.IO.DirectoryInfo directory = new System.IO.DirectoryInfo(strPath);
            // A missing directory raises a plain Exception naming the path instead of returning an
            // empty list.
            if (!directory.Exists)
            {
                throw new Exception("Source directory doesn't exist: " + strPath);
            }

            System.IO.FileInfo[] files;
            if (filter == null)  //無指定檔名
            {
                files = directory.GetFiles();
            }
            else  //有指定檔名
            {
                files = directory.GetFiles(filter);
            }

            List<FileData> fileDataList = new List<FileData>();

            //取得所有(目錄)
            foreach (System.IO.DirectoryInfo directoryInfo in directory.GetDirectories())
            {
                // Directories are flagged false and given a length of 0, which tells them apart
                // from files in the shared list.
                FileData fileData = new FileData(false, directoryInfo.FullName, directoryInfo.Name, directoryInfo.Extension, 0, directoryInfo.LastWriteTime);

                fileDataList.Add(fileData);
            }

            //取得所有(檔案)
            foreach (System.IO.FileInfo fileInfo in files)
            {
                FileData fileData = new FileData(true, fileInfo.FullName, fileInfo.Name, fileInfo.Extension, fileInfo.Length, fileInfo.LastWriteTime);

                fileDataList.Add(fileData);
            }

            //釋放
            files = null;

            //排序
            SortComparer fileDataSortComparer = new SortComparer();
            // Sorting by full path interleaves directories and files, so a folder does not
            // necessarily come before the files beside it.
            fileDataList.Sort(fileDataSortComparer);

            return fileDataList;
        }

        /// <summary>
        /// 排序 路徑
        /// </summary>
        class SortComparer : System.Collections.Generic.IComparer<FileData>
        {
            public int Compare(FileData x, FileData y)
            {
                String X路徑 = x.FullName;
                String Y路徑 = y.FullName;

                // String.CompareTo follows the current culture's rules, so the order can differ
                // between cultures.
                return X路徑.CompareTo(Y路徑);
            }
        }
    }
}
