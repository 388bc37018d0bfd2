using System;
using System.Windows.Forms;

namespace SensorCalibrationNet
{
    /// <summary>
    /// Entry point. It exits at once unless IsTalvavelDevice returns true.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {   
            if (!ShareDLL.Common.IsTalvavelDevice()) { return; }
            Application.Run(new Form1());
        }
    }
}
