/*
 * Small string helpers: null-safe text for labels, and conversion between booleans and "Yes"/"No"
 * strings.
 */
namespace Helper
{
    public class StringHelper
    {
        public static string ToYesNoString(bool value)
        {
            if (value)
            {
                return "Yes";
            }
            else
            {
                return "No";
            }
        }

        /// <summary>
        /// Turns null into "", so label assignments never receive null.
        /// </summary>
        public static string ToString(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }
            return str;
        }
    }

    public class BoolConvert
    {
        /// <summary>
        /// Trims, then matches "Yes" case-sensitively; null, "yes" or "Y" all give false.
        /// </summary>
        public static bool ToBoolFromYesNoString(string value)
        {
            if (value == null)
            {
                return false;
            }
            if (value.Trim() == "Yes")
            {
                return true;
            }

            return false;
        }
    }
}
