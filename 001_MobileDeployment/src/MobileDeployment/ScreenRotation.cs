/*
 * Holds four independent flags, Portrait, Landscape, Signature and Suspend, all false until set.
 */
namespace MobileDeployment
{
    public class ScreenRotation
    {
        public bool Portrait { get; set; }
        public bool Landscape { get; set; }
        public bool Signature { get; set; }
        public bool Suspend { get; set; }
    }
}
