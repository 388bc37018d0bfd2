/*
 * Applies one group of device settings chosen by the command-line arguments and shows the outcome
 * on a full-screen status form, which ends either in a reboot or cold boot countdown or in a
 * result screen that dismisses itself. Load lays the form out and starts a worker thread on
 * Command. Command runs the SetSettings group, reads the Description XML flags, may start
 * AutoLoader.exe, and hands each screen change to the UI thread through Invoke. The phases share
 * their state through fields: the static arguments, one Forms.Timer whose Tick handlers each
 * screen method adds, the countdown counter total, and the Rectangle passed to FullScreenClass.
 * Closing is always cancelled, so the form goes away only through Dispose (Enter, the cancel
 * button, the self-dismiss timer or an unknown command) or through the reboot commands run when a
 * countdown reaches zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace RAPI_EXE
{
    public partial class CYVATRADeployment : Form
    {
        /// <summary>
        /// A parameterless delegate of the form's own. Each UI step in Command is bound to it so
        /// Control.Invoke can run that step on the UI thread. Inside this class it hides any other
        /// type named Action.
        /// </summary>
        private delegate void Action();
        /// <summary>
        /// One timer shared by every screen method. Each method adds a Tick handler with += and
        /// none are removed here, so the handlers build up and all of them fire on each tick, at
        /// whichever interval was assigned last. Example: DeploymentComplete first calls
        /// FormReflush (Activate handler, 500 ms), then sets 150 ms and adds timer_Cancel_Tick, so
        /// both handlers run every 150 ms. Because this is a Forms.Timer, its ticks run on the UI
        /// thread.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Every SetFullScreen call, whether it enters or leaves full screen, gets this same
        /// Rectangle by reference.
        /// </summary>
        private Rectangle rect = new Rectangle();
        /// <summary>
        /// Static, so the constructor sets it and Command reads it on the worker thread. Element 0
        /// selects the operation and element 1 the settings group.
        /// </summary>
        private static string[] myArgs;
        /// <summary>
        /// When this is zero, Command does nothing at all and the form keeps the layout from Load.
        /// </summary>
        private static int myArgsLen;
        /// <summary>
        /// Seconds left in a reboot countdown. The countdown methods set it to 15, and each tick
        /// handler shows it and then decrements it. So the ticks display 15 down to 0, and the
        /// reboot happens on the 16th tick.
        /// </summary>
        private int total;
        /// <summary>
        /// Set to 1 by DeploymentComplete when the error list was empty and to 0 when it was not.
        /// </summary>
        private int endType;

        /// <summary>
        /// Only builds the designer controls and stores the arguments. The worker thread is not
        /// started until Load.
        /// </summary>
        public CYVATRADeployment(string[] args)
        {
            InitializeComponent();
            myArgs = args;
            myArgsLen = args.Length;
        }

        /// <summary>
        /// Lays out the form for the screen and then starts the deployment thread. This runs on the
        /// UI thread before any deployment step, so the full-screen state is already in place when
        /// Command first calls Invoke.
        /// </summary>
        private void CYVATRADeployment_Load(object sender, EventArgs e)
        {
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            // Only the major version is read. A value above 5 turns on the full-screen layout
            // here, and the same test guards every later SetFullScreen call.
            OperatingSystem os = new OperatingSystem(Environment.OSVersion.Platform, Environment.OSVersion.Version);
            PlatformID id = os.Platform;
            Version v = os.Version;
            mainMenu1.Dispose();
            if (v.Major > 5)
            {
                // Each listed screen width resizes the form to the working area and enters full
                // screen, but only 480 and 640 also go through FormTool.resize. Any other width
                // skips both steps and keeps the designer size of 240x268 until the maximize
                // below.
                Rectangle r = Screen.PrimaryScreen.Bounds;
                if (r.Width == 480)
                {
                    this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                    FormTool.resize(this);
                    FullScreenClass.SetFullScreen(true, ref rect);
                }
                else if (r.Width == 640)
                {
                    this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                    FormTool.resize(this);
                    FullScreenClass.SetFullScreen(true, ref rect);
                }
                else if (r.Width == 320)
                {
                    this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                    FullScreenClass.SetFullScreen(true, ref rect);
                }
                else if (r.Width == 240)
                {
                    this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                    FullScreenClass.SetFullScreen(true, ref rect);
                }
                // Runs for every width once the version check passes, including widths not listed
                // above.
                ControlBox = false;
                WindowState = FormWindowState.Maximized;
            }
            // Command runs on its own thread so the settings work doesn't block the UI thread.
            // Every UI change it makes goes back through Invoke.
            ThreadStart threadStart = new ThreadStart(Command);
            Thread thread = new Thread(threadStart);
            thread.Start();
        }

        /// <summary>
        /// Runs on the worker thread and turns the arguments into a settings run plus one outcome
        /// screen. Control.Invoke waits until the UI method returns, so each screen method has
        /// finished before the worker goes on. A return inside a group skips the rest of that
        /// branch.
        /// </summary>
        public void Command()
        {
            // Only the wrong-command paths at the end of this method use this log.
            Log log = new Log();
            // Each screen method is bound once to the local delegate type, so every Invoke below
            // marshals an already built delegate.
            Action del = this.DeployStart;
            Action del2 = this.DeploymentComplete;
            Action del3 = this.DeploymentCountDown;
            Action del4 = this.DeploymentCountDownForHP;
            Action del5 = this.DeploymentCleanboot;
            Action reFlush = this.FormReflush;
            
            if (myArgsLen > 0)
            {
                if (myArgs[0] == "SetSettings")
                {
                    // The form is disabled and shows the wait cursor before the settings call,
                    // which may take a while, starts on this thread.
                    Invoke(del);
                    // If the XML file is missing, the UpdateOS, UpdatePartition and Reboot flags
                    // keep the values of a newly constructed Description.
                    Description description = new Description();
                    if (UserDataInfo.DescriptionXML.Exists)
                    {
                        description = (Description)XmlTool.Read<Description>(UserDataInfo.DescriptionXML.FullName);
                    }
                    // Each group branch has the same outcome order. Errors from the settings call
                    // go straight to the result screen. UpdateOS is checked before
                    // UpdatePartition, and Reboot is only read when UpdateOS is false. With
                    // UpdateOS set, the updater runs in "Normal CYVATRA" mode and the device ends in a
                    // cold boot countdown, whatever Reboot says.
                    if (myArgs[1] == "All")
                    {
                        // The error list is read right after this call. Any entry at all skips
                        // every update step, shows the failure screen and also skips the result
                        // file below.
                        SetSettings.All();
                        List<string> strList = SetSettings.GetErrorList();
                        if (strList.Count > 0)
                        {
                            Invoke(del2);
                            return;
                        }
                        else
                        {
                            if (description.UpdateOS)
                            {
                                // The cold boot countdown is requested only after ExecuteFile
                                // returns, so until then the form stays in its DeployStart busy
                                // state.
                                Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Normal CYVATRA", true);
                                Invoke(del5);
                            }
                            else if (description.UpdatePartition)
                            {
                                // Starts the Activate ticks before AutoLoader.exe runs. While the
                                // worker waits in ExecuteFile the UI thread is free, so this form
                                // is brought to the front on every tick.
                                Invoke(reFlush);
                                if (description.Reboot)
                                {
                                    Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                    // Starts the plain reboot countdown. Unlike del3, it does not
                                    // read the error list again.
                                    Invoke(del4);
                                }
                                else
                                {
                                    Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                    Invoke(del2);
                                }
                            }
                            else
                            {
                                // Only the All branch invokes reFlush here. del3 and del2 call
                                // FormReflush themselves as well, so on this path the Activate
                                // handler is attached twice.
                                Invoke(reFlush);
                                if (description.Reboot)
                                {
                                    Invoke(del3);
                                }
                                else
                                {
                                    Invoke(del2);
                                }
                            }
                            // Only the All group writes this file, and only when UpdateResultTXT
                            // exists. Whether the old result file is deleted or an empty one is
                            // created, the writer below opens it without append, so the file ends
                            // up holding the single line Package=1 (1.ToString("d") is "1").
                            if (UserDataInfo.UpdateResultTXT.Exists)
                            {
                                if (UserDataInfo.CDSInstallStationResultTXT.Exists)
                                {
                                    UserDataInfo.CDSInstallStationResultTXT.Delete();
                                }
                                else
                                {
                                    UserDataInfo.CDSInstallStationResultTXT.Create().Close();
                                }
                                StreamWriter sw = new StreamWriter(UserDataInfo.CDSInstallStationResultTXT.FullName, false);
                                sw.WriteLine("Package=" + 1.ToString("d"));
                                sw.Close();
                            }
                        }
                    }
                    else if (myArgs[1] == "Description")
                    {
                        // The outcome handling matches All, except that no reFlush comes before
                        // the final countdown or result screen, and no result file is written.
                        SetSettings.Description();
                        List<string> strList = SetSettings.GetErrorList();
                        if (strList.Count > 0)
                        {
                            Invoke(del2);
                            return;
                        }
                        else
                        {
                            if (description.UpdateOS)
                            {
                                // As in every group, this runs only when the settings call
                                // reported no errors.
                                Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Normal CYVATRA", true);
                                Invoke(del5);
                            }
                            else
                            {
                                if (description.UpdatePartition)
                                {
                                    // reFlush runs only on the partition path here. On the plain
                                    // reboot and no-reboot paths below, DeploymentCountDown and
                                    // DeploymentComplete start the Activate ticks themselves.
                                    Invoke(reFlush);
                                    if (description.Reboot)
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del4);
                                    }
                                    else
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del2);
                                    }
                                }
                                else
                                {
                                    if (description.Reboot)
                                    {
                                        Invoke(del3);
                                    }
                                    else
                                    {
                                        Invoke(del2);
                                    }
                                }
                            }
                        }
                    }
                    else if (myArgs[1] == "AutoInstallation")
                    {
                        SetSettings.AutoInstallation();
                        List<string> strList = SetSettings.GetErrorList();
                        if (strList.Count > 0)
                        {
                            Invoke(del2);
                            return;
                        }
                        else
                        {
                            if (description.UpdateOS)
                            {
                                Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Normal CYVATRA", true);
                                Invoke(del5);
                            }
                            else
                            {
                                if (description.UpdatePartition)
                                {
                                    Invoke(reFlush);
                                    if (description.Reboot)
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del4);
                                    }
                                    else
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del2);
                                    }
                                }
                                else
                                {
                                    if (description.Reboot)
                                    {
                                        Invoke(del3);
                                    }
                                    else
                                    {
                                        Invoke(del2);
                                    }
                                }
                            }
                        }
                    }
                    else if (myArgs[1] == "AutoRun")
                    {
                        SetSettings.AutoRun();
                        List<string> strList = SetSettings.GetErrorList();
                        if (strList.Count > 0)
                        {
                            Invoke(del2);
                            return;
                        }
                        else
                        {
                            if (description.UpdateOS)
                            {
                                Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Normal CYVATRA", true);
                                Invoke(del5);
                            }
                            else
                            {
                                if (description.UpdatePartition)
                                {
                                    Invoke(reFlush);
                                    if (description.Reboot)
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del4);
                                    }
                                    else
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del2);
                                    }
                                }
                                else
                                {
                                    if (description.Reboot)
                                    {
                                        Invoke(del3);
                                    }
                                    else
                                    {
                                        Invoke(del2);
                                    }
                                }
                            }
                        }
                    }
                    else if (myArgs[1] == "BarcodeReader")
                    {
                        SetSettings.BarcodeReader();
                        List<string> strList = SetSettings.GetErrorList();
                        if (strList.Count > 0)
                        {
                            Invoke(del2);
                            return;
                        }
                        else
                        {
                            if (description.UpdateOS)
                            {
                                Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Normal CYVATRA", true);
                                Invoke(del5);
                            }
                            else
                            {
                                if (description.UpdatePartition)
                                {
                                    Invoke(reFlush);
                                    if (description.Reboot)
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del4);
                                    }
                                    else
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del2);
                                    }
                                }
                                else
                                {
                                    if (description.Reboot)
                                    {
                                        Invoke(del3);
                                    }
                                    else
                                    {
                                        Invoke(del2);
                                    }
                                }
                            }
                        }
                    }
                    else if (myArgs[1] == "ButtonAssignment")
                    {
                        // The argument ButtonAssignment calls ButtonAssignmentFunction. It is the
                        // only group whose method name differs from its argument text.
                        SetSettings.ButtonAssignmentFunction();
                        List<string> strList = SetSettings.GetErrorList();
                        if (strList.Count > 0)
                        {
                            Invoke(del2);
                            return;
                        }
                        else
                        {
                            if (description.UpdateOS)
                            {
                                Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Normal CYVATRA", true);
                                Invoke(del5);
                            }
                            else
                            {
                                if (description.UpdatePartition)
                                {
                                    Invoke(reFlush);
                                    if (description.Reboot)
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del4);
                                    }
                                    else
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del2);
                                    }
                                }
                                else
                                {
                                    if (description.Reboot)
                                    {
                                        Invoke(del3);
                                    }
                                    else
                                    {
                                        Invoke(del2);
                                    }
                                }
                            }
                        }
                    }
                    else if (myArgs[1] == "CellularData")
                    {
                        SetSettings.CellularData();
                        List<string> strList = SetSettings.GetErrorList();
                        if (strList.Count > 0)
                        {
                            Invoke(del2);
                            return;
                        }
                        else
                        {
                            if (description.UpdateOS)
                            {
                                Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Normal CYVATRA", true);
                                Invoke(del5);
                            }
                            else
                            {
                                if (description.UpdatePartition)
                                {
                                    Invoke(reFlush);
                                    if (description.Reboot)
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del4);
                                    }
                                    else
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del2);
                                    }
                                }
                                else
                                {
                                    if (description.Reboot)
                                    {
                                        Invoke(del3);
                                    }
                                    else
                                    {
                                        Invoke(del2);
                                    }
                                }
                            }
                        }
                    }
                    else if (myArgs[1] == "ComPortMapping")
                    {
                        SetSettings.ComPortMapping();
                        List<string> strList = SetSettings.GetErrorList();
                        if (strList.Count > 0)
                        {
                            Invoke(del2);
                            return;
                        }
                        else
                        {
                            if (description.UpdateOS)
                            {
                                Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Normal CYVATRA", true);
                                Invoke(del5);
                            }
                            else
                            {
                                if (description.UpdatePartition)
                                {
                                    Invoke(reFlush);
                                    if (description.Reboot)
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del4);
                                    }
                                    else
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del2);
                                    }
                                }
                                else
                                {
                                    if (description.Reboot)
                                    {
                                        Invoke(del3);
                                    }
                                    else
                                    {
                                        Invoke(del2);
                                    }
                                }
                            }
                        }
                    }
                    else if (myArgs[1] == "FileTransfer")
                    {
                        SetSettings.FileTransfer();
                        List<string> strList = SetSettings.GetErrorList();
                        if (strList.Count > 0)
                        {
                            Invoke(del2);
                            return;
                        }
                        else
                        {
                            if (description.UpdateOS)
                            {
                                Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Normal CYVATRA", true);
                                Invoke(del5);
                            }
                            else
                            {
                                if (description.UpdatePartition)
                                {
                                    Invoke(reFlush);
                                    if (description.Reboot)
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del4);
                                    }
                                    else
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del2);
                                    }
                                }
                                else
                                {
                                    if (description.Reboot)
                                    {
                                        Invoke(del3);
                                    }
                                    else
                                    {
                                        Invoke(del2);
                                    }
                                }
                            }
                        }
                    }
                    else if (myArgs[1] == "RFIDReader")
                    {
                        SetSettings.RFIDReader();
                        List<string> strList = SetSettings.GetErrorList();
                        if (strList.Count > 0)
                        {
                            Invoke(del2);
                            return;
                        }
                        else
                        {
                            if (description.UpdateOS)
                            {
                                Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Normal CYVATRA", true);
                                Invoke(del5);
                            }
                            else
                            {
                                if (description.UpdatePartition)
                                {
                                    Invoke(reFlush);
                                    if (description.Reboot)
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del4);
                                    }
                                    else
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del2);
                                    }
                                }
                                else
                                {
                                    if (description.Reboot)
                                    {
                                        Invoke(del3);
                                    }
                                    else
                                    {
                                        Invoke(del2);
                                    }
                                }
                            }
                        }
                    }
                    else if (myArgs[1] == "WiFi")
                    {
                        SetSettings.WiFi();
                        List<string> strList = SetSettings.GetErrorList();
                        if (strList.Count > 0)
                        {
                            Invoke(del2);
                            return;
                        }
                        else
                        {
                            if (description.UpdateOS)
                            {
                                Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Normal CYVATRA", true);
                                Invoke(del5);
                            }
                            else
                            {
                                if (description.UpdatePartition)
                                {
                                    Invoke(reFlush);
                                    if (description.Reboot)
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del4);
                                    }
                                    else
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del2);
                                    }
                                }
                                else
                                {
                                    if (description.Reboot)
                                    {
                                        Invoke(del3);
                                    }
                                    else
                                    {
                                        Invoke(del2);
                                    }
                                }
                            }
                        }
                    }
                    else if (myArgs[1] == "WirelessManager")
                    {
                        SetSettings.WirelessManager();
                        List<string> strList = SetSettings.GetErrorList();
                        if (strList.Count > 0)
                        {
                            Invoke(del2);
                            return;
                        }
                        else
                        {
                            if (description.UpdateOS)
                            {
                                Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Normal CYVATRA", true);
                                Invoke(del5);
                            }
                            else
                            {
                                if (description.UpdatePartition)
                                {
                                    Invoke(reFlush);
                                    if (description.Reboot)
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del4);
                                    }
                                    else
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del2);
                                    }
                                }
                                else
                                {
                                    if (description.Reboot)
                                    {
                                        Invoke(del3);
                                    }
                                    else
                                    {
                                        Invoke(del2);
                                    }
                                }
                            }
                        }
                    }
                    else if (myArgs[1] == "Network")
                    {
                        SetSettings.Network();
                        List<string> strList = SetSettings.GetErrorList();
                        if (strList.Count > 0)
                        {
                            Invoke(del2);
                            return;
                        }
                        else
                        {
                            if (description.UpdateOS)
                            {
                                Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Normal CYVATRA", true);
                                Invoke(del5);
                            }
                            else
                            {
                                if (description.UpdatePartition)
                                {
                                    Invoke(reFlush);
                                    if (description.Reboot)
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del4);
                                    }
                                    else
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del2);
                                    }
                                }
                                else
                                {
                                    if (description.Reboot)
                                    {
                                        Invoke(del3);
                                    }
                                    else
                                    {
                                        Invoke(del2);
                                    }
                                }
                            }
                        }
                    }
                    else if (myArgs[1] == "SystemSetting")
                    {
                        // SystemSetting is the last group recognised. Any other second argument
                        // falls through to the wrong-command branch below.
                        SetSettings.SystemSetting();
                        List<string> strList = SetSettings.GetErrorList();
                        if (strList.Count > 0)
                        {
                            Invoke(del2);
                            return;
                        }
                        else
                        {
                            if (description.UpdateOS)
                            {
                                Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Normal CYVATRA", true);
                                Invoke(del5);
                            }
                            else
                            {
                                if (description.UpdatePartition)
                                {
                                    Invoke(reFlush);
                                    if (description.Reboot)
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del4);
                                    }
                                    else
                                    {
                                        Member.ExecuteFile(@"\CAB\AutoLoader.exe", "Direct CYVATRA", true);
                                        Invoke(del2);
                                    }
                                }
                                else
                                {
                                    if (description.Reboot)
                                    {
                                        Invoke(del3);
                                    }
                                    else
                                    {
                                        Invoke(del2);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Logs the operation, the unrecognised group and a message, then disposes
                        // the form from the UI thread. The form stays disabled from DeployStart,
                        // and no outcome screen is shown.
                        log.WriteLog(myArgs[0].ToString(), myArgs[1].ToString(), myArgs[1].ToString() + " is a wrong command");
                        Invoke(new Action(this.Dispose));
                    }
                }
                else if (myArgs[0] == "GetAppInfo")
                {
                    // GetAppInfo returns at once. No screen method runs and nothing is logged.
                    return;
                }
                else
                {
                    // An unrecognised first argument is logged in both the operation and item
                    // positions, and then the form is disposed. DeployStart never ran on this
                    // path.
                    log.WriteLog(myArgs[0].ToString(), myArgs[0].ToString(), myArgs[0].ToString() + " is a wrong command");
                    Invoke(new Action(this.Dispose));
                }
            }
        }

        /// <summary>
        /// Blocks the thread that calls it and checks once a second. While a window with class and
        /// title AutoLoader exists, it shows and focuses this form. It returns as soon as
        /// FindWindow gives zero, so on the UI thread it would freeze the form for that whole time.
        /// </summary>
        public void FormReflush2()
        {
            while (true)
            {
                Thread.Sleep(1000);
                IntPtr ipcl = (IntPtr)Win32.FindWindow("AutoLoader", "AutoLoader");
                if (ipcl != (IntPtr)0)
                {
                    this.Show();
                    this.Focus();
                    continue;
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Sets the busy state: the form is disabled so keys and the button are ignored, the
        /// heading is reset, label2 is hidden and the wait cursor is shown. Each later screen
        /// method enables the form again.
        /// </summary>
        public void DeployStart()
        {
            this.Enabled = false;
            label1.Text = "The system is updating...";
            label1.ForeColor = Color.Black;
            label2.Visible = false;
            Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>
        /// Shows the final success or failure screen and starts a 15-second self-dismiss. It reads
        /// SetSettings.GetErrorList again instead of being handed a result, so the screen reflects
        /// whatever that call returns at this moment.
        /// </summary>
        public void DeploymentComplete()
        {
            endType = 0;
            this.Enabled = true;
            Cursor.Current = Cursors.Default;
            List<string> strList = SetSettings.GetErrorList();
            int num = strList.Count;
            // FormReflush sets a 500 ms interval, but the 150 ms assigned below replaces it, so
            // the Activate and countdown handlers both fire every 150 ms.
            FormReflush();
            // With steps of 150 per tick, a maximum of 15000 takes 100 ticks of 150 ms, about 15
            // s, before timer_Cancel_Tick disposes the form.
            countdown_pr.Minimum = 0;
            countdown_pr.Maximum = 15000;
            OperatingSystem os = new OperatingSystem(Environment.OSVersion.Platform, Environment.OSVersion.Version);
            // Enters full screen again on the same version test as Load, so the result screen
            // covers the display even after AutoLoader.exe has run.
            if (os.Version.Major > 5)
            {
                FullScreenClass.SetFullScreen(true, ref rect);
            }
            // An empty list means success. Only the failure branch shows the error labels and the
            // hint to connect the device.
            if (num == 0)
            {
                label1.Text = "Deployment Successful!";
                label2.Visible = true;
                label2.Text = "Press Enter to Continue...";
                countdown_pr.Visible = true;
                endType = 1;
                timer.Interval = 150;
                timer.Tick += new EventHandler(timer_Cancel_Tick);
                timer.Enabled = true;
            }
            else
            {
                endType = 0;
                label1.Text = "Deployment Failed!";
                label2.Visible = true;
                label2.Text = "Press Enter to Continue...";
                errorFound_lb.Visible = true;
                error_item_lb.Visible = true;
                error_item_lb.Text = string.Empty;
                warning_lb.Visible = true;
                countdown_pr.Visible = true;
                // Each error becomes one "- " line. For example, entries A and B give "- A\r\n-
                // B\r\n" in the label.
                for (int i = 0; i < num; i++)
                {
                    error_item_lb.Text += "- " + strList[i] + "\r\n";
                }
                timer.Interval = 150;
                timer.Tick += new EventHandler(timer_Cancel_Tick);
                timer.Enabled = true;
            }
        }

        /// <summary>
        /// Used when the description asks for a reboot. With an empty error list it starts the
        /// one-second reboot countdown in timer_Tick. With errors it shows the failure details but
        /// adds no countdown or cancel handler, so only the Activate ticks from FormReflush run and
        /// the screen stays until Enter.
        /// </summary>
        public void DeploymentCountDown()
        {
            this.Enabled = true;
            Cursor.Current = Cursors.Default;
            List<string> strList = SetSettings.GetErrorList();
            int num = strList.Count;
            // Clearing here means a stale list can't show up later, because the failure branch
            // below rebuilds the text from scratch.
            error_item_lb.Text = string.Empty;
            FormReflush();
            OperatingSystem os = new OperatingSystem(Environment.OSVersion.Platform, Environment.OSVersion.Version);
            if (os.Version.Major > 5)
            {
                FullScreenClass.SetFullScreen(true, ref rect);
            }
            if (num == 0)
            {
                // The interval set here replaces the 500 ms from FormReflush, so the Activate
                // handler also fires once a second alongside the countdown.
                total = 15;
                timer.Interval = 1000;
                timer.Tick += new EventHandler(timer_Tick);
                timer.Enabled = true;
            }
            else
            {
                errorFound_lb.Visible = true;
                error_item_lb.Visible = true;
                warning_lb.Visible = true;
                label2.Visible = true;
                label1.Text = "Deployment Failed!";
                label2.Text = "Press Enter to Continue...";
                error_item_lb.Text = string.Empty;
                for (int i = 0; i < num; i++)
                {
                    error_item_lb.Text += "- " + strList[i] + "\r\n";
                }
            }
        }

        /// <summary>
        /// Starts the same 15-tick reboot countdown as DeploymentCountDown, but keeps the current
        /// heading, does not read the error list, and calls neither FormReflush nor SetFullScreen.
        /// Command invokes reFlush before it on the partition path.
        /// </summary>
        public void DeploymentCountDownForHP()
        {
            this.Enabled = true;
            Cursor.Current = Cursors.Default;
            total = 15;
            timer.Interval = 1000;
            timer.Tick += new EventHandler(timer_TickHp);
            timer.Enabled = true;
        }

        /// <summary>
        /// A countdown that ends in a cold boot through Unlock.exe instead of SoftReboot. It is
        /// used only after AutoLoader.exe has run in Normal mode.
        /// </summary>
        public void DeploymentCleanboot()
        {
            this.Enabled = true;
            Cursor.Current = Cursors.Default;
            total = 15;
            timer.Interval = 1000;
            timer.Tick += new EventHandler(timer_TickCleanboot);
            timer.Enabled = true;
            // FormReflush runs after the countdown is set up and assigns its own interval, and
            // that interval is the one the shared timer keeps.
            FormReflush();
        }

        /// <summary>
        /// Adds the Activate handler and sets a 500 ms interval on the shared timer. A caller that
        /// sets another interval afterwards overrides this one, and each call attaches another copy
        /// of the handler.
        /// </summary>
        public void FormReflush()
        {
            timer.Tick += new EventHandler(timer_TickFormReflush);
            timer.Interval = 500;
            timer.Enabled = true;
        }

        /// <summary>
        /// Brings this form to the front on every tick for as long as the shared timer runs. That
        /// includes ticks driven by any countdown interval, because the handler is never removed.
        /// </summary>
        private void timer_TickFormReflush(object sender, EventArgs e)
        {
            this.Activate();
        }

        /// <summary>
        /// The text is refreshed before the check, so the user sees "Reboot in 0 seconds" on the
        /// tick that reboots. The cancel button appears on the first tick and stays visible.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            label1.Text = "Deployment Successful!";
            warning_lb.Text = "Reboot in " + total.ToString() + " seconds";
            warning_lb.Visible = true;
            cancel_btn.Visible = true;
            // Checks for zero or below, so the countdown still ends even if total starts at 0 or
            // has already gone negative.
            if (total <= 0)
            {
                timer.Enabled = false;
                Win32.SoftReboot();
                this.Close();
            }
            // Runs on every tick, including the one that reboots, so total reaches -1 there.
            total--;
        }

        /// <summary>
        /// The same countdown as timer_Tick, but with a Not Complete heading and a hint to try
        /// again after the reboot.
        /// </summary>
        private void timer_TickNoResponse(object sender, EventArgs e)
        {
            label1.Text = "Deployment Not Complete!";
            warning_lb.Text = "Please try again after reboot.\r\nReboot in " + total.ToString() + " seconds";
            warning_lb.Visible = true;
            cancel_btn.Visible = true;
            if (total <= 0)
            {
                timer.Enabled = false;
                Win32.SoftReboot();
                this.Close();
            }
            total--;
        }

        /// <summary>
        /// The same countdown as timer_Tick, except the heading is left unchanged, so whatever
        /// label1 showed before stays on screen.
        /// </summary>
        private void timer_TickHp(object sender, EventArgs e)
        {
            warning_lb.Text = "Reboot in " + total.ToString() + " seconds";
            warning_lb.Visible = true;
            cancel_btn.Visible = true;
            if (total <= 0)
            {
                timer.Enabled = false;
                warning_lb.Visible = true;
                Win32.SoftReboot();
                this.Close();
            }
            total--;
        }

        /// <summary>
        /// Counts down like timer_Tick. When total reaches zero, it stops the timer and runs
        /// Unlock.exe instead of SoftReboot.
        /// </summary>
        private void timer_TickCleanboot(object sender, EventArgs e)
        {
            label1.Text = "Deployment Successful!";
            warning_lb.Text = "Reboot in " + total.ToString() + " seconds";
            warning_lb.Visible = true;
            cancel_btn.Visible = true;
            if (total <= 0)
            {
                timer.Enabled = false;
                // MOUNT SYSTEM runs first, and the UI thread then sleeps 500 ms before the flag
                // file is checked, so the form does not respond during that pause.
                Member.ExecuteFile(@"\Windows\Unlock.exe", "MOUNT SYSTEM");
                Thread.Sleep(500);
                // Both branches end in Coldboot. The only difference is that a missing cp60Flag
                // file is created first, followed by another 500 ms pause.
                if (CabInfo.cp60Flag.Exists)
                {
                    Member.ExecuteFile(@"\Windows\Unlock.exe", "Coldboot");
                    this.Close();
                }
                else
                {
                    CabInfo.cp60Flag.Create();
                    Thread.Sleep(500);
                    Member.ExecuteFile(@"\Windows\Unlock.exe", "Coldboot");
                    this.Close();
                }
            }
            total--;
        }

        /// <summary>
        /// Drives the 15-second self-dismiss bar. It is added only by DeploymentComplete, which
        /// sets the 150 ms interval.
        /// </summary>
        private void timer_Cancel_Tick(object sender, EventArgs e)
        {
            countdown_pr.Value += 150;
            // Value / 1000 is integer division done before the cast, so the seconds shown drop in
            // whole steps. At Value 4500, 4500 / 1000 = 4, and the label reads "Cancel in 11
            // seconds".
            count_lb.Text = "Cancel in " + (15000 / 1000 - Convert.ToInt32((double)(countdown_pr.Value / 1000))).ToString() + " seconds";
            count_lb.Visible = true;
            // Becomes true once Value reaches 15000, on the 100th tick.
            if (Convert.ToInt32((double)(countdown_pr.Value / 1000)) >= (15000 / 1000))
            {
                // The form is disposed first, then the timer is stopped and full screen is
                // released. Full screen is released only on OS major versions above 5, which
                // matches where Load and the screen methods set it.
                this.Dispose();
                timer.Enabled = false;
                OperatingSystem os = new OperatingSystem(Environment.OSVersion.Platform, Environment.OSVersion.Version);
                if (os.Version.Major > 5)
                {
                    FullScreenClass.SetFullScreen(false, ref rect);
                }                
            }
        }

        /// <summary>
        /// Pressing Enter on the form releases full screen on newer OS versions and disposes the
        /// form. Other keys are ignored. While DeployStart has the form disabled, keys are not
        /// handled.
        /// </summary>
        private void CYVATRADeployment_KeyDown(object sender, KeyEventArgs e)
        {
            List<string> strList = SetSettings.GetErrorList();
            if (e.KeyCode == Keys.Enter)
            {
                OperatingSystem os = new OperatingSystem(Environment.OSVersion.Platform, Environment.OSVersion.Version);
                if (os.Version.Major > 5)
                {
                    FullScreenClass.SetFullScreen(false, ref rect);
                }
                this.Dispose();
            }
        }

        /// <summary>
        /// Exits the same way as Enter: it releases full screen on newer OS versions and disposes
        /// the form. The button only becomes visible once a reboot countdown has ticked.
        /// </summary>
        private void cancel_btn_Click(object sender, EventArgs e)
        {
            OperatingSystem os = new OperatingSystem(Environment.OSVersion.Platform, Environment.OSVersion.Version);
            if (os.Version.Major > 5)
            {
                FullScreenClass.SetFullScreen(false, ref rect);
            }
            this.Dispose();
        }

        /// <summary>
        /// Cancels every close request, including the this.Close calls in the tick handlers, so the
        /// form goes away only through Dispose.
        /// </summary>
        private void CYVATRADeployment_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }
    }
}
