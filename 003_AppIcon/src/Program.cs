/*
 * Reads a list of applications and settings items from an XML file in a fixed settings folder. It
 * gathers one PNG icon per item into an emptied icon subfolder and writes an icon.xml describing
 * each icon. Main runs the steps in a fixed order: read the XML, prepare the folder, create the
 * icon container, save icons for settings items and then for applications, and finally serialize.
 * ReadApplicationXml fills the shared progContainer and InitializeIconFolder sets
 * iconFolderFullPath, and SaveIcons depends on both. AddIconToContainer appends to the shared
 * iconContainer, so that container must exist before SaveIcons runs.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Drawing.Imaging;


namespace AppIcon
{
  class Program
  {
    /// <summary>
    /// Type value stored in each IconInfo record, telling which of the two lists the icon came
    /// from.
    /// </summary>
    private const int IconTypeControlPanel = 0;
    private const int IconTypeProgram = 1;

    // Define directory name
    private const string settingsFolder = @"\Windows\TalvaVelSettings\AppLock";
    private const string xmlFile = "AppLock_Applications.xml";
    private const string iconFolder = "icon";

    /// <summary>
    /// Stays null until InitializeIconFolder sets it, so every Path.Combine in SaveIcons depends on
    /// that call coming first.
    /// </summary>
    private static string iconFolderFullPath;

    // XML container for getting applications information
    private static ProgramContainer2 progContainer;
    // XML container for writing icons information
    private static IconContainer iconContainer;

    static void Main(string[] args)
    {
      // Nothing happens unless exactly one argument is given and it equals this fixed string.
      if (args.Length == 1 && args[0].Equals("23058518"))
      {
        // Continues only when the XML parses and holds at least one application or setting.
        if (ReadApplicationXml(Path.Combine(settingsFolder, xmlFile)))
        {
          InitializeIconFolder();

          iconContainer = new IconContainer();

          // Extract icon from control panel item
          SaveIcons(progContainer.Settings, IconTypeControlPanel);

          // Extract icon from program
          SaveIcons(progContainer.Applications, IconTypeProgram);

          // Write icon information to XML
          WriteIconXml();
        }
      }
    }

    /// <summary>
    /// Created on the first FromImagelist item and reused for every later one.
    /// </summary>
    private static ImageListContainerForm imageListContainer = null;

    private static bool ReadApplicationXml(string path)
    {
      // Read system file
      try
      {
        XmlSerializer xmlsr = new XmlSerializer(typeof(ProgramContainer2));
        // If Deserialize throws, the catch returns false without closing this stream.
        FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        progContainer = (ProgramContainer2)xmlsr.Deserialize(fs);
        fs.Close();

        if (progContainer.Applications.Count > 0 || progContainer.Settings.Count > 0)
          return true;
        else
          return false;
      }
      catch
      {
        // Any failure, such as a missing file or malformed XML, returns false, so Main does
        // nothing.
        return false;
      }
    }

    private static void InitializeIconFolder()
    {
      iconFolderFullPath = Path.GetFullPath(Path.Combine(settingsFolder, iconFolder));

      if (!Directory.Exists(iconFolderFullPath))
        Directory.CreateDirectory(iconFolderFullPath);
      else
      {
        // Folder exist, clear all files
        DirectoryInfo dir = new DirectoryInfo(iconFolderFullPath);
        foreach (FileInfo f in dir.GetFiles())
        {
          // Resetting attributes first lets read-only files be deleted; only files are removed,
          // and subfolders stay.
          f.Attributes = FileAttributes.Normal;
          f.Delete();
        }
      }
    }

    private static void SaveIcons(List<ProgramInfo> container, int type)
    {
      foreach (ProgramInfo item in container)
      {
        // There are three image sources: copy an existing file (ByREG), extract an icon from the
        // program file (ByFile), or take an entry from the built-in image list; items of any other
        // type add no icon.
        if (item.ImgType == ApplicationActionItem._IMAGE_TYPE.ByREG)
        {
          if (!String.IsNullOrEmpty(item.ImgPath))
          {
            string iconFilename;
            // These two fixed paths share the file name icon.png, so each gets its own name to
            // avoid a collision in the icon folder.
            if (item.ImgPath.Equals(@"\Program Files\Widgets\User\1\icon.png"))
              iconFilename = "MSN_Money.png";
            else if (item.ImgPath.Equals(@"\Program Files\Widgets\User\2\icon.png"))
              iconFilename = "MSN_Weather.png";
            else
              iconFilename = Path.GetFileName(item.ImgPath);

            string destFile = Path.Combine(iconFolderFullPath, iconFilename);

            // Copy file to icon folder
            if ((File.Exists(item.ImgPath) && !File.Exists(destFile)))
            {
              File.Copy(item.ImgPath, destFile, true);
              FileInfo fi = new FileInfo(destFile);
              // Normal attributes keep the copy deletable when the next run clears the folder.
              fi.Attributes = FileAttributes.Normal;
            }

            AddIconToContainer(iconFilename, type, item.Path, item.Args);

          }
        }
        else if (item.ImgType == ApplicationActionItem._IMAGE_TYPE.ByFile)
        {
          // Extract icon by file value 
          IconExtractor ie = new IconExtractor();
          // Build icon path
          string iconPath = Path.Combine(iconFolderFullPath, Path.GetFileNameWithoutExtension(item.Title) + ".png");
          // Extract icon
          bool iconSaved = ie.Extract(item.Path, iconPath, ImageFormat.Png);
          // The icon name comes from Title, e.g. "Notes.exe" gives "Notes.png", so two items with
          // the same title write to the same file; only successful extractions are recorded.
          if (iconSaved)
          {
            // Add icon to container
            AddIconToContainer(Path.GetFileName(iconPath), type, item.Path, item.Args);
          }
        }
        else if (item.ImgType == ApplicationActionItem._IMAGE_TYPE.FromImagelist)
        {
          if (imageListContainer == null)
            imageListContainer = new ImageListContainerForm();

          // Items whose index is past the end of the image list are skipped silently.
          if (item.ImgIndex < imageListContainer.iconList.Images.Count)
          {
            System.Drawing.Image img = imageListContainer.iconList.Images[item.ImgIndex];

            // Build icon path
            string iconPath = Path.Combine(iconFolderFullPath, Path.GetFileNameWithoutExtension(item.Title) + ".png");

            // Save image to icon file
            img.Save(iconPath, ImageFormat.Png);

            // Add icon to container
            AddIconToContainer(Path.GetFileName(iconPath), type, item.Path, item.Args);
          }
        }
      }
    }

    private static void AddIconToContainer(string iconFilename, int type, string programPath, string programArgs)
    {
      IconInfo ii = new IconInfo();
      ii.Type = type;
      ii.IconFilename = iconFilename;
      ii.ProgramPath = programPath;
      ii.ProgramArgs = programArgs;
      iconContainer.icons.Add(ii);
    }

    private static void WriteIconXml()
    {
      // With no icons recorded, no icon.xml is written, and any earlier one was already deleted by
      // the folder clear.
      if (iconContainer.icons.Count > 0)
      {
        XmlSerializer xmlsrl = new XmlSerializer(typeof(IconContainer));
        StreamWriter sw = new StreamWriter(Path.Combine(iconFolderFullPath, @"icon.xml"));
        xmlsrl.Serialize(sw, iconContainer);
        sw.Flush();
        sw.Close();
      }
    }
  }

  public enum EPlatformID
  {
      UnKnow = 0,
      CE = 1,
      WM 
  }

  public enum EPlatformExID
  {
      UnKnow = 0,
      CE_5_0 = 1,
      CE_6_0,
      CE_7_0,
      WM_6_1,
      WM_6_5
  }
}
