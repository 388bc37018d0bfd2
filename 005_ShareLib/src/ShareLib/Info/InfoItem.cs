/*
 * Holds only public integer constants, numbered 0 through 9, each one distinct. The class declares
 * no fields, methods or constructors of its own.
 */
namespace ShareLib.Info
{
    public class InfoItem
    {
        public const int GET_ALL = 0;
        public const int GET_MIRROR_FTP = 1;
        public const int GET_MIRROR_FTP_ALL = 2;
        public const int GET_FILE_FTP = 3;
        public const int GET_CFG_FTP = 4;
        public const int GET_CDS_DB = 5;
        public const int GET_CDS_WS = 6;
        public const int GET_PGSource_WS = 7;
        public const int GET_CDS_WEB = 8;
        public const int GET_WEB_SOCKET = 9;
    }
}
