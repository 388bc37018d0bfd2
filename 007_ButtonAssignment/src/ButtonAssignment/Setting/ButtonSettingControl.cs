using System.Collections.Generic;
using Helper.File;
using Helper.File.Setting;
using System.IO;
using Helper.Platform;
using Helper;
using System.Windows.Forms;
using ButtonAssignment.ButtonControl.Default;
using ButtonAssignment.Button;
using ButtonAssignment.ButtonControl.Helper;

/// @addtogroup ButtonAssignment ButtonAssignment
/// @{

namespace ButtonAssignment.Setting
{
    /// <summary>    
    /// Class provides 
    /// <para>&#8226;UI operation</para>
    /// <para>&#8226;setting</para>
    /// <para>&#8226;button behavior</para>
    /// </summary> 
    /// <remarks>
    /// <para><b>Singleton pattern</b></para>
    /// <para>*refer to ButtonSettingControl.GetInstance()</para>
    /// </remarks>
    public class ButtonSettingControl
    {
        /// <summary>
        /// This static method is the only way to get the instance of this class.
        /// </summary>
        /// <returns>This class instance</returns>
        public static ButtonSettingControl GetInstance()
        {
            // Lazy singleton: the instance is created on the first call and then shared by every
            // caller, so the OEM list persists from one form to the next.
            if (_Instance == null)
            {
                _Instance = new ButtonSettingControl();
            }
            return _Instance;
        }

        /// <summary>This member variable saves this static one instance </summary>
        static ButtonSettingControl _Instance;



        #region ButtonOEMCodes member
        /// <summary>
        /// Null until the first AddButtonOEMCodeInfo or until a loaded profile brings OEM codes.
        /// Null and empty both mean there are no OEM entries.
        /// </summary>
        private List<ButtonOEMCodeInfo> m_ButtonOEMCodeList;

        /// <summary>
        /// Gets the current OEM code list
        /// </summary>
        /// <returns>OEM code list</returns>	
        public List<ButtonOEMCodeInfo> GetButtonOEMCodeList()
        {
            return m_ButtonOEMCodeList;
        }

        /// <summary>
        /// Sets the OEM code list
        /// </summary>
        /// <param name="buttonOEMCodeList">New OEM code list</param>		
        public void SetButtonOEMCodeList(List<ButtonOEMCodeInfo> buttonOEMCodeList)
        {
            m_ButtonOEMCodeList = buttonOEMCodeList;
        }

        /// <summary>
        /// Adds OEM code information
        /// </summary>
        /// <param name="buttonOEMCodeInfo">ButtonOEMCodeInfo object</param>
        /// <returns>Current OEM code list object count</returns>
        public int AddButtonOEMCodeInfo(ButtonOEMCodeInfo buttonOEMCodeInfo)
        {
            // A null entry is ignored and reports 0 rather than the current count. Keys are not
            // checked, so adding the same key twice keeps both entries.
            if (buttonOEMCodeInfo == null)
            {
                return 0;
            }

            if (m_ButtonOEMCodeList == null)
            {
                m_ButtonOEMCodeList = new List<ButtonOEMCodeInfo>();
            }

            m_ButtonOEMCodeList.Add(buttonOEMCodeInfo);

            return m_ButtonOEMCodeList.Count;
        }

        #endregion


        /// <summary>
        /// Gets the user profile name list (used to display the dialog)
        /// </summary>
        /// <returns>Profile name list</returns>
        public static string[] GetUserProfileNameList()
        {
            List<string> userProfileNameList = new List<string>();

            // Only files whose extension is .xml, compared case-insensitively, are listed, with
            // the extension removed. For example, "Work.xml" becomes "Work". Sub-folders are
            // skipped.
            string path = GetUserProfilePath();
            List<FileData> fileList = FileExplorer.GetFiles(path);
            foreach (FileData fd in fileList)
            {
                if (fd.IsFile == false)
                {
                    continue;
                }
                if (fd.Extension.ToLower() != ".xml")
                {
                    continue;
                }

                string folderName = fd.Name;
                int count = userProfileNameList.IndexOf(folderName);
                if (count > 0)
                {
                    continue;
                }

                //remove extension string
                folderName = folderName.Replace(".xml", "");
                userProfileNameList.Add(folderName);
            }

            return userProfileNameList.ToArray();
        }

