using System;
using System.Collections.Generic;
using System.Reflection;

namespace Helper
{
    /// <summary>
    /// [需要包含System.Reflection名称空间]
    /// 枚举帮助类
    /// </summary>
    public class EnumHelper
    {
        /// <summary>
        /// 得到枚举类型中的枚举个数
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static int GetSize(Type type)
        {
            // Counts the public static fields of the type, which are the declared enum names.
            MemberInfo[] memberInfoArray = type.GetFields(BindingFlags.Public | BindingFlags.Static);
            if (memberInfoArray == null)
            {
                return 0;
            }
            return memberInfoArray.Length;
        }

        /// <summary>
        /// 得到枚举类型中的所有枚举名字
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string[] GetNames(Type type)
        {
            MemberInfo[] memberInfoArray = type.GetFields(BindingFlags.Public | BindingFlags.Static);
            if (memberInfoArray == null)
            {
                return null;
            }
            List<string> list = new List<string>();
            foreach (MemberInfo memberInfo in memberInfoArray)
            {
                list.Add(memberInfo.Name);
            }
            return list.ToArray();
        }

        /// <summary>
        /// 得到枚举类型中的所有的枚举
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Enum[] GetEnums(Type type)
        {
            MemberInfo[] memberInfoArray = type.GetFields(BindingFlags.Public | BindingFlags.Static);
            if (memberInfoArray == null)
            {
                return null;
            }
            List<System.Enum> list = new List<System.Enum>();
            int iLen = memberInfoArray.Length;
            // Builds values by parsing the name of each declared enum field
            // GetFields reported.
            for (int i = 0; i < iLen; i++)
            {
                string sIndex = memberInfoArray[i].Name;
                Enum enumItem = (Enum)Enum.Parse(type, sIndex, false);
                list.Add(enumItem);
            }
            return list.ToArray();
        }
    }
}
