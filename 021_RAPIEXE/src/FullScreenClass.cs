using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// Full-screen mode of the device forms (021 CYVATRADeployment, 027 UpdateAgent): hides the
/// taskbar window "HHTaskBar" and widens the work area to the whole screen; leaving it restores
/// the work area saved on entry and shows the taskbar again. In the global namespace so both
/// programs reach it without a using.
/// </summary>
public class FullScreenClass
{
    const int SW_HIDE = 0;
    const int SW_SHOWNORMAL = 1;
    const int SPI_SETWORKAREA = 47;
    const int SPI_GETWORKAREA = 48;
    const int SPIF_UPDATEINIFILE = 1;

    [DllImport("coredll.dll")]
    static extern IntPtr FindWindow(string className, string windowName);

    [DllImport("coredll.dll")]
    static extern bool ShowWindow(IntPtr hWnd, int cmdShow);

    [DllImport("coredll.dll")]
    static extern bool SystemParametersInfo(int action, int param, ref Rectangle rect, int winIni);

    static Rectangle savedRect;

    /// <summary>Enters (true) or leaves full screen; origRect keeps the work area to restore.</summary>
    public static void SetFullScreen(bool fullScreen, ref Rectangle origRect)
    {
        IntPtr taskBar = FindWindow("HHTaskBar", null);
        if (fullScreen)
        {
            ShowWindow(taskBar, SW_HIDE);
            Rectangle full = Screen.PrimaryScreen.Bounds;
            SystemParametersInfo(SPI_GETWORKAREA, 0, ref origRect, SPIF_UPDATEINIFILE);
            SystemParametersInfo(SPI_SETWORKAREA, 0, ref full, SPIF_UPDATEINIFILE);
        }
        else
        {
            if (!origRect.IsEmpty)
                SystemParametersInfo(SPI_SETWORKAREA, 0, ref origRect, SPIF_UPDATEINIFILE);
            ShowWindow(taskBar, SW_SHOWNORMAL);
        }
    }

    /// <summary>The same, keeping the work area to restore itself.</summary>
    public static void SetFullScreen(bool fullScreen)
    {
        SetFullScreen(fullScreen, ref savedRect);
    }
}
