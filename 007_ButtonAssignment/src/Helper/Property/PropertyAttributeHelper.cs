/*
 * Reflection helpers that fill an object's public properties from their DefaultValueEx attributes,
 * or copy them from another object of the same type.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Helper.Attribut;
using System.Reflection;

namespace Helper.Property
{
    public class PropertyAttributeHelper
    {
        /// <summary>
        /// A null object is ignored. Each property gets the value AttributHelper.GetDefaultValueEx
        /// reads for it, written by PropertyHelper.SetValue with the overwrite flag passed through.
        /// </summary>
        public static void UpdateFromDefaultValueEx(object obj, bool overwrite)
        {
            if (obj == null)
            {
                return;
            }
            object defaultValueEx;

            foreach (PropertyInfo info in obj.GetType().GetProperties())
            {
                if (info.GetType() == typeof(IList))
                {
                    UpdateFromDefaultValueEx(info.GetValue(obj, null), overwrite);
                }
                else
                {
                    defaultValueEx = AttributHelper.GetDefaultValueEx(info);
                    PropertyHelper.SetValue(obj, info, defaultValueEx, overwrite);
                }
            }
        }
        /// <summary>
        /// Copies in place and returns the same obj. A null source or a different runtime type
        /// leaves obj unchanged, and a null obj gives null. Otherwise each property is copied by
        /// position with overwrite forced to true, relying on both arrays, taken from the same
        /// Type, listing properties in the same order.
        /// </summary>
        public static object CopyFromAnother(object obj, object another)
        {
            if (another == null )
            {
                return obj;
            }
            if (obj == null)
            {
                return null;
            }
            Type type1 = obj.GetType();
            Type type2 = another.GetType();
            if (type1 != type2)
            {
                return obj;
            }

            PropertyInfo[] info1 = type1.GetProperties();
            PropertyInfo[] info2 = type2.GetProperties();
            int length = info1.Length;
            PropertyInfo info;
            PropertyInfo info_source;
            object value;
            for (int i = 0; i < length; i++)
            {
                info = info1[i];
                info_source = info2[i];
                value = PropertyHelper.GetValue(another, info_source);
                PropertyHelper.SetValue(obj, info, value, true);
            }
            return obj;
        }
    }
}
