// Stand-in for OpenNETCF.Desktop.Communication.CERegistry / CERegistryKey: the connected device's
// registry over RAPI. The stand-in device's registry is Mono's file registry at MONO_REGISTRY_PATH
// (stubs/registry seed, the same one the device programs use), reached through Microsoft.Win32.
using System;
using Microsoft.Win32;

namespace OpenNETCF.Desktop.Communication
{
    public static class CERegistry
    {
        public static CERegistryKey LocalMachine { get { return new CERegistryKey(Registry.LocalMachine); } }
        public static CERegistryKey CurrentUser { get { return new CERegistryKey(Registry.CurrentUser); } }
    }

    public class CERegistryKey : IDisposable
    {
        private readonly RegistryKey key;

        internal CERegistryKey(RegistryKey key) { this.key = key; }

        public CERegistryKey OpenSubKey(string name) { return OpenSubKey(name, true); }

        public CERegistryKey OpenSubKey(string name, bool writable)
        {
            RegistryKey sub = key.OpenSubKey(name.TrimStart('\\'), writable);
            return sub == null ? null : new CERegistryKey(sub);
        }

        public CERegistryKey CreateSubKey(string name) { return new CERegistryKey(key.CreateSubKey(name.TrimStart('\\'))); }

        public object GetValue(string name) { return key.GetValue(name); }

        public object GetValue(string name, object defaultValue) { return key.GetValue(name, defaultValue); }

        public void SetValue(string name, object value) { key.SetValue(name, value); }

        public void Close() { key.Close(); }

        public void Dispose() { Close(); }
    }
}
