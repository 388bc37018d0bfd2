using System.Reflection;
using System.Windows;

namespace MobileDeployment
{
    /// <summary>
    /// Help / About: the program's name, its version and copyright line (from the assembly).
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            this.InitializeComponent();

            Assembly assembly = Assembly.GetExecutingAssembly();
            txt_version.Text = "Version " + assembly.GetName().Version.ToString();
            object[] copyright = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            if (copyright.Length > 0)
                txt_copyright.Text = ((AssemblyCopyrightAttribute)copyright[0]).Copyright;
        }
    }
}
