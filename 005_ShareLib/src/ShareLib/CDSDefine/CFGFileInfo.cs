using System;

namespace ShareLib.CDSDefine
{
    /// <summary>
    /// Plain settable record with no validation. Strings default to null, the numbers to 0, and
    /// IsLastStation to false.
    /// </summary>
    public class CFGFileInfo
    {
        /// <summary>
        /// 文件下发编号
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 文件下发类型
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 远程路径
        /// </summary>
        public string RemotePath { get; set; }

        /// <summary>
        /// 店铺
        /// </summary>
        public string AssigNum { get; set; }

        /// <summary>
        /// 工号
        /// </summary>
        public string JobNum { get; set; }

        /// <summary>
        /// 末站
        /// </summary>
        public bool IsLastStation { get; set; }
    }
}
