/*
 * Runs the AutoLoader form, handing it the command-line arguments, only when at least one argument
 * is given; with none, Main returns and the process exits without a window.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Security.Cryptography;

using SystemAPI;
using PowrprofAPI;
using Device.IO;

using AutoLoader.Properties;
using MobileDeployment;
using Microsoft.Win32;

namespace AutoLoader
{
    static class Program
    {
        [MTAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                Application.Run(new AutoLoader(args));
            }
        }
    }
}
