/*
 * Reads this device's keypad type from a fixed key under the current user's registry hive and
 * caches it in the inherited keypad type field, so only the first call with an unset value touches
 * the registry. It also declares native entry points from two platform DLLs for applying a button
 * assignment table and for setting and reading G-sensor rotation.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data;
using System.Runtime.InteropServices;

using ButtonAssignment.Setting;
using ButtonAssignment.Button;
using ButtonAssignment.ButtonControl.Helper;
using ButtonAssignment.ButtonControl.Default;

namespace ButtonAssignment.ButtonControl.Hardware
{
    public class CP60RegDeviceImpl: CP60InfoPCImpl
    {
        //Registry Path and Name
        const String PATH_KeySetting = @"\SOFTWARE\TalvaVel\KeyPad\Setting";
        const String NAME_KeypadType = "KeypadType";
        
        #region Read & Write Operation
        [DllImport("CP_Keypad.dll", EntryPoint = "SetButtonAssignmentTable")]
        private static extern Int32 SetButtonAssignmentTable();
        
        [DllImport("SystemCE.dll", EntryPoint = "SetGSensorRotate")]
        public static extern int SetGSensorRotate(bool state);
        [DllImport("SystemCE.dll", EntryPoint = "GetGSensorRotate")]
        public static extern int GetGSensorRotate(ref bool state);
        #endregion

        public CP60RegDeviceImpl(global::Helper.Platform.ETalvavelProductID talvavelProductID)
            :base(talvavelProductID)
        { }


        //-------------------------------------------------------------------------------------
        // Same
        //-------------------------------------------------------------------------------------
        public override EKeypadType GetKeypadType()
        {
            // None means "not loaded yet", so the registry is read only while the field still
            // holds None; if the key is missing the field stays None and the next call tries
            // again.
            if (m_KeypadType == EKeypadType.None)
            {
                RegistryKey HKCU = Microsoft.Win32.Registry.CurrentUser;
                RegistryKey key = HKCU.OpenSubKey(PATH_KeySetting, false);
                if (key != null)
                {
                    // The stored value is unboxed straight into the enum, so it must be saved as
                    // an integer of the enum's underlying type; if the value name is absent
                    // GetValue returns null and the unboxing throws.
                    m_KeypadType = (EKeypadType)key.GetValue(NAME_KeypadType);
                    key.Close();
                }
                HKCU.Close();
            }
            return m_KeypadType;
        }
    }
}
