/*
 * Integer codes for production stations, numbered 1 through 19 with no gaps and no zero, each a
 * distinct constant that can be passed wherever a station is carried as an int, such as the
 * station argument of UpdateJobRecordStatusRequest.Do.
 */
namespace ShareLib.CDSDefine
{
    public class Station
    {
        public const int SMT = 1;
        public const int F1_1 = 2;
        public const int ASSEMBLE = 3;
        public const int RW_OS = 4;
        public const int F2_1 = 5;
        public const int F2_2 = 6;
        public const int F2_3 = 7;
        public const int F2_4 = 8;
        public const int F2_5 = 9;
        public const int F2_6 = 10;
        public const int F2_7 = 11;
        public const int F2_8 = 12;
        public const int F3_1 = 13;
        public const int SW_DOWNLOAD = 14;
        public const int SW_INSTALL = 15;
        public const int SW_CHECK = 16;
        public const int FQC = 17;
        public const int Carton = 18;
        public const int RMA = 19;
    }
}
