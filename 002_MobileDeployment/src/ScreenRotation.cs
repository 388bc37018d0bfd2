/*
 * Holds four independent flags (portrait, landscape, signature and suspend) as a plain settable
 * object. The empty constructor leaves them all false.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace MobileDeployment
{
	public class ScreenRotation
	{
		#region Public Member
        public Boolean Portrait { get; set; }
        public Boolean Landscape { get; set; }
        public Boolean Signature { get; set; }
        public Boolean Suspend { get; set; }
		#endregion

		#region Construct

		public ScreenRotation()
		{

		}
		#endregion
	}
}
