/*
 * Per-class logger whose Debug, Error, Warn and Info methods build a line such as
 * "ClassName->Level:msg" and pass it to ShowMsg. The two-argument overloads append " Exception:"
 * and the exception's Message.
 */
using System;

namespace ShareLib.CoAP.Log
{
	public class Logger
	{
		private string m_ClassName = "";

		/// <summary>
		/// Hard-wired to false, so callers that guard debug output on this flag never produce it.
		/// </summary>
		public bool IsDebugEnabled { get{ return false; } }

		public Logger(string className)
		{
			m_ClassName = className;
		}

		public void Debug(object msg)
		{
			// msg.ToString() is called directly, so a null msg throws NullReferenceException
			// before anything is formatted; likewise a null e in the overloads that read
			// e.Message.
			ShowMsg(string.Format("{0}->Debug:{1}", m_ClassName, msg.ToString()));
		}

		public void Debug(object msg, Exception e)
		{
			ShowMsg(string.Format("{0}->Debug:{1} Exception:{2}", m_ClassName, msg.ToString(), e.Message));
		}

		public void Error(object msg)
		{
			ShowMsg(string.Format("{0}->Error:{1}", m_ClassName, msg.ToString()));
		}

		public void Error(object msg, Exception e)
		{
			ShowMsg(string.Format("{0}->Error:{1} Exception:{2}", m_ClassName, msg.ToString(), e.Message));
		}

		public void Warn(object msg)
		{
			ShowMsg(string.Format("{0}->Warn:{1}", m_ClassName, msg.ToString()));
		}

		public void Warn(object msg, Exception e)
		{
			ShowMsg(string.Format("{0}->Warn:{1} Exception:{2}", m_ClassName, msg.ToString(), e.Message));
		}

		public void Info(object msg)
		{
			ShowMsg(string.Format("{0}->Info:{1}", m_ClassName, msg.ToString()));
		}

		public void Info(object msg, Exception e)
		{
			ShowMsg(string.Format("{0}->Info:{1} Exception:{2}", m_ClassName, msg.ToString(), e.Message));
		}

		private void ShowMsg(string msg)
		{
		}
	}
}
