/*
 * Holds one file name, three path strings and an integer status for a single transfer as plain
 * auto-properties with no checks, so each path starts as null.
 */
using System.IO.Compression;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Win32;
using Ionic.Zip;
using System.Windows.Threading;

namespace MobileDeployment
{
    public class Transfer
    {

        public string Filename
        {
            get;
            set;
        }

        public string SourcePath
        {
            get;
            set;
        }

        public string DestinationPath
        {
            get;
            set;
        }

        public string LocalPath
        {
            get;
            set;
        }

        /// <summary>
        /// Any int is accepted and the default is zero.
        /// </summary>
        public int Status
        {
            get;
            set;
        }
    }
}
