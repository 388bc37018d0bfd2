/*
 * Declares the operations behind button assignment: keypad type and product ID queries, default
 * button and OEM code lists, reading and writing both lists to the device, converting a ButtonInfo
 * to and from system info or its custom name, and stopping or resetting G-sensor rotation.
 */
using ButtonAssignment.ButtonControl;
using ButtonAssignment.ButtonControl.Default;
using ButtonAssignment.Setting;
using Helper.Platform;
using System.Collections.Generic;

namespace ButtonAssignment.ButtonControl
{
    public interface IButtonAssignamentHub
    {
        EKeypadType GetKeypadType();
        void SetKeypadType(EKeypadType type);
        ETalvavelProductID GetProductID();
        string[] GetCustomOptionItems(EKeyMode keypadMode, EButtonID buttonID);
        List<ButtonInfo> LoadDefaultButtons();
        bool EnableBroadcastEvent();
        int GetKeypadModeCount();
        bool IsSameLockedState();
        List<ButtonInfo> ReadButtonsFromDevice();
        int WriteButtons2Device(List<ButtonInfo> list);
        /// <summary>
        /// Returns a single default button chosen by keypad mode, scan key text and button ID.
        /// </summary>
        ButtonInfo GetDefaultButton(EKeyMode keypadMode, string scanKey, EButtonID buttonID);
        EButtonType GetButtonType(ButtonInfo button);
        string GetCustomName(ButtonInfo button);
        bool UpdateToSystemInfo(ButtonInfo button);
        bool UpdateByCustomName(ButtonInfo button);
        bool UpdateFromSystemInfo(ButtonInfo button);
        void StopGSensorRotate();
        void ResetGSensorRotate();
        List<ButtonOEMCodeInfo> LoadDefaultButtonOEMCodes();
        int WriteButtonOEMCodes(List<ButtonOEMCodeInfo> buttonOEMCodes);
        List<ButtonOEMCodeInfo> ReadButtonOEMCodes();
    }
}
