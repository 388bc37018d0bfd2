/*
 * Caches one default image per button scan key for the whole process and passes button updates on
 * to the factory singleton. Every scan key goes through GetSystemScanKey before it touches the
 * table, so " A ", "a" and "0a" share one entry. Adding keeps the first image stored for a key,
 * and both add and remove swallow any exception.
 */
using System;
using System.Collections.Generic;
using ButtonAssignment.Setting;
using ButtonAssignment.Button;
using Microsoft.Win32;
using Helper.File.Setting;
using Helper.File;
using ButtonAssignment.UI;
using System.Collections;
using System.Drawing;
using Helper;
using ButtonAssignment.ButtonControl.Button;
using Helper.Info;


namespace ButtonAssignment.ButtonControl.Helper
{
    public class ButtonInfoHelper
    {
        /// <summary>
        /// Keys are normalized scan keys and values are images; Clear drops the entries without
        /// disposing the images.
        /// </summary>
        private static Hashtable _DefaultButtonImageTable = new Hashtable();


        public static bool UpdateToSystemInfo(ButtonInfo button)
        {
            return ButtonAssignamentFactory.GetInstance().UpdateToSystemInfo(button);
        }

        /// <summary>
        /// Calls the factory's UpdateFromSystemInfo, not an XML routine, and returns its result.
        /// </summary>
        public static bool UpdateFormXML(ButtonInfo button)
        {
            return ButtonAssignamentFactory.GetInstance().UpdateFromSystemInfo(button);
        }


        public static void ClearDefaultButtonImage()
        {
            _DefaultButtonImageTable.Clear();
        }

        public static System.Drawing.Image GetDefaultButtonImage(ButtonInfo button)
        {
            if (button == null)
            {
                return null;
            }

            return GetDefaultButtonImage(button.ScanKey);
        }

        public static System.Drawing.Image GetDefaultButtonImage(string scanKey)
        {
            string systemScanKey = GetSystemScanKey(scanKey);
            if (systemScanKey == null)
            {
                return null;
            }

            // Hashtable's indexer yields null for an absent key, so an unknown scan key returns
            // null.
            return (System.Drawing.Image)_DefaultButtonImageTable[systemScanKey];
        }

        public static void AddDefaultButtonImage(string scanKey, System.Drawing.Image image)
        {
            try
            {
                string systemScanKey = GetSystemScanKey(scanKey);
                // Normalizing an already normalized key leaves it unchanged, so this check and the
                // Add use the same key, and an existing entry keeps its first image instead of Add
                // throwing on the duplicate.
                if (GetDefaultButtonImage(systemScanKey) == null)
                {
                    _DefaultButtonImageTable.Add(systemScanKey, image);
                }
            }
            catch (Exception)
            { 
            }
        }

        public static void RemoveDefaultButtonImage(string scanKey)
        {
            try
            {
                string systemScanKey = GetSystemScanKey(scanKey);
                _DefaultButtonImageTable.Remove(systemScanKey);
            }
            catch (Exception)
            { 
            }
            
        }

        private static string GetSystemScanKey(string scanKey)
        {
            if (scanKey == null)
            {
                return "";
            }

            // Example: " B " becomes "b" and then "0b"; "1F" becomes "1f"; a null key maps to "".
            string result = scanKey.Trim().ToLower();
            if (result.Length == 1)
            {
                result = "0" + result;
            }

            return result;
        }
    }
}
