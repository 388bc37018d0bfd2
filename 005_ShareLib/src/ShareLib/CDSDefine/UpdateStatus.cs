/*
 * Status codes placed at the front of progress message values.
 */
namespace ShareLib.CDSDefine
{
    public class UpdateStatus
    {
        public static int START_DOWNLOAD = 0;
        public static int DOWNLOADING = 1;
        public static int START_INSTALL = 2;
        public static int INSTALLING = 3;
    }
}
