/*
 * Reads, writes and lists public properties of any object by reflection. The overloads taking a
 * property name resolve it with Type.GetProperty and hand the result to the PropertyInfo
 * overloads. For null, blank or rejected input these methods return a marker value (-1, 0 or null)
 * rather than throw. CloneA2B builds on GetValue and SetValue to copy every public property from
 * one object onto another.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Helper.Property
{
    /// <summary>
    /// [需要包含System.Reflection名称空间] 
    /// 属性帮助类
    /// </summary>
    public class PropertyHelper
    {
        /// <summary>
        /// 从一个值复制属性到另一个对象的相同属性
        /// </summary>
        /// <param name="owen"></param>
        /// <param name="value_obj"></param>
        /// <returns></returns>
        public static Boolean CloneA2B(object owen, object value_obj)
        {
            // value_obj must be of owen's type or derive from it, because owen's PropertyInfo
            // objects are used to read it.
            Type type = owen.GetType();
            PropertyInfo[] propertyInfoArray = type.GetProperties();
            if (propertyInfoArray == null)
            {
                return false;
            }
            object objValue;
            foreach (PropertyInfo propertyInfo in propertyInfoArray)
            {
                objValue = GetValue(value_obj, propertyInfo);
                // Overwrite is on, so any non-null source value replaces the target's value. Null
                // source values and read-only target properties are left as they are.
                SetValue(owen, propertyInfo, objValue, true);
            }
            return true;
        }

        /// <summary>
        /// 在一个属性中添加一个值, 这个属性必须是IList<T>类型
        /// </summary>
        /// <param name="owen"></param>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        /// <param name="overwrite"></param>
        /// <returns></returns>
        public static int AddValue(object owen, string propertyName, object value, Boolean overwrite)
        {
            // A blank name gives -1; a name that matches no public property yields a null
            // PropertyInfo, and the overload then returns -1.
            if (propertyName == null || propertyName.Trim().Length == 0)
            {
                return -1;
            }
            Type type = owen.GetType();
            PropertyInfo propertyInfo = type.GetProperty(propertyName);
            return AddValue(owen, propertyInfo, value, overwrite);
        }
        /// <summary>
        /// 在一个属性中添加一个值, 这个属性必须是IList<T>类型
        /// </summary>
        /// <param name="owen"></param>
        /// <param name="property"></param>
        /// <param name="value"></param>
        /// <param name="overwrite"></param>
        /// <returns></returns>
        public static int AddValue(object owen, PropertyInfo property, object value, Boolean overwrite)
        {
            // The property must hold an IList, or the cast below throws. Returns -1 for a null
            // owner, property or value, or a read-only property; 0 when the list is null;
            // otherwise the count afterwards. With [a, b]: adding c gives [a, b, c] and 3. Adding
            // a with overwrite off returns 2 unchanged; with overwrite on it gives [b, a] and 2.
            if (owen == null)
            {
                return -1;
            }
            if (property == null)
            {
                return -1;
            }
            if (value == null)
            {
                return -1;
            }
            // Write access is required even though the list itself is changed in place.
            if (!property.CanWrite)
            {
                return -1;
            }
            System.Collections.IList lstValue = (System.Collections.IList)property.GetValue(owen, null);
            if (lstValue == null)
            {
                return 0;
            }
            if(lstValue.IndexOf(value) >= 0)
            {
                if (!overwrite)
                {
                    return lstValue.Count;
                }
            }
            // Remove takes out the first equal item, if any, so an existing value is moved to the
            // end instead of duplicated.
            lstValue.Remove(value);
            lstValue.Add(value);

            // The same list object is assigned back, which runs the property's setter.
            property.SetValue(owen, lstValue, null);
            return lstValue.Count;
        }

        /// <summary>
        /// 在一个属性中设置一个值 overwrite表示是否被覆盖 返回Object
        /// </summary>
        /// <param name="owen"></param>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        /// <param name="overwrite"></param>
        /// <returns></returns>
        public static object SetValue(object owen, string propertyName, object value, Boolean overwrite)
        {
            // A blank name returns a boxed -1, while the PropertyInfo overload returns null for
            // its own rejected cases.
            if (propertyName == null || propertyName.Trim().Length == 0)
            {
                return -1;
            }
            Type type = owen.GetType();
            PropertyInfo propertyInfo = type.GetProperty(propertyName);
            return SetValue(owen, propertyInfo, value, overwrite);
        }
        /// <summary>
        /// 在一个属性中设置一个值 overwrite表示是否被覆盖 返回Object
        /// </summary>
        /// <param name="owen"></param>
        /// <param name="property"></param>
        /// <param name="value"></param>
        /// <param name="overwrite"></param>
        /// <returns></returns>
        public static object SetValue(object owen, PropertyInfo property, object value, Boolean overwrite)
        {
            if (owen == null)
            {
                return null;
            }
            if (property == null)
            {
                return null;
            }
            // A null value is never written, so this method cannot clear a property.
            if (value == null)
            {
                return null;
            }
            Object objOldValue = property.GetValue(owen, null);
            // Without overwrite, only a null current value is replaced. A value-type property
            // always reads back non-null, so an int property, for example, keeps its value, and
            // that value is returned.
            if (objOldValue != null && !overwrite)
            {
                return objOldValue;
            }
            // A read-only property is left unchanged and its current value is returned.
            if (!property.CanWrite)
            {
                return objOldValue;
            }
            property.SetValue(owen, value, null);
            return value;
        }

        /// <summary>
        /// 从一个对象的属性中获取指定的值 返回Object
        /// </summary>
        /// <param name="owen"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static object GetValue(object owen, string propertyName)
        {
            // A blank name returns a boxed -1; an unknown name gives a null PropertyInfo and so
            // null from the overload.
            if (propertyName == null || propertyName.Trim().Length == 0)
            {
                return -1;
            }
            Type type = owen.GetType();
            PropertyInfo propertyInfo = type.GetProperty(propertyName);
            return GetValue(owen, propertyInfo);
        }
        /// <summary>
        /// 从一个对象的属性中获取指定的值 返回Object
        /// </summary>
        /// <param name="owen"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        public static object GetValue(object owen, PropertyInfo property)
        {
            if (owen == null)
            {
                return null;
            }
            if (property == null)
            {
                return null;
            }
            return property.GetValue(owen, null);
        }

        /// <summary>
        /// 获取所有属性名称
        /// </summary>
        /// <param name="owen"></param>
        /// <returns></returns>
        public static List<string> GetNames(object owen)
        {
            return GetNames(owen, null, -1);
        }
        /// <summary>
        /// 通过 filter 获取属性名称, startIndex表示从名称的那个位置开始搜索 -1表示搜索范围是整个名称
        /// </summary>
        /// <param name="owen"></param>
        /// <param name="filter">过滤条件</param>
        /// <param name="startIndex">从那个位置开始搜索 -1表示搜索范围是整个名称</param>
        /// <returns></returns>
        public static List<string> GetNames(object owen, string filter, int startIndex)
        {
            if (owen == null)
            {
                return null;
            }
            Type type = owen.GetType();
            PropertyInfo[] propertyInfoArray = type.GetProperties();
            if (propertyInfoArray == null)
            {
                return null;
            }
            List<string> listResult = new List<string>();
            string sPropertyName;
            // A null or blank filter lists every public property name.
            if (filter == null || filter.Trim().Length == 0)
            {
                foreach (PropertyInfo propertyInfo in propertyInfoArray)
                {
                    listResult.Add(propertyInfo.Name);
                }
            }
            else if (startIndex >= 0)
            {
                // Keeps names whose first case-sensitive occurrence of filter starts exactly at
                // startIndex. For example, filter Key with startIndex 0 keeps KeyCode but not
                // HotKey, where IndexOf gives 3.
                foreach (PropertyInfo propertyInfo in propertyInfoArray)
                {
                    sPropertyName = propertyInfo.Name;
                    if (sPropertyName.IndexOf(filter) == startIndex)
                    {
                        listResult.Add(sPropertyName);
                    }
                }
            }
            else
            {
                // A negative startIndex keeps every name that contains filter anywhere.
                foreach (PropertyInfo propertyInfo in propertyInfoArray)
                {
                    sPropertyName = propertyInfo.Name;
                    if (sPropertyName.IndexOf(filter) >= 0)
                    {
                        listResult.Add(sPropertyName);
                    }
                }
            }

            return listResult;
        }
    }
}
