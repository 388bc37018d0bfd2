/*
 * Sub-job codes; the device client matches its stored job type against these values.
 */
namespace ShareLib.CDSDefine
{
    public class SubJob
    {
        public const int Download = 1;
        public const int Install = 2;
        public const int Check = 3;
    }
}
