using System;
using System.Windows.Forms;

namespace SignatureOnNet
{
    static class Program
    {
        /// <summary>The signature pad: one main form.</summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
