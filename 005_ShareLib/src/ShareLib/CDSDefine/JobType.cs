/*
 * Job type codes, with -1 marking an undefined type.
 */
namespace ShareLib.CDSDefine
{
    public class JobType
    {
        public const int UnDefine = -1;
        public const int Order = 1;
        public const int SystemBundle = 2;
        public const int Package = 3;
    }
}
