// Stand-in for Microsoft.WindowsCE.Forms.InputPanel (.NET Compact Framework): the device's soft
// input panel (on-screen keyboard). Enabled shows or hides it; the panel's state is kept in the
// stand-in device's state (InputPanel=0|1).
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        [DllImport("coredll")]
        static extern void DeviceSettingSet(string key, string value);

        bool enabled;

        public InputPanel() { }

        public InputPanel(IContainer container) : this()
        {
            container.Add(this);
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; DeviceSettingSet("InputPanel", value ? "1" : "0"); }
        }
    }
}
