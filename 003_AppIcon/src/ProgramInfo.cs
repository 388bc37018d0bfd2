/*
 * Serializable flat record for one launcher entry, with auto-run, removal and visibility fields.
 */
using System;

namespace AppIcon
{
    [Serializable()]
    public partial class ProgramInfo
    {
        public String Title { get; set; }
        public String Path { get; set; }
        public String Args { get; set; }
        /// <summary>
        /// Reuses ApplicationActionItem's image-type enum, but the image index here is an int
        /// rather than a string.
        /// </summary>
        public ApplicationActionItem._IMAGE_TYPE ImgType { get; set; }
        public int ImgIndex { get; set; }
        public String ImgPath { get; set; }
        public int Delay { get; set; }
        public int AutoRunIndex { get; set; }
        public bool Removable { get; set; }
        public bool VisibleToUser { get; set; }
    }
}