        /// <summary>
        /// Checks if the file is exists 
        /// </summary>
        /// <param name="userProfileName">Profile name</param>
        /// <returns>The file exists or not</returns>
        public bool Exists(string userProfileName)
        {
            string path = GetUserProfilePathName(userProfileName);

            FileInfo theFileInfo = new FileInfo(path);

            return theFileInfo.Exists;
        }

        /// <summary>
        /// Deletes the file
        /// </summary>
        /// <param name="userProfileName">Profile name</param>
        public void DeleteUserProfile(string userProfileName)
        {
            // FileInfo.Delete does not throw when the file is absent, so deleting an unknown
            // profile does nothing.
            string path = GetUserProfilePathName(userProfileName);

            FileInfo theFileInfo = new FileInfo(path);
            theFileInfo.Delete();
        }

        /// <summary>
        /// Loads user Profile from the folder user records
        /// </summary>
        /// <param name="userProfileName">Profile name</param>
        /// <returns>Null, no data returns; otherwise, the load successfully</returns>
        public List<ButtonInfo> LoadUserProfile(string userProfileName)
        {
            if (userProfileName == null ||
                userProfileName.Trim().Length == 0)
            {
                return null;
            }

            string path = GetUserProfilePathName(userProfileName);
            FileInfo fi = new FileInfo(path);
            if (fi.Exists == false)
            {
                return null;
            }

            ButtonSetting settingObj = (ButtonSetting)XMLSerializerHelper.Read<ButtonSetting>(path);
            if (settingObj == null)
            {
                return null;
            }
            if (settingObj.Buttons == null)
            {
                return null;
            }

            // This check reads the file a second time and shows its own warning box when it
            // rejects the profile. The earlier null returns show nothing.
            bool r = CheckProfileFormat(path);
            if (r == false)
            {
                return null;
            }

            // remove it, reload from the file
            if (m_ButtonOEMCodeList != null)
            {
                // The current OEM list is emptied in place once the profile has passed the checks
                // above, so any caller still holding that list sees it empty. A load that fails
                // above keeps the current OEM codes.
                m_ButtonOEMCodeList.Clear();
            }
            m_ButtonOEMCodeList = null;

            List<ButtonInfo> buttonList = new List<ButtonInfo>();

            if (buttonList != null)
            {
                foreach (ButtonInfo button in settingObj.Buttons)
                {
                    // Each button passes through ButtonInfoHelper.UpdateFormXML. The deserialized
                    // objects themselves are returned, not copies.
                    ButtonInfoHelper.UpdateFormXML(button);

                    buttonList.Add(button);
                }
            }

            //load into ButtonSettingControl
            if (settingObj.ButtonOEMCodes != null)
            {
                // Entries are appended to the list cleared above, so after a successful load the
                // list holds exactly the profile's entries.
                foreach (ButtonOEMCodeInfo buttonOEMCodeInfo in settingObj.ButtonOEMCodes)
                {
                    this.AddButtonOEMCodeInfo(buttonOEMCodeInfo);
                }
            }

            return buttonList;
        }

        /// <summary>
        /// Save userProfile to the folder "User records"
        /// </summary>
        /// <param name="buttonList">ButtonInfo list</param>
        /// <param name="userProfileName">User profile name</param>
        /// <returns>Save successfully or not</returns>
        public bool SaveUserProfile(List<ButtonInfo> buttonList, List<ButtonOEMCodeInfo> buttonOEMCodeList, string userProfileName)
        {
            if (userProfileName == null)
            {
                return false;
            }
            if (userProfileName.Trim().Length == 0)
            {
                return false;
            }

            ButtonSetting settingObj = new ButtonSetting();
            // The current keypad type and product id are written into the file. CheckProfileFormat
            // compares them when the profile is loaded again.
            settingObj.KeypadType = (int)ButtonAssignamentFactory.GetInstance().GetKeypadType();
            settingObj.ProductID = (int)PlatformInfoHelper.GetTalvavelProductID();

            //show out the data before saving
            if (buttonList != null)
            {
                foreach (ButtonInfo button in buttonList)
                {
                    // Buttons and ButtonOEMCodes are used without a null check, so a new
                    // ButtonSetting must start with both collections created.
                    settingObj.Buttons.Add(button);
                }
            }

            //show out the data before saving
            if (buttonOEMCodeList != null)
            {
                foreach (ButtonOEMCodeInfo buttonOEMCodeInfo in buttonOEMCodeList)
                {
                    settingObj.ButtonOEMCodes.Add(buttonOEMCodeInfo);
                }
            }

            // The outcome of Write is not checked here. A true result only means the name was
            // non-blank.
            string path = GetUserProfilePathName(userProfileName);
            XMLSerializerHelper.Write(path, settingObj);

            return true;
        }

