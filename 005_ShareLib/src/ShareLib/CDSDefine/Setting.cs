/*
 * Defines two fixed port numbers, one for the control host and one for the device host.
 */
namespace ShareLib.CDSDefine
{
    public class Setting
    {
        public const int ControlHostPort = 83;
        public const int DeviceHostPort = 3333;
    }
}
