// Stand-in for OpenNETCF.Desktop.Communication.FileList / FileInformation: what RAPI.EnumFiles
// gives back for a device folder (see RAPI.cs).
using System;
using System.Collections.Generic;
using System.IO;

namespace OpenNETCF.Desktop.Communication
{
    /// <summary>
    /// Holds a file's or folder's name, attributes, size (zero for folders) and times, as
    /// RAPI.EnumFiles returns them.
    /// </summary>
    public class FileList : List<FileInformation>
    {
    }

    public class FileInformation
    {
        public FileInformation(FileSystemInfo info)
        {
            FileName = info.Name;
            FileAttributes = (int)info.Attributes;
            FileSize = info is FileInfo ? ((FileInfo)info).Length : 0;
            CreateTime = info.CreationTime;
            LastWriteTime = info.LastWriteTime;
        }

        public string FileName { get; private set; }
        public int FileAttributes { get; private set; }
        public long FileSize { get; private set; }
        public DateTime CreateTime { get; private set; }
        public DateTime LastWriteTime { get; private set; }
    }
}
