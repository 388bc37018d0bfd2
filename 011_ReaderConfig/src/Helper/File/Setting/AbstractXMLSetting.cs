/*
 * Keeps one shared settings object per concrete type T, stored as an XML file whose path is built
 * from a folder and the type's name. GetInstance creates that object on first use by reading the
 * file, falling back to attribute-declared defaults, filling any still-null properties, running
 * Initial and optionally saving. LoadFrom, ReLoad and ImportData replace the shared object with
 * values read from a file or a string, keep the current file location and event subscribers, and
 * can raise SettingUpdated. T is expected to derive from this class, because every factory path
 * casts the new T to AbstractXMLSetting<T>.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Helper.File;
using Helper.Property;

namespace Helper.File.Setting
{
	public abstract class AbstractXMLSetting<T> where T : new()
	{
		#region Members

		/// <summary>
		/// Empty means not yet set: GetFilePath and GetFileName fill in defaults lazily, so setting
		/// either back to null or empty restores the default on the next call.
		/// </summary>
		private string m_FilePath = "";
		private string m_FileName = "";

		#endregion


		#region Event
		public event EventHandler SettingUpdated;
		#endregion


		#region Virtual Method

		protected AbstractXMLSetting()
		{			
		}

		/// <summary>
		/// 通常此類繼承者會將要註冊的事件放在這個，並設定定義的 
		/// </summary>
		public virtual void Initial()
		{ }
		#endregion


		#region Methods
		
		/// <summary>
		/// 依定義檔案讀取設定檔,如不存在會以預設值訂
		/// </summary>
		/// <returns></returns>
		public static T GetInstance()
		{
			return GetInstance(false);
		}


		/// <summary>
		/// 依定義檔案讀取設定檔,如不存在會以預設值訂
		/// </summary>
		/// <param name="saving">是否存檔</param>
		/// <returns></returns>
		public static T GetInstance(bool saving)
		{
			if (_Instance == null)
			{
                object config = null;

                // This first object only supplies the file path through GetRealFilePath; the read
                // result or a fresh object replaces it below.
                config = Activator.CreateInstance<T>();
				
				config = XMLSerializerHelper.Read<T>(((AbstractXMLSetting<T>)config).GetRealFilePath());
				
				// When Read returns null, a fresh object gets every attribute default with
				// overwrite. In both cases the non-overwriting pass that follows fills any
				// property still null, and Initial runs last so it sees completed values.
				if (config == null)
				{
					config = Activator.CreateInstance<T>();
					((AbstractXMLSetting<T>)config).LoadFromDefaultValueEx(true);  //讀取失敗以預設值
				}

				((AbstractXMLSetting<T>)config).LoadFromDefaultValueEx(false);  //無任何屬性值

				((AbstractXMLSetting<T>)config).Initial(); //替代原建構子
				if (saving)
				{
					((AbstractXMLSetting<T>)config).Save(false);
				}
				_Instance = config;
			}
			else if (saving)
			{
				((AbstractXMLSetting<T>)_Instance).Save(false);
			}
			return (T)_Instance;
		}


#region Factory
		/// <summary>
		/// 生產一個全新指定類型的實例
		/// </summary>
		/// <param name="bSetDefaultValue">true:使用屬性內定的預設值, false:全部的值設為null</param>
		/// <returns></returns>
		public static T NewInstance(bool bSetDefaultValue)
		{
			// Builds a detached object: it reads no file and leaves the shared instance untouched,
			// and attribute defaults are applied only when bSetDefaultValue is true.
			object config=null;

            config = Activator.CreateInstance<T>();
			
			if (bSetDefaultValue)
			{
				((AbstractXMLSetting<T>)config).LoadFromDefaultValueEx(true);
			}
			return (T)config;
		}
#endregion


		/// <summary>
		/// 刪除設定存檔
		/// </summary>
		/// <returns>刪除成功是否true,false:失敗</returns>
		public bool DeleteFile()
		{
			// Returns true both when the file was deleted and when it did not exist; any exception
			// from the delete is swallowed and reported as false.
			string strFile = GetRealFilePath();
			FileInfo file = new FileInfo(strFile);

			try
			{
				if (file.Exists)
				{
					file.Delete();
				}
				return true;
			}
			catch (Exception) { }
			return false;
		}


		public bool ReLoad()
		{
			return ReLoad(false);
		}

		public bool ReLoad(bool fireUpdated)
		{
			string strFile = GetRealFilePath();
			return LoadFrom(strFile, fireUpdated);
		}


		public bool LoadFrom(string realFilePath)
		{
			return LoadFrom(realFilePath, false);
		}


		public bool LoadFrom(string realFilePath, bool fireUpdated)
		{
			object setting = XMLSerializerHelper.Read<T>(realFilePath);
			if (setting == null)
			{ return false; }

			AbstractXMLSetting<T> srcValues = (AbstractXMLSetting<T>)setting;

			// The shared instance is replaced by CloneForm's result, which carries this object's
			// file location and subscribers, so later Save calls and events still use them.
			_Instance = CloneForm(srcValues);

			if (fireUpdated) FireToSettingUpdate();
			return true;
		}


		public void ResetToDefault()
		{
			// Defaults overwrite every property, Initial reruns on the reset values, and
			// SettingUpdated is raised unconditionally, unlike Save and LoadFrom, where it is
			// optional.
			LoadFromDefaultValueEx(true);
			Initial();

			FireToSettingUpdate();
		}


		public void Save(bool fireUpdated)
		{			
			string strFile = GetRealFilePath();
			XMLSerializerHelper.Write(strFile, this);

			if (fireUpdated)
				FireToSettingUpdate();
		}


		public void SaveAs(string realFilePath)
		{
			XMLSerializerHelper.Write(realFilePath, this);
		}


		/// <summary>對屬性為null的值,依據屬性預訂值進行定義</summary>
		public void LoadFromDefaultValueEx(bool overwrite)
		{
			PropertyAttributeHelper.UpdateFromDefaultValueEx(this, overwrite);
		}


		/// <summary>判斷配置檔是否存在</summary>
		public bool Exists()
		{
			string strFile = GetRealFilePath();
			FileInfo file = new FileInfo(strFile);
			return file.Exists;
		}


		public object SetValue(string propertyName, object value, bool overwrite)
		{
			return PropertyHelper.SetValue(this, propertyName, value, overwrite);
		}


		public int AddValue(string propertyName, object value, bool overwrite)
		{
			return PropertyHelper.AddValue(this, propertyName, value, overwrite);
		}


		public object GetValue(string propertyName)
		{
			return PropertyHelper.GetValue(this, propertyName);
		}


		public List<string> GetNames()
		{
			return PropertyHelper.GetNames(this);
		}


		public List<string> GetNames(string filter)
		{
			return PropertyHelper.GetNames(this, filter, -1);
		}


		public List<string> GetNames(string filter, int startIndex)
		{
			return PropertyHelper.GetNames(this, filter, startIndex);			
		}


		public bool ImportData(string data, bool fireUpdated)
		{
			if (data == null)
				return false;

			object setting = XMLSerializerHelper.ReadFromData<T>(data);
			if (setting == null)
			{ return false; }

			AbstractXMLSetting<T> srcValues = (AbstractXMLSetting<T>)setting;

			_Instance = CloneForm(srcValues);

			if (fireUpdated) FireToSettingUpdate();
			return true;
		}


		/// <summary>複製另一份實體value至此Instance</summary>		
		private AbstractXMLSetting<T> CloneForm(AbstractXMLSetting<T> otherSetting)
		{
			if (otherSetting == null) //self
			{ return this; }

			// Location and subscribers are captured before the copy, so whatever CopyFromAnother
			// writes into these fields, the returned object gets this object's values back.
			string filePath = m_FilePath;
			string fileName = m_FileName;
			EventHandler events = SettingUpdated;

			object cloneObj = PropertyAttributeHelper.CopyFromAnother(this, otherSetting);
			AbstractXMLSetting<T> cloneSetting = (AbstractXMLSetting<T>)cloneObj;	//填值至SET_Class集合

			cloneSetting.m_FilePath = filePath;
			cloneSetting.m_FileName = fileName;
			cloneSetting.SettingUpdated = events;

			return cloneSetting;
		}


		/// <summary>取得設定檔真實路徑(File Path + File Name)</summary>
		public string GetRealFilePath()
		{
			// Example: with no path or name set and a type named LanguageSetting, this yields
			// \Windows\TalvaVelSettings\ReaderConfig\language\LanguageSetting.xml.
			string realFilePath = this.GetFilePath() + @"\" + this.GetFileName() + ".xml";
			return realFilePath;
		}


		/// <summary>取得設局檔案路徑 = 根路徑 + 現在產品檔名(相對路徑)</summary>
		public string GetFilePath()
		{
			if (string.IsNullOrEmpty(m_FilePath))
			{ m_FilePath = @"\Windows\TalvaVelSettings\ReaderConfig"+@"\"+"language"; }
			return m_FilePath;
		}


		public void SetFilePath(string filePath)
		{
			m_FilePath = filePath;
		}


		/// <summary>取得設定檔名稱</summary>
		public string GetFileName()
		{
			if (string.IsNullOrEmpty(m_FileName))
			{ m_FileName = this.GetType().Name; }
			return m_FileName;
		}


		public void SetFileName(string fileName)
		{
			m_FileName = fileName;
		}


		//--Event------------
		public void FireToSettingUpdate()
		{
			if (SettingUpdated != null)
				SettingUpdated(_Instance, null);
		}
		#endregion
		
		//--Property變數存放-------------------
		private static Object _Instance=null;
	}
}
