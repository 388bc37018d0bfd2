/*
 * Exposes the standard Win32 root handle values for HKEY_LOCAL_MACHINE and HKEY_CURRENT_USER as
 * UIntPtr.
 */
using System; 
using System.Windows.Forms; 

using OpenNETCF.Desktop.Communication; 

namespace MobileDeployment
{
    public static class RegHive
    {
        public static UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002);    
        public static UIntPtr HKEY_CURRENT_USER = new UIntPtr(0x80000001);
    }
}
