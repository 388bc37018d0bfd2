/*
 * Typed list of Transfer entries that adds nothing to List<Transfer>, so order, duplicates and
 * null entries behave as in the base list.
 */
using System.Collections.Generic;
using System.IO.Compression;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Win32;
using Ionic.Zip;
using System.Windows.Threading;

namespace MobileDeployment
{
    public class TransferList : List<Transfer>
    {
        public TransferList()
        {
        }
    }
}
