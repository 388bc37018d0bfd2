/*
 * Reads the Value carried by a DescriptionEx or DefaultValueEx attribute from an enum member or a
 * property. It returns null whenever the target, the member or the attribute is absent. Each
 * public method is a thin wrapper that picks the attribute type and passes an enum value, an
 * object plus property name, or a PropertyInfo to one of three private GetAttribut overloads. The
 * object-and-name overload resolves the PropertyInfo and hands it to the PropertyInfo overload, so
 * both property paths share one lookup. Descriptions are cast to string, while default values are
 * returned as whatever object the attribute holds.
 */
using System;
using System.Reflection; //反射Type,FieldInfo

namespace Helper.Attribut
{
    public class AttributHelper
    {
        /// <summary>
        /// 获得枚举的attribut
        /// </summary>
        /// <param name="owen"></param>
        /// <returns></returns>
        public static string GetDescriptionEx(Enum owen)
        {
            // Null comes back when the enum value has no DescriptionEx; otherwise the attribute's
            // Value must be a string, or the cast throws.
            object result = GetAttribut<DescriptionEx>(owen);
            if (result == null) return null;
            return (string)result;
        }

        /// <summary>
        /// 获得对象属性上的attribut
        /// </summary>
        /// <param name="owen"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static string GetDescriptionEx(Object owen, String propertyName)
        {
            object result = GetAttribut<DescriptionEx>(owen,propertyName);
            if (result == null) return null;
            return (string)result;
        }
        /// <summary>
        /// 获得对象属性上的attribut
        /// </summary>
        /// <param name="pi"></param>
        /// <returns></returns>
        public static string GetDescriptionEx(PropertyInfo pi)
        {
            object result = GetAttribut<DescriptionEx>(pi);
            if (result == null) return null;
            return (string)result;
        }


        /// <summary>
        /// 获得对象属性上的attribut
        /// </summary>
        /// <param name="owen"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static object GetDefaultValueEx(Object owen, String propertyName)
        {
            object result = GetAttribut<DefaultValueEx>(owen, propertyName);
            if (result == null) return null;
            return result;
        }
        /// <summary>
        /// 获得对象属性上的attribut
        /// </summary>
        /// <param name="pi"></param>
        /// <returns></returns>
        public static object GetDefaultValueEx(PropertyInfo pi)
        {
            object result = GetAttribut<DefaultValueEx>(pi);
            if (result == null) return null;
            return result;
        }


        private static object GetAttribut<TAttribut>(Enum owen)
        {
            if (owen == null) return null;

            //获取当前值的定义类型
            System.Type ft = owen.GetType();
            // ToString gives the member name only for a value that matches a declared member, so
            // that GetMember can find its field. An undeclared number or a combined value yields
            // no matching member, and the method returns null.
            string FieldName = owen.ToString();

            //据此得到其MemberInfo结构
            System.Reflection.MemberInfo[] arr_mi = ft.GetMember(FieldName);
            if (arr_mi == null) return null;
            if (arr_mi.Length <= 0) return null;
            //用GetCustomAttributes方法，获得声明类型实例的属性集合，若是DescriptionAttribute类的，则返回其description的值
            object[] attrs = arr_mi[0].GetCustomAttributes(typeof(TAttribut), true);
            if (attrs == null) return null;
            if (attrs.Length <= 0) return null;
            return (attrs[0] as AbstractCustomAttribute).Value;
        }


        private static object GetAttribut<TAttribut>(object owen, String propertyName)
        {
            if (owen == null) return null;
            Type type = owen.GetType();

            // GetProperty searches public properties only. An unknown name gives null, which the
            // PropertyInfo overload turns into a null result.
            PropertyInfo pi = type.GetProperty(propertyName);
            return GetAttribut<TAttribut>(pi);
        }

        private static object GetAttribut<TAttribut>(PropertyInfo pi)
        {
            if (pi == null) return null;
            object[] attrs = pi.GetCustomAttributes(typeof(TAttribut), true);
            if (attrs == null) return null;
            if (attrs.Length == 0) return null;
            return (attrs[0] as AbstractCustomAttribute).Value;
        }




    }
}
