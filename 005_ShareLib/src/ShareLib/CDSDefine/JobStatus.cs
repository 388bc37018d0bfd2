/*
 * Integer codes for a job's state: deactive, active, disabled or finished.
 */
namespace ShareLib.CDSDefine
{
    public class JobStatus
    {
        public const int DEACTIVE = 0;
        public const int ACTIVE = 1;
        public const int DISABLE = 2;
        public const int FINISH = 3;
    }
}
