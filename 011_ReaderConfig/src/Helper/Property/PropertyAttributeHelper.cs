/*
 * Uses reflection over an object's public properties, either to fill them from their
 * DefaultValueEx attributes or to copy them from another object of the same type. Both methods
 * write through PropertyHelper.SetValue. When applying defaults, the caller's overwrite flag is
 * forwarded; when copying, it is always true.
 */
using System;
using System.Reflection;
using System.Collections;

using Helper.Attribut;
namespace Helper.Property
{
    public class PropertyAttributeHelper
    {

        /// <summary>
        /// 根据属性的 DefaultValueEx attribut 设置属性默认值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="overwrite"></param>
        public static void UpdateFromDefaultValueEx(Object obj, bool overwrite)
        {
            if (obj == null) return;


            PropertyInfo[] propts = obj.GetType().GetProperties();
            foreach (PropertyInfo pi in propts)
            {
                if (pi.GetType() == typeof(IList))
                {
                    UpdateFromDefaultValueEx(pi.GetValue(obj, null), overwrite);
                    continue;
                }

                // A property without the attribute yields null here, and that null is still handed
                // to SetValue with the caller's overwrite flag.
                object defaultValue = AttributHelper.GetDefaultValueEx(pi);
                
                PropertyHelper.SetValue(obj, pi, defaultValue, overwrite);
            } 
        }

        /// <summary>
        /// 从另一个对象拷贝属性值, 两个对象的类型必须一致, 按照属性存储的顺序拷贝
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="another"></param>
        /// <returns></returns>
        public static object CopyFromAnother(object obj, object another) 
        {
            if (another == null) return obj;
            if (obj == null) return null;

            Type type_obj = obj.GetType();
            Type type_another = another.GetType();
            // Objects of different runtime types are returned unchanged. When the types match,
            // pairing the two property arrays by index relies on both GetProperties calls
            // returning the same order.
            if (type_obj != type_another) return obj;


            PropertyInfo[] pi_objs = type_obj.GetProperties();
            PropertyInfo[] pi_anothers = type_another.GetProperties();

            for (int i = pi_objs.Length, index = 0; index < i; index++)
            {
                PropertyInfo pi_obj = pi_objs[index];
                PropertyInfo pi_another = pi_anothers[index];

                object value = PropertyHelper.GetValue(another, pi_another);
                PropertyHelper.SetValue(obj, pi_obj, value, true);
            }

            return obj;
        }


    }
}
