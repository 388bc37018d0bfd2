// A project as the front end makes it: Global with its two roots (MainWindow's constructor) and a
// new project from NewWindow's choices (CreateProject), saved as btn_save's worker does.
using System;
using System.IO;
using MobileDeployment;
using MobileDeployment.Helper.File;

static class Project
{
    public static Global G { get { return Global.getInstance(); } }

    /// A fresh stored-projects folder and work folder, and a new CP60 (CE, 2D reader, alphanumeric) project.
    public static string New(string name)
    {
        string root = Path.Combine(Path.GetTempPath(), "md002-" + Guid.NewGuid().ToString("N"));
        MobileDeployment.Properties.Settings.Default.StoredPath = Path.Combine(root, "Projects");
        G.SetRootFolder((int)eFileLocationID.EndDevice, Path.Combine(root, "CYVATRA"));
        G.SetRootFolder((int)eFileLocationID.Temporary, MobileDeployment.Properties.Settings.Default.StoredPath);
        G.SetTransition(new Transition { ProjectName = name, DeviceName = "CP60", ReaderID = Global.MotoSE4500, KeypadType = 1, DeviceOSType = 2 });
        G.Release();
        G.InitialModule();
        return G.GetFolderLocation((int)FileSystem.Project, false);
    }

    /// btn_save: every settings file into the project folder.
    public static CopyInfo Save()
    {
        var info = new CopyInfo { SourcePath = G.GetFolderLocation((int)eFileLocationID.Temporary, false), LogFile = G.LogFile };
        for (int index = 0; index < 22; index++) G.WriteXmlFile(index, info);
        return info;
    }
}
