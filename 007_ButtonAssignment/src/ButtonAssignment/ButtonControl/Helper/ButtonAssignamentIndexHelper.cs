using System;
using System.Collections.Generic;
using System.Drawing;

namespace ButtonAssignment.ButtonControl.Helper
{
    public class ButtonAssignamentIndexHelper
    {
        //-------------------------------------------------------------------------------------
        // Same
        //-------------------------------------------------------------------------------------
        #region Default Button

        public static bool AppendDefaultButton(List<Setting.ButtonInfo> list, Default.EKeyMode keypadMode, String scanKey, Default.EButtonID buttonID, Image buttonImage)
        {
            if (list == null)
                return false;

            // The image is registered before the lookup and removed again if the factory has no
            // button for this ID and no earlier call registered one for this key, so no orphan
            // images remain and a listed key keeps its image.
            bool imageAdded = ButtonInfoHelper.GetDefaultButtonImage(scanKey) == null;
            ButtonInfoHelper.AddDefaultButtonImage(scanKey, buttonImage);
            Setting.ButtonInfo info = ButtonAssignment.Button.ButtonAssignamentFactory.GetInstance().GetDefaultButton(keypadMode, scanKey, buttonID);
            if (info == null)
            {
                if (imageAdded)
                    ButtonInfoHelper.RemoveDefaultButtonImage(scanKey);
                return false;
            }
            info.ScanKey = scanKey;
            list.Add(info);
            return true;
        }

        #endregion
    }
}
