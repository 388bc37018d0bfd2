using System;
using System.Windows.Forms;

namespace StageToolClient
{
    /// <summary>
    /// Entry point for the staging client. It starts Form1 on the application message loop.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // Blocks until the main form closes, and the process ends after that.
            Application.Run(new Form1());
        }
    }
}
