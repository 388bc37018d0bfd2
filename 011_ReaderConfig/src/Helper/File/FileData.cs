/*
 * Carries a settable snapshot of one file-system entry, whether it is a file plus its full path,
 * name, extension, length and last write time, filled in through the single constructor.
 */
using System;

namespace Helper.File
{
    public class FileData
    {
        public Boolean IsFile { get; set; }

        public String FullName { get; set; }

        public String Name { get; set; }

        public String Extension { get; set; }

        public Int64 Length { get; set; }

        public DateTime LastWriteTime { get; set; }

        public FileData(Boolean isFile, String fullName, String name, String extension, Int64 length, DateTime lastWriteTime)
        {
            IsFile = isFile;
            FullName = fullName;
            Name = name;
            Extension = extension;
            Length = length;
            LastWriteTime = lastWriteTime;
        }
    }
}
