/*
 * Holds idle enable flags and idle times for battery and external power, plus unattended-mode
 * flags; with no constructor, all start false or zero.
 */
namespace MobileDeployment
{
    public class PowerSaving
    {
        public bool BatteryIdleEnable { get; set; }
        public int BatteryIdleTime { get; set; }
        
        public bool ExternalIdleEnable { get; set; }
        public int ExternalIdleTime { get; set; }

        public bool UnattendedModeEnable { get; set; }
        public bool UnattendedModeWithWiFiConnect { get; set; }
    }
}
