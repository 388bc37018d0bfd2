using System;
using System.IO;

namespace Helper.File
{
    /// <summary>
    /// Plain holder for one file or directory entry, such as a row in the open file dialog list.
    /// </summary>
    public class FileData
    {
        public bool IsFile { get; set; }
       
        /// <summary>
        /// 取得目錄或檔案的完整目錄。 
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        ///  取得檔案名稱。 
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// 如果此實例表示目錄，則為 null。否則，Extension 包含目錄或檔案的副檔名，包括句點 (.) (如果存在)。否則，String.Empty。
        /// </summary>
        public string Extension { get; set; }

        /// <summary>
        /// 取得目前檔案的大小 (以位元組為單位)。
        /// </summary>
        public long Length { get; set; }

        /// <summary>
        /// 取得或設定前目錄或檔案上次寫入的時間。
        /// </summary>
        public DateTime LastWriteTime { get; set; }

		/// <summary>
		/// 初始化 <see cref="FileData"/> 類別的新執行個體。
		/// </summary>
		/// <param name="isFile">if set to <c>true</c>[is file].</param>
		/// <param name="fullName">取得目錄或檔案的完整目錄。.</param>
		/// <param name="name">取得檔案名稱。.</param>
		/// <param name="extension">The extension.</param>
		/// <param name="length">取得目前檔案的大小 (以位元組為單位)。.</param>
		/// <param name="lastWriteTime">取得或設定前目錄或檔案上次寫入的時間。.</param>
        public FileData(bool isFile, string fullName, string name, string extension, long length, DateTime lastWriteTime)
        {
            // The values are stored as given, with no checks. The caller decides whether Extension
            // is null for directories.
            this.IsFile = isFile;
            this.FullName = fullName;
            this.Name = name;
            this.Extension = extension;
            this.Length = length;
            this.LastWriteTime = lastWriteTime;
        }
    }
}
