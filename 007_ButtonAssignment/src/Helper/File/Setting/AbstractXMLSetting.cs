/*
 * Base class for settings objects that persist as XML through XMLSerializerHelper and are shared
 * as one instance per settings type. GetInstance builds that instance on first use: a throwaway T
 * supplies the file location, the file is read, DefaultValueEx defaults are applied, Initial runs,
 * and the result may be saved. LoadFrom, ReLoad and ImportData replace the shared instance with a
 * copy that keeps the calling object's file path, name and SettingUpdated subscribers.
 * FireToSettingUpdate raises that event with the shared instance as sender. The file location is a
 * folder plus a name, and each has a default when unset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Helper.Property;

namespace Helper.File.Setting
{
    /// <summary>
    /// [需要包含System.IO和System.Reflection名称空间]
    /// 应用XML设置的抽象类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class AbstractXMLSetting<T> where T : new()
    {
        #region 成员变量
        /// <summary>
        /// Empty means unset; GetFilePath then fills in the folder of the executing assembly.
        /// </summary>
        private string m_FilePath = "";

        /// <summary>
        /// Empty means unset; GetFileName then fills in the runtime type name.
        /// </summary>
        private string m_FileName = "";
        #endregion

        #region 事件处理
        public event EventHandler SettingUpdated;
        /// <summary>
        /// Shared instance, held as object and cast to T on return; being static in a generic
        /// class, there is one per T. It is assigned by GetInstance, LoadFrom and ImportData.
        /// </summary>
        private static object _Instance;
        #endregion

        public virtual void Initial()
        {
        }

        #region 获取配置文件系列
        /// <summary>
        /// 得到AbstractXMLSetting实例对象
        /// </summary>
        /// <returns></returns>
        public static T GetInstance()
        {
            return GetInstance(false);
        }
        /// <summary>
        /// 得到AbstractXMLSetting实例对象 saving 是否保存.
        /// </summary>
        /// <param name="saving">是否保存</param>
        /// <returns></returns>
        public static T GetInstance(Boolean saving)
        {
            // Only the first call reads the file; later calls return the cached object and write
            // it to disk again when saving is true.
            if (_Instance == null)
            {
                // A new T is built only so its constructor can set the file location, which
                // GetRealFilePath then reads.
                Object obj = new T();
                obj = XMLSerializerHelper.Read<T>(((AbstractXMLSetting<T>)obj).GetRealFilePath());
                if (obj == null)
                {
                    // No readable file: start from a fresh T with all defaults applied with
                    // overwrite on. The following call with overwrite off runs in both branches.
                    obj = new T();
                    ((AbstractXMLSetting<T>)obj).LoadFromDefaultValueEx(true);
                }
                ((AbstractXMLSetting<T>)obj).LoadFromDefaultValueEx(false);
                ((AbstractXMLSetting<T>)obj).Initial();
                
                // The object is saved to its own path before it becomes the shared instance.
                if (saving)
                {
                    ((AbstractXMLSetting<T>)obj).Save(false);
                }
                _Instance = obj;
            }
            else if (saving)
            {
                ((AbstractXMLSetting<T>)_Instance).Save(false);
            }

            
            return (T)_Instance;
        }
        /// <summary>
        /// 得到全都默认值的AbstractXMLSetting实例对象
        /// </summary>
        /// <param name="bSetDefaultValue">是否设置成默认值</param>
        /// <returns></returns>
        public static T NewInstance(Boolean bSetDefaultValue)
        {
            // Builds a detached T that never touches the shared field, with all defaults applied
            // only when asked.
            Object obj = new T();

            if (bSetDefaultValue)
            {
                ((AbstractXMLSetting<T>)obj).LoadFromDefaultValueEx(true);
            }
            return (T)obj;
        }
        /// <summary>
        /// 删除配置文件 如果文件不存在则返回true 如果删除过程有异常则返回false
        /// </summary>
        /// <returns></returns>
        public Boolean DeleteFile()
        {
            string sRealFilePath = this.GetRealFilePath();
            FileInfo fileInfo = new FileInfo(sRealFilePath);
            try
            {
                if (fileInfo.Exists)
                {
                    fileInfo.Delete();
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
        /// <summary>
        /// 重新载入配置文件
        /// </summary>
        /// <returns></returns>
        public Boolean ReLoad()
        {
            return ReLoad(false);
        }
        /// <summary>
        /// 重新载入配置文件
        /// </summary>
        /// <param name="fireUpdated">是否触发改变事件</param>
        /// <returns></returns>
        public Boolean ReLoad(Boolean fireUpdated)
        {
            string sRealFilePath = this.GetRealFilePath();
            return LoadFrom(sRealFilePath, fireUpdated);
        }
        /// <summary>
        /// 从XML文件中重新加载配置
        /// </summary>
        /// <param name="realFilePath"></param>
        /// <returns></returns>
        public Boolean LoadFrom(String realFilePath)
        {
            return LoadFrom(realFilePath, false);
        }
        /// <summary>
        /// 从XML文件中重新加载配置
        /// </summary>
        /// <param name="realFilePath"></param>
        /// <param name="fireUpdated">是否触发改变事件</param>
        /// <returns></returns>
        public Boolean LoadFrom(String realFilePath, Boolean fireUpdated)
        {
            // A file that cannot be read as T returns false and leaves the shared instance as it
            // was.
            Object obj = XMLSerializerHelper.Read<T>(realFilePath);
            if (obj == null)
            {
                return false;
            }

            AbstractXMLSetting<T> setting = (AbstractXMLSetting<T>)obj;
            // The shared instance is replaced even when this object is not it. The result carries
            // this object's path, name and subscribers, not the loaded object's.
            _Instance = CloneForm(setting);

            if (fireUpdated)
            {
                FireToSettingUpdate();
            }
            return true;
        }
        /// <summary>
        /// 恢复默认值
        /// </summary>
        public void ResetToDefault()
        {
            // Defaults are applied with overwrite on and subscribers are notified, but nothing
            // reaches disk until Save runs.
            this.LoadFromDefaultValueEx(true);
            Initial();
            this.FireToSettingUpdate();
        }
        /// <summary>
        /// 保存配置文件
        /// </summary>
        /// <param name="fireUpdated"></param>
        public void Save(Boolean fireUpdated)
        {
            string sRealFilePath = this.GetRealFilePath();
            // Writes this object, which need not be the shared instance, to its own real path.
            XMLSerializerHelper.Write(sRealFilePath, this);

            if (fireUpdated)
            {
                FireToSettingUpdate();
            }
        }
        /// <summary>
        /// 另存为配置文件
        /// </summary>
        /// <param name="realFilePath"></param>
        public void SaveAs(String realFilePath)
        {
            // Writes to the given path only; the stored path and name are not changed and no event
            // is raised.
            XMLSerializerHelper.Write(realFilePath, this);
        }
        /// <summary>
        /// 从默认值加载配置
        /// </summary>
        /// <param name="overwrite"></param>
        public void LoadFromDefaultValueEx(Boolean overwrite)
        {
            // The overwrite flag goes to PropertyAttributeHelper unchanged. GetInstance passes
            // true only for a brand-new object and false on every path.
            PropertyAttributeHelper.UpdateFromDefaultValueEx(this, overwrite);
        }
        /// <summary>
        /// 判断对象文件是否存在
        /// </summary>
        /// <returns></returns>
        public Boolean Exists()
        {
            string sRealFilePath = this.GetRealFilePath();
            FileInfo fileInfo = new FileInfo(sRealFilePath);
            return fileInfo.Exists;
        }
        #endregion
        /// <summary>
        /// 在一个属性中设置一个值 overwrite表示是否被覆盖 返回Object
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        /// <param name="overwrite"></param>
        /// <returns></returns>
        public Object SetValue(string propertyName, object value, Boolean overwrite)
        {
            return PropertyHelper.SetValue(this, propertyName, value, overwrite);
        }
        /// <summary>
        /// 在一个属性中添加一个值 overwrite表示是否被覆盖 返回执行结果(若成功则返回数组长度,反之返回负数)
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        /// <param name="overwrite"></param>
        /// <returns></returns>
        public int AddValue(string propertyName, object value, Boolean overwrite)
        {
            return PropertyHelper.AddValue(this, propertyName, value, overwrite);
        }
        /// <summary>
        /// 从对象的属性中获取指定的值 返回Object
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public Object GetValue(string propertyName)
        {
            return PropertyHelper.GetValue(this, propertyName);
        }
        /// <summary>
        /// 获取所有属性名称
        /// </summary>
        /// <returns></returns>
        public List<String> GetNames()
        {
            return PropertyHelper.GetNames(this);
        }
        /// <summary>
        /// 通过 filter 获取属性名称
        /// </summary>
        /// <param name="filter"></param> 
        /// <returns></returns>
        public List<String> GetNames(string filter)
        {
            return PropertyHelper.GetNames(this, filter, -1);
        }
        /// <summary>
        /// 通过 filter 获取属性名称, startIndex表示从名称的那个位置开始搜索
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="startIndex">从那个位置开始搜索 -1表示搜索范围是整个名称</param>
        /// <returns></returns>
        public List<String> GetNames(string filter, int startIndex)
        {
            return PropertyHelper.GetNames(this, filter, startIndex);
        }

        /// <summary>
        /// 导入数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="fireUpdated">是否触发改变事件</param>
        /// <returns></returns>
        public Boolean ImportData(string data, Boolean fireUpdated)
        {
            // A null string returns false before any parsing. Text that cannot be read as T also
            // returns false and leaves the shared instance untouched.
            if (data == null)
            {
                return false;
            }

            Object obj = XMLSerializerHelper.ReadFromData<T>(data);
            if (obj == null)
            {
                return false;
            }

            AbstractXMLSetting<T> setting = (AbstractXMLSetting<T>)obj;
            _Instance = CloneForm(setting);

            if (fireUpdated)
            {
                FireToSettingUpdate();
            }
            return true;
        }

        #region CloneForm
        /// <summary>
        /// 复制其他 AbstractXMLSetting 实例对象的内容 但不复制文件路径和名称;返回新对象,过程不影响原始值
        /// </summary>
        /// <param name="otherSetting"></param>
        /// <returns></returns>
        private AbstractXMLSetting<T> CloneForm(AbstractXMLSetting<T> otherSetting)
        {
            // With nothing to copy from, this object itself is returned.
            if (otherSetting == null)
            {
                return this;
            }

            // Path, name and subscribers are captured before the copy and set again on its result.
            // The returned object therefore keeps this object's values whatever CopyFromAnother
            // did to those fields.
            string sSaveFilePath = this.m_FilePath;
            string sSaveFileName = this.m_FileName;
            EventHandler saveOnSettingUpdated = this.SettingUpdated;
            
            Object obj = PropertyAttributeHelper.CopyFromAnother(this, otherSetting);
            AbstractXMLSetting<T> setting = (AbstractXMLSetting<T>)obj;

            setting.m_FilePath = sSaveFilePath;
            setting.m_FileName = sSaveFileName;
            setting.SettingUpdated = saveOnSettingUpdated;

            return setting;
        }
        #endregion

        #region 属性相关方法
        /// <summary>
        /// 获取实际文件路径
        /// </summary>
        /// <returns></returns>
        public string GetRealFilePath()
        {
            // Joins folder and name with a backslash and appends .xml, so folder A and name B give
            // A\B.xml.
            string sRealPath = this.GetFilePath() + "\\" + this.GetFileName() + ".xml";
            return sRealPath;
        }
        /// <summary>
        /// 获取配置文件保存路径 默认=应用程序目录
        /// </summary>
        /// <returns></returns>
        public string GetFilePath()
        {
            if (String.IsNullOrEmpty(m_FilePath))
            {
                // The default is computed once and stored in the field; calling SetFilePath with
                // an empty string makes the next call compute it again.
                m_FilePath = Path.GetDirectoryName(
                    Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            }
            return m_FilePath;
        }
        /// <summary>
        /// 设置配置文件存放路径
        /// </summary>
        /// <param name="filePath"></param>
        public void SetFilePath(String filePath)
        {
            this.m_FilePath = filePath;
        }
        /// <summary>
        /// 获取配置文件名字 默认=T类名
        /// </summary>
        /// <returns></returns>
        public string GetFileName()
        {
            if (String.IsNullOrEmpty(m_FileName))
            {
                // A subclass that never calls SetFileName is stored under its own class name.
                m_FileName = this.GetType().Name;
            }
            return m_FileName;
        }
        /// <summary>
        /// 设置配置文件名称
        /// </summary>
        /// <param name="fileName"></param>
        public void SetFileName(String fileName)
        {
            this.m_FileName = fileName;
        }
        #endregion

        #region 事件触发方法
        /// <summary>
        /// 触发改变事件
        /// </summary>
        public void FireToSettingUpdate()
        {
            // The sender is the shared instance, not this object, and the event data is null; only
            // handlers attached to this object are invoked.
            if (SettingUpdated != null)
            {
                SettingUpdated(AbstractXMLSetting<T>._Instance, null);
            }
        }
        #endregion
    }
}
