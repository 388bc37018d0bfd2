/*
 * Transfer holds a file name and three path strings, and TransferList is a List of them with no
 * added behavior.
 */
using System.Collections.Generic;

namespace MobileDeployment
{
	/// <summary>
	/// 重载转移中"传输"类
	/// </summary>
	public class Transfer
	{
		public string	Filename	{get; set;}
		public string	SourcePath  {get; set;}
		public string	DestinationPath {get; set;}
		public string	LocalPath  {get; set;}
	}

	/// <summary>
	/// 重载转移中文件类
	/// </summary>
	public class TransferList: List<Transfer>
	{

	}
}
