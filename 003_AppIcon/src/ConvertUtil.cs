/*
 * Turns a tab name string into DefineKey.enumTabBarID, throwing on null or empty input.
 */
using System;

namespace AppIcon
{
    public class ConvertUtil
    {
        /* 类型转化 */
        public static DefineKey.enumTabBarID ToTabBarID(string str) {
            if (str == null || str.Length == 0) {
                throw new Exception("The tabBarID can't null or empty on ToTabBarID(tabBarID=" + str + ").");
            }
            // Trimmed and case-sensitive: " Control " gives Control, while "control" throws.
            // Enum.Parse also accepts digits, so "1" gives Control.
            DefineKey.enumTabBarID tabBarID = (DefineKey.enumTabBarID)Enum.Parse(typeof(DefineKey.enumTabBarID), str.Trim(), false);
            return tabBarID;
        }
    }
}