        /// <summary>
        /// Gets user button assignment profile
        /// </summary>
        /// <param name="profileName">User profile name</param>
        /// <returns>Full path, profile name</returns>
        public static string GetUserProfilePathName(string profileName)
        {
            // For example, the name "Work" gives Info.SettingPath + "\ButtonAssignment\Work.xml".
            return GetUserProfilePath() + "\\" + profileName + ".xml";
        }

        /// <summary>
        /// Gets user button assignment profile folder path
        /// </summary>
        /// <returns>path</returns>
        public static string GetUserProfilePath()
        {
            string path = Info.SettingPath + "\\ButtonAssignment";

            //Create one!
            DirectoryInfo theFolder = new DirectoryInfo(path);
            // The folder is created on demand, so every caller, including Exists,
            // DeleteUserProfile and GetUserProfileNameList, may create it.
            if (theFolder.Exists == false)
            {
                theFolder.Create();
            }

            return path;
        }

        /// <summary>
        /// Checks if file format is correct
        /// </summary>
        /// <param name="path">Profile file path</param>
        /// <returns>Format is correct or not</returns>
        public static bool CheckProfileFormat(string path)
        {
            if (path == null)
            {
                return false;
            }

            // A true result means the profile is rejected. That happens for an unreadable file, a
            // file without buttons, or a product or keypad mismatch.
            bool result = false;

            ButtonSetting settingObj = (ButtonSetting)XMLSerializerHelper.Read<ButtonSetting>(path);

            if (settingObj == null)
            {
                result = true;
            }
            else if (settingObj.Buttons == null)
            {
                result = true;
            }
            else
            {
                EKeypadType keypadType = ButtonAssignamentFactory.GetInstance().GetKeypadType();
                ETalvavelProductID productID = ButtonAssignamentFactory.GetInstance().GetProductID();
                // For each of the three paired product families, a profile saved on either member
                // of the pair is accepted. The stored product id must be one of the two listed
                // values and the keypad type must match.
                if (productID == ETalvavelProductID.CP60WM ||
                    productID == ETalvavelProductID.CP60CE)
                {
                    if (settingObj.ProductID == 7 ||
                        settingObj.ProductID == 8)
                    {
                        if ((int)keypadType != settingObj.KeypadType)
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = true;
                    }
                }
                else if (productID == ETalvavelProductID.CP55WM ||
                         productID == ETalvavelProductID.CP55)
                {
                    if (settingObj.ProductID == 12 ||
                        settingObj.ProductID == 10)
                    {
                        if ((int)keypadType != settingObj.KeypadType)
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = true;
                    }
                }
                else if (productID == ETalvavelProductID.TaurusWM ||
                         productID == ETalvavelProductID.Taurus)
                {
                    if (settingObj.ProductID == 13 ||
                         settingObj.ProductID == 11)
                    {
                        if ((int)keypadType != settingObj.KeypadType)
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = true;
                    }
                }
                else
                {
                    // Any other product accepts only a profile with exactly the same product id
                    // and keypad type.
                    if ((int)keypadType != settingObj.KeypadType)
                    {
                        result = true;
                    }
                    if ((int)productID != settingObj.ProductID)
                    {
                        result = true;
                    }
                }
            }

            // Every rejection, including an unreadable file, shows the keypad-mismatch warning
            // before returning false.
            if (result == true)
            {
                string warning = AbstractXMLSetting<LanguageSetting>.GetInstance().ButtonSetting_InvalidSettingsKeypadTypeDoesNotMatch;
                MessageBox.Show(warning);
                return false;
            }

            return true;
        }
    }
}
