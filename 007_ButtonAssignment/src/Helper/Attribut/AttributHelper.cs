/*
 * Reads one value from a custom attribute on an enum member or a property, for DescriptionEx and
 * DefaultValueEx. The public methods pick the attribute type, and the description methods cast the
 * value to string. The private GetAttribut overloads find the member, take its first matching
 * attribute (inherited ones included) and return that attribute's Value through
 * AbstractCustomAttribute, so the attribute must derive from it. A missing object, member,
 * property or attribute yields null instead of an exception.
 */
using System;
using System.Reflection;

namespace Helper.Attribut
{
    public class AttributHelper
    {
        public static string GetDescriptionEx(System.Enum owen)
        {
            Object objValue = GetAttribut<DescriptionEx>(owen);
            if (objValue == null)
            {
                return null;
            }
            // Throws InvalidCastException if the attribute's Value is not a string.
            return (string)objValue;
        }

        public static string GetDescriptionEx(Object owen, String propertyName)
        {
            Object objValue = GetAttribut<DescriptionEx>(owen, propertyName);
            if (objValue == null)
            {
                return null;
            }
            return (string)objValue;
        }

        public static string GetDescriptionEx(System.Reflection.PropertyInfo pi)
        {
            Object objValue = GetAttribut<DescriptionEx>(pi);
            if (objValue == null)
            {
                return null;
            }
            return (string)objValue;
        }

        public static object GetDefaultValueEx(Object owen, String propertyName)
        {
            Object objValue = GetAttribut<DefaultValueEx>(owen, propertyName);
            if (objValue == null)
            {
                return null;
            }
            return objValue;
        }

        public static object GetDefaultValueEx(System.Reflection.PropertyInfo pi)
        {
            Object objValue = GetAttribut<DefaultValueEx>(pi);
            if (objValue == null)
            {
                return null;
            }
            return objValue;
        }

        private static object GetAttribut<TAttribut>(System.Enum owen)
        {
            if (owen == null)
            {
                return null;
            }
            Type t = owen.GetType();
            string text = owen.ToString();
            // The member is looked up by the enum value's name. A combined flags value, or a
            // number with no named member, finds no member and yields null.
            System.Reflection.MemberInfo[] member = t.GetMember(text);
            if (member == null)
            {
                return null;
            }
            if (member.Length <= 0)
            {
                return null;
            }
            // When several matching attributes are applied, only the first one returned is used.
            object[] attributes = member[0].GetCustomAttributes(typeof(TAttribut), true);
            if (attributes == null)
            {
                return null;
            }
            if (attributes.Length <= 0)
            {
                return null;
            }
            AbstractCustomAttribute attri = (AbstractCustomAttribute)attributes[0];

            return attri.Value;
        }

        private static object GetAttribut<TAttribut>(Object owen, String propertyName)
        {
            if (owen == null)
            {
                return null;
            }
            Type t = owen.GetType();
            // GetProperty finds only public properties and matches the name case-sensitively; a
            // missing name gives null, which the PropertyInfo overload turns into a null result.
            System.Reflection.PropertyInfo pi = t.GetProperty(propertyName);
            return AttributHelper.GetAttribut<TAttribut>(pi);
        }

        private static object GetAttribut<TAttribut>(System.Reflection.PropertyInfo pi)
        {
            if (pi == null)
            {
                return null;
            }
            object[] attributes = pi.GetCustomAttributes(typeof(TAttribut), true);
            if (attributes == null)
            {
                return null;
            }
            if (attributes.Length == 0)
            {
                return null;
            }
            AbstractCustomAttribute attri = (AbstractCustomAttribute)attributes[0];
            return attri.Value;
        }
    }
}
