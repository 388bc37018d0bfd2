namespace AppIcon
{
    /// <summary>
    /// The front end's part of the launcher entry that 003 (AppIcon) defines: where the entry's icon
    /// lies on the PC (in the project's folder), so the AppLock pages can show it.
    /// </summary>
    public partial class ProgramInfo
    {
        public string CYVATRAImgPath { get; set; }
    }
}
