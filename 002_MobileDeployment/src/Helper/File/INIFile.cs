namespace MobileDeployment.Helper.File
{
    /// <summary>
    /// An .ini-format file, such as the .mlf list an OS image carries. The OS check only needs to
    /// know that one was found, so the object holds its path.
    /// </summary>
    public class INIFile
    {
        public string Path { get; private set; }

        public INIFile(string path)
        {
            Path = path;
        }
    }
}
