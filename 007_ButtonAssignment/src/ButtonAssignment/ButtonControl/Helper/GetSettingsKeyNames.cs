namespace RAPI_EXE
{
    /// <summary>
    /// The key-name logic that 021 (RAPI_EXE) already holds, joined into ButtonAssignment: this
    /// piece of 021's GetSettings (GetSettings.ButtonDefault.cs and GetSettings.CustomName.cs are
    /// linked into this assembly) lets CP60MapHelper reach GetCustomName, the device's key table
    /// read back as a ButtonKey name.
    /// </summary>
    partial class GetSettings
    {
        internal static string KeyName(int keyFlag, int keyCode)
        {
            return GetCustomName(0, keyFlag, keyCode, 0, 0, 0);
        }
    }
}
