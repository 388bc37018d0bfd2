/*
 * Lists the immediate entries of one directory as FileData records, subfolders and files together,
 * sorted by full path. Subfolders are always included with size 0, and the optional pattern limits
 * only the files. A directory that does not exist throws, and subfolders are not searched.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Helper.File
{
    public class FileExplorer
    {
        public String Path { get; set; }

        public FileExplorer(String path)
        {
            Path = path;
        }

        
        public List<FileData> GetFiles()
        {
            return GetFiles(Path);
        }
        public static List<FileData> GetFiles(string strPath)
        {
            return GetFiles(strPath, null);
        }

        public static List<FileData> GetFiles(string strPath, string filter)
        {
            DirectoryInfo dir = new DirectoryInfo(strPath);
            FileInfo[] fi;
            List<FileData> listData = new List<FileData>();

            if (!dir.Exists)
            {
                throw new Exception("Source directory doesn't exist: " + strPath);
            }
            if (filter == null)
            {
                fi = dir.GetFiles();
            }
            else
            {
                fi = dir.GetFiles(filter);
            }
            
            // Subfolders are added unfiltered and marked false, while the files added below are
            // marked true and carry their size.
            foreach (DirectoryInfo subDir in dir.GetDirectories())
            {
                FileData fd = new FileData(false, subDir.FullName, subDir.Name, subDir.Extension, 0, subDir.LastWriteTime);
                listData.Add(fd);
            }

            foreach (FileInfo file in fi)
            {
                FileData fd = new FileData(true, file.FullName, file.Name, file.Extension, file.Length, file.LastWriteTime);
                listData.Add(fd);
			}
			fi = null;
			// Sorting by full path with string.CompareTo interleaves folders and files, so folders
			// do not stay ahead of the files.
			SortComparer comparer = new SortComparer();
			listData.Sort(comparer);
			return listData;
		}

		private class SortComparer : IComparer<FileData>
		{
			public int Compare(FileData x, FileData y)
			{
				string xFullName = x.FullName;
				string yFullName = y.FullName;
				return xFullName.CompareTo(yFullName);
			}
		}
    }
}
