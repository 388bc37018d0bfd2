/*
 * Loads a shell icon for a file path. It returns null when the path is null or empty, when the
 * platform is neither CE nor WM, or when any exception is thrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AppIcon
{
    public class ImageHelper
    {
        #region methods
        public static Icon LoadImageFromFile(string file) {
            if (!String.IsNullOrEmpty(file)) {
                try {
                    Icon image = null;
                    switch (PlatformInfoHelper.GetPlatformID()) {
                        case EPlatformID.CE:
                            // Both platform branches make the same call. If the shell lookup
                            // fails, image keeps its null and that null is returned.
                            IconExpHelper.GetLargeIconFormFile(file, ref image);
                            break;
                        case EPlatformID.WM:
                            IconExpHelper.GetLargeIconFormFile(file, ref image);
                            break;
                    }
                    return image;
                }
                catch (Exception) {
                }
            }
            return null;
        }
        #endregion
    }
}
