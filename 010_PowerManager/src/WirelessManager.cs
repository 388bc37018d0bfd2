/*
 * Builds a full-screen form with one row for each wireless radio the device reports (Wi-Fi,
 * Bluetooth and cellular data), plus an All row, and switches each radio's power through the
 * native Member calls. InitUI reads the device configuration string to set the has flags and lay
 * out the rows. The Load handler subclasses the window, reads the current power and starts a
 * 3-second timer. That timer keeps the switches and the GPRS-Connect and BT-Connect helper windows
 * in step with the hardware. Click handlers call the Switch methods, which set power, read it back
 * and update the switches.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Threading;
using System.IO;
using Microsoft.Win32;
using PowerManager.Properties;
using static PowerManager.PlatFormInfo;

namespace PowerManager
{
    /// <summary>
    /// A radio's row exists only when its configuration digit is non-zero, so the control fields
    /// for an absent radio stay null. Each use of wifi_rb, bt_rb, phone_rb or all_rb is guarded by
    /// the matching has flag or the same digit test, or is reached only from that row's own click
    /// handler.
    /// </summary>
    public class WirelessManager : Form
    {        
        /// <summary>
        /// Packs four fields into one 32-bit control code in the Windows device-I/O layout: device
        /// type from bit 16, access at bits 14-15, function from bit 2 and method in bits 0-1. For
        /// example, CTL_CODE(1, 2, 3, 0) gives 0x10000 | 0x8 | 0x3 = 0x1000B. The inputs are not
        /// masked, so a Function above 0xFFF or a Method above 3 spills into the neighbouring
        /// field, and bits shifted past bit 31 are dropped.
        /// </summary>
        public static uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
        {
            return ((DeviceType) << 16) | ((Access) << 14) | ((Function) << 2) | (Method);
        }

        /// <summary>
        /// Holds the row icons in the fixed order InitUI adds them, and the row setup indexes them
        /// by position: 0 All, 1 and 2 Wi-Fi normal and pressed, 3 and 4 Bluetooth, 5 and 6
        /// cellular data. Its ImageSize is set to 42 or 84 pixels for the screen class after the
        /// images are added.
        /// </summary>
        ImageList imageButtonList = new ImageList();
        /// <summary>
        /// Holds the switch images shared by every ImageRadioButton. Index 0 goes to Image0, 1 to
        /// Image1, 2 to Image0To1 and 3 to Image1To0, in the order InitUI adds them.
        /// </summary>
        ImageList imageButtonList2 = new ImageList();

        /// <summary>
        /// Stores the G-sensor orientation read in the constructor before it is forced to 0;
        /// WirelessManager_Closed writes it back.
        /// </summary>
        public int or_state;
        /// <summary>
        /// Stores the G-sensor auto-suspend value, saved and restored the same way as or_state.
        /// </summary>
        public int susp_state;

        #region component

        /// <summary>
        /// Holds the configuration string from GetDeviceId. InitUI and WirelessManager_Load each
        /// read the characters at positions 2, 3 and 7 as digits, so the string must hold at least
        /// eight characters with digits there.
        /// </summary>
        private string deviceID = string.Empty;
        /// <summary>
        /// Designer container. Nothing shown assigns it, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;        
        /// <summary>
        /// Designer menu attached as the form's Menu; InitUI disposes it when the platform is CE.
        /// </summary>
        private MainMenu mainMenu1;
        /// <summary>
        /// Forms timer whose Tick runs on the UI thread every 3000 ms once WirelessManager_Load
        /// starts it. The switch code turns it off around power changes, which keeps Tick from
        /// running during those changes.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// label1 to label4 are the white full-width strips behind the All, Wi-Fi, Bluetooth and
        /// cellular rows. Each strip is sent to the back so the icon, caption and switch draw over
        /// it.
        /// </summary>
        private Label label1;//normal label
        /// <summary>
        /// label5 to label8 hold each row's caption text, placed to the right of the row icon.
        /// </summary>
        private Label label5;
        private Label label2;
        private Label label6;
        private Label label3;
        private Label label7;
        private Label label4;
        private Label label8;
        
        /// <summary>
        /// Row icon buttons. The Wi-Fi, Bluetooth and cellular buttons start an external tool when
        /// clicked; all_btn gets no Click handler. Each stays null when its row is not created.
        /// </summary>
        ImageButton all_btn;
        ImageButton wifi_btn;
        ImageButton bt_btn;
        ImageButton phone_btn;
       
        /// <summary>
        /// Power switches. Checked mirrors the cached power state, and each Click handler runs the
        /// matching Switch method.
        /// </summary>
        ImageRadioButton all_rb;
        ImageRadioButton wifi_rb;
        ImageRadioButton bt_rb;
        ImageRadioButton phone_rb;

        #endregion

        #region Hardware Switch and Initial

        /// <summary>
        /// Helper whose GPRS-Connect window is started when WWAN power comes on and sent WM_CLOSE
        /// when it goes off; this FileInfo serves the Exists checks before those steps.
        /// </summary>
        System.IO.FileInfo gprsConnect = new System.IO.FileInfo("\\Windows\\GPRSConnect.exe");
        /// <summary>
        /// Helper whose BT-Connect window follows Bluetooth power in the same way.
        /// </summary>
        System.IO.FileInfo btConnect = new System.IO.FileInfo("\\Windows\\BT_Connect.exe");
        /// <summary>
        /// Tool started by the Wi-Fi icon button.
        /// </summary>
        System.IO.FileInfo sum = new System.IO.FileInfo("\\Windows\\scu.exe");
        /// <summary>
        /// Checked by bt_btn_Click before it starts the Bluetooth manager file; it names the same
        /// path as btConnect.
        /// </summary>
        System.IO.FileInfo bt = new System.IO.FileInfo("\\Windows\\BT_Connect.exe");
        /// <summary>
        /// Tool started by the cellular icon button.
        /// </summary>
        System.IO.FileInfo gprs = new System.IO.FileInfo("\\Windows\\GPRSManager.exe");
        /// <summary>
        /// Presence flags, set once in InitUI: 1 when the radio's configuration digit is above zero
        /// and 0 otherwise. hasAll is 1 when any radio is present, which guarantees label1 exists
        /// whenever a later row positions itself from label1.
        /// </summary>
        int hasAll = 0;
        int hasBT = 0;
        int hasWifi = 0;
        int hasPhone = 0;
        /// <summary>
        /// Result of the most recent native call. The code treats 1 as success, and
        /// SwitchWiFiPowerStatus also treats 2 as a reported failure.
        /// </summary>
        private int nativeResult;
        /// <summary>
        /// Cached power bytes, 1 for on and 0 for off. GetAllPowerStatus refreshes them, and so do
        /// the read-backs in the Switch methods.
        /// </summary>
        private byte wifiPower;
        private byte btPower;
        private byte phonePower;

        /// <summary>
        /// Builds the controls first, because InitUI needs the designer's mainMenu1 and the device
        /// configuration. It then saves the G-sensor settings and turns them off while the form is
        /// open.
        /// </summary>
        public WirelessManager()
        {
            this.InitializeComponent();//Designer

            this.InitUI();//UI
            // Saves the current auto-suspend and orientation values before they are overwritten,
            // so WirelessManager_Closed can restore them.
            Member.GetGSensorAutoSuspend(ref susp_state);
            Member.GetGSensorOrientation(ref or_state);
            // Sets both G-sensor values to 0 and the screen to Angle0. InitUI has already run by
            // this point, so the layout was computed from the working area before this rotation.
            Member.SetGSensorOrientation(0);
            Member.SetGSensorAutoSuspend(0);
            Microsoft.WindowsCE.Forms.SystemSettings.ScreenOrientation = Microsoft.WindowsCE.Forms.ScreenOrientation.Angle0;
       }

        /// <summary>
        /// Fills a SysInfo struct through the native GetSysInfo call and returns its DevCFG text
        /// unchanged. InitUI stores the result in deviceID before any row is built.
        /// </summary>
        public string GetDeviceId()
        {
            Member.SysInfo info = default(Member.SysInfo);
            Member.GetSysInfo(ref info);
            string devCfg = info.DevCFG;
            return devCfg;
        }
        
        /// <summary>
        /// Toggles cellular (WWAN) power from the live state rather than from phone_rb: on becomes
        /// off and off becomes on. Turning off prefers closing the GPRS-Connect window to cutting
        /// power directly. Turning on starts GPRSConnect.exe once the power read-back confirms it.
        /// phone_rb_Click calls this method and then refreshes the cache and the All switch.
        /// </summary>
        public void SwitchPhonePowerStatus()
        {
            // The timer stays off for the whole change. Only the off-to-on branch turns it back on
            // here; WndProc also turns it on when a WM_APP message arrives.
            timer1.Enabled = false;
            // A failed read (any result other than 1) skips every change and is reported through
            // the final else.
            nativeResult = Member.GetWWANPower(ref phonePower);
            if (nativeResult == 1)
            {
                 if (1 == phonePower)//phone power is  on ,do turn off power and close gprs
                 {
                     // The cached value is set to off before any power call; a later
                     // GetAllPowerStatus rereads the hardware.
                     phonePower = 0;
                     if (0 == phonePower)
                     {
                         phone_rb.Checked = false;
                         // When GPRSConnect.exe exists and its GPRS-Connect window is open, the
                         // window gets WM_CLOSE and SetWWANPower is not called on this path. With
                         // no window or no helper file, power is cut directly, and a failure shows
                         // a message.
                         if (this.gprsConnect.Exists)
                         {
                             IntPtr iGPRS = Win32.FindWindow(null, "GPRS-Connect");
                             if (iGPRS != IntPtr.Zero)
                             {
                                 Win32.SendMessage(iGPRS, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                             }
                             else
                             {
                                 nativeResult = Member.SetWWANPower(0);
                                 if (nativeResult != 1)
                                 {
                                     MessageBox.Show("SetWWANPower off fail");
                                 }
                             }
                         }
                         else
                         {
                             nativeResult = Member.SetWWANPower(0);
                             if (nativeResult != 1)
                             {
                                 MessageBox.Show("SetWWANPower off fail");
                             }
                         }
                     }
                 }
                 else if(0 == phonePower)//wwan power was off,change power value
                    {
                        // Off-to-on: power is requested and then read back, and the switch changes
                        // only from the value the hardware reports afterwards.
                        nativeResult = Member.SetWWANPower(1);
                        if (nativeResult != 1)
                        {
                            MessageBox.Show("SetWWANPower on fail");
                        }
                        else
                        {
                            nativeResult = Member.GetWWANPower(ref phonePower);
                            if (nativeResult == 1)
                            {
                                // The hardware still reports off after a successful set. The
                                // switch is cleared, and the helper window is closed if open;
                                // otherwise off is requested again.
                                if (0 == phonePower)
                                {
                                    phone_rb.Checked = false;
                                    if (this.gprsConnect.Exists)
                                    {
                                        IntPtr iGPRS = Win32.FindWindow(null, "GPRS-Connect");
                                        if (iGPRS != IntPtr.Zero)
                                        {
                                            Win32.SendMessage(iGPRS, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                                        }
                                        else
                                        {
                                            Member.SetWWANPower(0);
                                        }
                                    }
                                }
                                else if (1 == phonePower)
                                {
                                    // Power is confirmed on, so GPRSConnect.exe is started unless
                                    // a GPRS-Connect window already exists. This branch does not
                                    // set phone_rb; timer1_Tick sets it from phonePower on its
                                    // next run.
                                    if (this.gprsConnect.Exists)
                                    {
                                        if (Win32.FindWindow(null, "GPRS-Connect") == IntPtr.Zero)
                                        {
                                            Process.Start(@"\Windows\GPRSConnect.exe", "");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A failed read-back clears the switch and reports the failure.
                                timer1.Enabled = true;
                                this.phone_rb.Checked = false;
                                MessageBox.Show("GetWWANPower Fail");
                            }
                        }
                        // Reached after every set attempt in the off-to-on branch, including a
                        // failed SetWWANPower.
                        timer1.Enabled = true;
                    }
                }
                else
                {
                    // The first power read failed: no power change is made, the switch is cleared
                    // and the timer is left off.
                    this.phone_rb.Checked = false;
                    MessageBox.Show("GetWWANPower Fail");
                }
          }

        /// <summary>
        /// Toggles Bluetooth power from the live state: off is set to on and on to off. Each set is
        /// followed by a read-back that decides the switch image and whether the BT-Connect helper
        /// is started or closed. A failed set or read-back leaves the switch as it was without a
        /// message; only a failed first read is reported. The cache and the All switch are
        /// refreshed at the end in every case.
        /// </summary>
        public void SwitchBTPowerStatus()
        {
            // Starts from 0, so the byte counts as off unless GetBTPower writes another value.
            btPower = (byte)0;
            nativeResult = Member.GetBTPower(ref btPower);
            if (nativeResult == 1)
            {
                if (btPower == 0)//bt power is  off, so turn it on
                {
                    // Off-to-on: the switch is checked only after the read-back reports 1.
                    // BT_Connect.exe is started only when the file exists and no BT-Connect window
                    // is open.
                    nativeResult = Member.SetBTPower(1);
                    if (nativeResult == 1)
                    {
                        nativeResult = Member.GetBTPower(ref btPower);
                        if (nativeResult == 1)
                        {
                            if (btPower == 1)
                            {
                                this.bt_rb.Checked = true;
                                if (this.btConnect.Exists)
                                {
                                    if (Win32.FindWindow(null, "BT-Connect") == IntPtr.Zero)
                                    {
                                        Process.Start(@"\Windows\BT_Connect.exe", "");
                                    }
                                }
                            }
                        }
                    }
                }
                else if (btPower == 1)
                {
                    // On-to-off: after the read-back reports 0, the switch is cleared and WM_CLOSE
                    // goes to the handle FindWindow returns for BT-Connect.
                    nativeResult = Member.SetBTPower(0);
                    if (nativeResult == 1)
                    {
                        nativeResult = Member.GetBTPower(ref btPower);
                        if (nativeResult == 1)
                        {
                            if (btPower == 0)
                            {
                                this.bt_rb.Checked = false;
                                IntPtr iBT = Win32.FindWindow(null, "BT-Connect");
                                Win32.SendMessage(iBT, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                            }
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("GetBTPower fail");
            }
            // Resyncs all cached bytes and then the All switch, which depends on every row's
            // Checked value.
            this.GetAllPowerStatus();
            this.CheckAllPowerButtonState();
        }

        /// <summary>
        /// Toggles Wi-Fi power from the live state, and any non-zero reading counts as on and is
        /// switched off. A set result of 1 leads to a read-back that decides the switch. A result
        /// of 2 clears the switch and shows a failure, and any other result changes nothing and
        /// shows no message. The method ends with the same cache and All-switch refresh as the
        /// Bluetooth method.
        /// </summary>
        public void SwitchWiFiPowerStatus()
        {
            nativeResult = Member.GetWiFiPower(ref wifiPower);
            if (nativeResult == 1)
            {
                if (wifiPower == 0)
                {
                    nativeResult = Member.SetWiFiPower(1);
                    if (nativeResult == 1)
                    {
                        // The byte is reset so the read-back decides the value afresh; if that
                        // read fails, nothing below changes the switch.
                        wifiPower = 0;
                        nativeResult = Member.GetWiFiPower(ref wifiPower);
                        if (nativeResult == 1)
                        {
                            if (wifiPower == 1)
                            {
                                this.wifi_rb.Checked = true;
                            }
                            else
                            {
                                this.wifi_rb.Checked = false;
                                // The set reported success but the read-back still shows off: the
                                // switch stays cleared and a message says the power-on did not
                                // take.
                                MessageBox.Show("SetWiFiPower on not success !");
                            }
                        }
                    }
                    else if (nativeResult == 2)
                    {
                        // A result of 2 on power-on is shown as a failure and the switch is
                        // cleared.
                        this.wifi_rb.Checked = false;
                        MessageBox.Show("SetWiFiPower fail");
                    }
                }
                else
                {
                    // On-to-off path, taken for any non-zero reading.
                    nativeResult = Member.SetWiFiPower(0);
                    if (nativeResult == 1)
                    {
                        wifiPower = 0;
                        nativeResult = Member.GetWiFiPower(ref wifiPower);
                        if (nativeResult == 1)
                        {
                            if (0 == wifiPower)
                            {
                                this.wifi_rb.Checked = false;
                            }
                            else
                            {
                                // The read-back still shows power, so the switch is set back on to
                                // match the hardware.
                                this.wifi_rb.Checked = true;
                                MessageBox.Show("SetWiFiPower off not success !");
                            }
                        }
                    }
                    else if (nativeResult == 2)
                    {
                        // A result of 2 on power-off also clears the switch, even though power was
                        // on before the call.
                        this.wifi_rb.Checked = false;
                        MessageBox.Show("SetWiFiPower fail");
                    }
                }
            }
            else
            {
                // The first read failed, so the switch is left as it is.
                MessageBox.Show("GetWiFiPower fail");
            }
            this.GetAllPowerStatus();
            this.CheckAllPowerButtonState();
        }
        /// <summary>
        /// Runs on the UI thread through EnableFormOnUiThread; enabling the form makes all its
        /// controls accept input again.
        /// </summary>
        public void EnableForm()//enable form
        {
            this.Enabled = true;
        }
        /// <summary>
        /// Counterpart run through DisableFormOnUiThread; while the form is disabled, taps on every
        /// row are ignored.
        /// </summary>
        public void DisableForm()
        {
            this.Enabled = false;
        }

        private void all_rb_Click(object sender, EventArgs e)//when click all_rb, must check wwan power and enable timer1
        {
            // DisableFormOnUiThread uses Invoke, so the worker waits until the UI thread processes DisableForm.
            // The UI thread is busy in the switch call below until that returns.
            ThreadStart t1 = new ThreadStart(DisableFormOnUiThread);
            // The worker thread only passes DisableForm back to the UI thread; the power switch
            // itself runs on the UI thread.
            Thread Thread1 = new Thread(t1);
            Thread1.Start();
            // SwitchAllPowerStatus reads all_rb.Checked to decide between turning every present
            // radio on or off, so it acts on the switch state at the moment of the click.
            this.SwitchAllPowerStatus();
            // A second worker re-enables the form through Invoke once the switch has returned.
            ThreadStart t2 = new ThreadStart(EnableFormOnUiThread);
            Thread Thread2 = new Thread(t2);
            Thread2.Start();
           
        }

        /// <summary>
        /// Runs SwitchPhonePowerStatus between the same disable and enable requests as
        /// all_rb_Click. It then rereads every radio and updates the All switch, because
        /// SwitchPhonePowerStatus does not do that refresh itself.
        /// </summary>
        private void phone_rb_Click(object sender, EventArgs e)//when click phone_rb, must check wwan power and enable timer1
        {
            ThreadStart t1 = new ThreadStart(DisableFormOnUiThread);
            Thread Thread1 = new Thread(t1);
            Thread1.Start();
            this.SwitchPhonePowerStatus();
            ThreadStart t2 = new ThreadStart(EnableFormOnUiThread);
            Thread Thread2 = new Thread(t2);
            Thread2.Start();
            GetAllPowerStatus();     
            CheckAllPowerButtonState();
           

        }

        /// <summary>
        /// Stops the timer, toggles Bluetooth through SwitchBTPowerStatus between disable and
        /// enable requests, then restarts the timer.
        /// </summary>
        private void bt_rb_Click(object sender, EventArgs e)
        {
            // Tick runs on the UI thread, so it could interleave with the switch only while a
            // MessageBox pumps messages; stopping the timer keeps it out then too.
            timer1.Enabled = false;
            ThreadStart t1 = new ThreadStart(DisableFormOnUiThread);
            Thread Thread1 = new Thread(t1);
            Thread1.Start();
            this.SwitchBTPowerStatus();
            ThreadStart t2 = new ThreadStart(EnableFormOnUiThread);
            Thread Thread2 = new Thread(t2);
            Thread2.Start();
            // Turning the timer back on starts a fresh 3000 ms interval after the switch.
            timer1.Enabled = true;
        }

        /// <summary>
        /// Same sequence for Wi-Fi: timer off, disable request, SwitchWiFiPowerStatus, enable
        /// request, timer on.
        /// </summary>
        private void wifi_rb_Click(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            ThreadStart t1 = new ThreadStart(DisableFormOnUiThread);
            Thread Thread1 = new Thread(t1);
            Thread1.Start();
            this.SwitchWiFiPowerStatus();
            ThreadStart t2 = new ThreadStart(EnableFormOnUiThread);
            Thread Thread2 = new Thread(t2);
            Thread2.Start();
            timer1.Enabled = true;
        }
       
        /// <summary>
        /// Parameterless delegate types that wrap DisableForm and EnableForm for Control.Invoke.
        /// </summary>
        public delegate void disableF();
        public delegate void enableF();
        /// <summary>
        /// Runs on a worker thread. Invoke blocks it until the UI thread has run DisableForm,
        /// because Enabled must be changed on the thread that owns the form.
        /// </summary>
        public void DisableFormOnUiThread()//disable form ,so other thread can not operate other power
        {
            disableF c = new disableF(DisableForm);
            Invoke(c);
        }
        /// <summary>
        /// Worker-thread counterpart that blocks in Invoke until EnableForm has run on the UI
        /// thread.
        /// </summary>
        public void EnableFormOnUiThread()//enable form again
        {
            enableF d = new enableF(EnableForm);
            Invoke(d);
        }

        /// <summary>
        /// when click all_rb button
        /// </summary>
        public void SwitchAllPowerStatus()
        {
            // Refreshes the cached bytes first, so each radio below is switched only when its live
            // state differs from the target.
            GetAllPowerStatus();
            // all_rb.Checked is the target. When it is checked, every present radio that reads off
            // is turned on; when it is cleared, every present radio that reads on is turned off.
            // Radios already in the target state are left alone.
            if (all_rb.Checked == true)
            {
                if (hasWifi == 1)
                {
                    // The timer is stopped and restarted around each radio's block.
                    timer1.Enabled = false;
                    if (wifiPower == 0)//wifi power is off, so turn it on
                    {
                        // Wi-Fi on: a set result other than 1, or a failed read-back, is passed
                        // over without a message. wifi_rb changes only when the read-back shows 1.
                        nativeResult = Member.SetWiFiPower(1);
                        if (nativeResult == 1)
                        {
                            nativeResult = Member.GetWiFiPower(ref wifiPower);
                            if (nativeResult == 1)
                            {
                                if (wifiPower == 1)
                                {
                                    this.wifi_rb.Checked = true;
                                }
                            }
                        }
                    }
                    timer1.Enabled = true;
                }

                // Bluetooth on follows the same pattern. After a confirmed 1 the switch is
                // checked, and BT_Connect.exe is started when the file exists.
                if (hasBT == 1)
                {
                    timer1.Enabled = false;
                    if (btPower == 0)//bt power is  off, so turn it on
                    {
                        nativeResult = Member.SetBTPower(1);
                        if (nativeResult == 1)
                        {
                            nativeResult = Member.GetBTPower(ref btPower);
                            if (nativeResult == 1)
                            {
                                if (btPower == 1)
                                {
                                    timer1.Enabled = true;
                                    this.bt_rb.Checked = true;
                                    if (this.btConnect.Exists)
                                    {
                                        Process.Start(@"\Windows\BT_Connect.exe", "");
                                    }
                                }
                            }
                        }
                    }
                    timer1.Enabled = true;
                }

                // Cellular on: a failed SetWWANPower is the only failure here that shows a
                // message. After a confirmed 1 the switch is checked and GPRSConnect.exe is
                // started when the file exists.
                if (hasPhone == 1)
                {
                    timer1.Enabled = false;
                    if (phonePower == 0)//wwan power was off,change power value
                    {
                        nativeResult = Member.SetWWANPower(1);
                        if (nativeResult != 1)
                        {
                            MessageBox.Show("SetWWANPower on fail");
                        }
                        else
                        {
                            nativeResult = Member.GetWWANPower(ref phonePower);
                            if (nativeResult == 1)
                            {
                                if (phonePower == 1)
                                {
                                    this.phone_rb.Checked = true;
                                    if (this.gprsConnect.Exists)
                                    {
                                        Process.Start(@"\Windows\GPRSConnect.exe", "");
                                    }
                                }
                            }
                        }
                    }
                    timer1.Enabled = true;
                }
            }
            else if (all_rb.Checked == false)
            {
                // Off side, Wi-Fi: only a reading of exactly 1 is switched off, and wifi_rb is
                // cleared only when the read-back confirms 0.
                if (hasWifi == 1)
                {
                    timer1.Enabled = false;
                    if (wifiPower == 1)
                    {
                        nativeResult = Member.SetWiFiPower(0);
                        if (nativeResult == 1)
                        {
                            nativeResult = Member.GetWiFiPower(ref wifiPower);
                            if (nativeResult == 1)
                            {
                                if (wifiPower == 0)
                                {
                                    timer1.Enabled = true;
                                    this.wifi_rb.Checked = false;
                                }
                            }
                        }
                    }
                    timer1.Enabled = true;

                }
                
                // Bluetooth off: after a confirmed 0 the switch is cleared and the BT-Connect
                // window is sent WM_CLOSE.
                if (hasBT == 1)
                {
                    timer1.Enabled = false;
                    if (btPower == 1)
                    {
                        nativeResult = Member.SetBTPower(0);//switch off BT power
                        if (nativeResult == 1)
                        {
                            nativeResult = Member.GetBTPower(ref btPower);
                            if (nativeResult == 1)
                            {
                                if (btPower == 0)
                                {
                                    this.bt_rb.Checked = false;
                                    IntPtr iBT = Win32.FindWindow(null, "BT-Connect");
                                    Win32.SendMessage(iBT, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                                }
                            }
                        }
                    }
                    timer1.Enabled = true;
                }
                
                // Cellular off: power is cut first. On a confirmed 0 the GPRS-Connect window is
                // closed if it is open; otherwise off is requested a second time. A failure at
                // each step shows a message.
                if (hasPhone == 1)
                {
                    timer1.Enabled = false;
                    if (phonePower == 1)
                    {
                        nativeResult = Member.SetWWANPower(0);//close wwan power
                        if (nativeResult != 1)
                        {
                            timer1.Enabled = true;
                            MessageBox.Show("SetWWANPower off fail");
                        }
                        else
                        {
                            nativeResult = Member.GetWWANPower(ref phonePower);
                            if (nativeResult == 1)
                            {
                                if (phonePower == 0)
                                {
                                    this.phone_rb.Checked = false;
                                    IntPtr iGPRS = Win32.FindWindow(null, "GPRS-Connect");
                                    if (iGPRS != IntPtr.Zero)
                                    {
                                        Win32.SendMessage(iGPRS, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                                    }
                                    else
                                    {
                                        nativeResult = Member.SetWWANPower(0);
                                        if (nativeResult != 1)
                                        {
                                            timer1.Enabled = true;
                                            MessageBox.Show("SetWWANPower off fail");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                timer1.Enabled = true;
                                MessageBox.Show("GetWWANPower fail");
                            }
                        }
                    }
                    timer1.Enabled = true;
                }
            }
        }
            

        /// <summary>
        /// Starts GPRSManager.exe when it exists, between disable and enable requests.
        /// Process.Start does not wait for the tool to exit, so the form is re-enabled right after
        /// the launch.
        /// </summary>
        private void phone_btn_Click(object sender, EventArgs e)
        {
            ThreadStart t1 = new ThreadStart(DisableFormOnUiThread);
            Thread Thread1 = new Thread(t1);
            Thread1.Start();
            if (this.gprs.Exists)
            {
                Process.Start(@"\Windows\GPRSManager.exe", "");
            }
            else
            {
                MessageBox.Show("Can not find GPRS Manager");
            }
            ThreadStart t2 = new ThreadStart(EnableFormOnUiThread);
            Thread Thread2 = new Thread(t2);
            Thread2.Start();
          }

        /// <summary>
        /// Starts the Bluetooth manager file when the file named by bt exists and otherwise shows a
        /// message; the form is re-enabled right after the launch.
        /// </summary>
        private void bt_btn_Click(object sender, EventArgs e)
        {
            ThreadStart t1 = new ThreadStart(DisableFormOnUiThread);
            Thread Thread1 = new Thread(t1);
            Thread1.Start();
            if (this.bt.Exists)
            {
                Process.Start(@"\Windows\BTManager.cpl", "");
            }
            else
            {
                MessageBox.Show("Can not find BT Manager");
            }
            ThreadStart t2 = new ThreadStart(EnableFormOnUiThread);
            Thread Thread2 = new Thread(t2);
            Thread2.Start();
        }

        /// <summary>
        /// Starts scu.exe when the file named by sum exists, with the same disable and enable
        /// requests.
        /// </summary>
        private void wifi_btn_Click(object sender, EventArgs e)
        {
            ThreadStart t1 = new ThreadStart(DisableFormOnUiThread);
            Thread Thread1 = new Thread(t1);
            Thread1.Start();
            if (this.sum.Exists)
            {
                Process.Start(@"\Windows\scu.exe", "");
            }
            else
            {
                MessageBox.Show("Can not find SCU");
            }
            ThreadStart t2 = new ThreadStart(EnableFormOnUiThread);
            Thread Thread2 = new Thread(t2);
            Thread2.Start();
        }

        /// <summary>
        /// Checks all_rb when every present radio's switch is checked and clears it otherwise; the
        /// nested branches spell out each combination of present radios. For example, with Wi-Fi
        /// and cellular present and Bluetooth absent, all_rb follows wifi_rb.Checked &amp;&amp;
        /// phone_rb.Checked. Switches of absent radios are never read, since those fields are null.
        /// </summary>
        public void CheckAllPowerButtonState()
        {
            // With no radio present, hasAll is 0 and all_rb was never created, so the method does
            // nothing.
            if (hasAll == 1)
            {
                if (hasWifi == 1)
                {
                    if (hasBT == 1)
                    {
                        if (hasPhone == 1)
                        {
                            if (wifi_rb.Checked && bt_rb.Checked && phone_rb.Checked)
                            {
                                this.all_rb.Checked = true;
                            }
                            else
                            {
                                this.all_rb.Checked = false;
                            }
                        }
                        else
                        {
                            if (wifi_rb.Checked && bt_rb.Checked)
                            {
                                this.all_rb.Checked = true;
                            }
                            else
                            {
                                this.all_rb.Checked = false;
                            }
                        }
                    }
                    else
                    {
                        if (hasPhone == 1)
                        {
                            if (wifi_rb.Checked && phone_rb.Checked)
                            {
                                this.all_rb.Checked = true;
                            }
                            else
                            {
                                this.all_rb.Checked = false;
                            }
                        }
                        else
                        {
                            if (wifi_rb.Checked)
                            {
                                this.all_rb.Checked = true;
                            }
                            else
                            {
                                this.all_rb.Checked = false;
                            }
                        }
                    }

                }
                else
                {
                    if (hasBT == 1)
                    {
                        if (hasPhone == 1)
                        {
                            if (bt_rb.Checked && phone_rb.Checked)
                            {
                                this.all_rb.Checked = true;
                            }
                            else
                            {
                                this.all_rb.Checked = false;
                            }
                        }
                        else
                        {
                            if (bt_rb.Checked)
                            {
                                this.all_rb.Checked = true;
                            }
                            else
                            {
                                this.all_rb.Checked = false;
                            }
                        }

                    }
                    else
                    {
                        // Only cellular is present here. The case with no radio at all cannot
                        // reach this point, because hasAll would be 0.
                        if (hasPhone == 1)
                        {
                            if (phone_rb.Checked)
                            {
                                this.all_rb.Checked = true;
                            }
                            else
                            {
                                this.all_rb.Checked = false;
                            }
                        }
                    }
                }
            }
            
        }


        /// <summary>
        /// Reads the live power of each present radio into the cache. Values are cleared to off
        /// first. Only the last call's result stays in nativeResult, so earlier read failures are not visible
        /// to callers.
        /// </summary>
        public void GetAllPowerStatus()
        {
            // Absent radios are skipped, so their bytes keep their default value of 0.
            if (hasWifi == 1)
            {
                wifiPower = 0;
                nativeResult = Member.GetWiFiPower(ref wifiPower);
            }
            if(hasBT == 1)
            {
               btPower = 0;
               nativeResult = Member.GetBTPower(ref btPower);
            }
            if (hasPhone == 1)
            {
                phonePower = 0;
                nativeResult = Member.GetWWANPower(ref phonePower);
            }
        }
        /// <summary>
        /// Close WWAN card power
        /// </summary>
        public void CloseGPRSPower()
        {
            // Requests WWAN power off and shows a message when the result is not 1; WndProc calls
            // this on WM_APP.
            int i = Member.SetWWANPower(0);
            if (i != 1)
            {
                MessageBox.Show("SetWWANPower off fail");
            }
        }

        /// <summary>
        /// Sizes the form to the working area when the screen is 640, 480, 320 or 240 pixels wide;
        /// any other width leaves the size unchanged.
        /// </summary>
        public void RotateForm()//rotated the form,change X and Y size accordingly
        {
            if (Screen.PrimaryScreen.Bounds.Width==640)
            {
            this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
            return;
            }

            if (Screen.PrimaryScreen.Bounds.Width == 480)
            {
                this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                return;
            }

            if (Screen.PrimaryScreen.Bounds.Width ==320)
            {
                this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                return;
            }
            if (Screen.PrimaryScreen.Bounds.Width ==240)
            {
                this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                return;
            }
        }
        
        /// <summary>
        /// Draws temp_label's text, in its font and the given colour, onto input_image and returns
        /// that same image object. The caller's image is therefore changed in place. Where the text
        /// is placed depends on the platform and the screen width.
        /// </summary>
        public System.Drawing.Image TextAddImage(System.Drawing.Image input_image, ImageButton temp_label, System.Drawing.Color temp_color)//add the label to the button
         {
             System.Drawing.Image new_image = input_image;             
             System.Drawing.Brush brush = new System.Drawing.SolidBrush(temp_color);
             System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(new_image);

             // On the WM platform the text starts 20 pixels in and is centred on the label height.
             // An image 84 high with a label 20 high gives y = (84 - 20) / 2 = 32, using integer
             // division before the float cast.
             if (PlatFormInfo.PlatformInfoHelper.GetPlatformID() == PlatformIDEnum.WM)
             {
                 graphics.DrawString(temp_label.Text, temp_label.Font, brush, 20.0f, (float)((new_image.Height - temp_label.Height) / 2));
             }
             else
             {
                 // On other platforms x depends on the working-area width: 20 for 240 and 320, 40
                 // for 480 and 640. y is half the image height, for example 21 for a 42-pixel
                 // image. Any other width draws no text.
                 if (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width == 240)
                 {                 
                     graphics.DrawString(temp_label.Text, temp_label.Font, brush, 20f, (float)(new_image.Height / 2));
                 }
                 else if (Screen.PrimaryScreen.WorkingArea.Width == 320)
                 {                    
                     graphics.DrawString(temp_label.Text, temp_label.Font, brush, 20f, (float)(new_image.Height / 2));
                 }
                 else if(Screen.PrimaryScreen.WorkingArea.Width == 480)
                 {
                     graphics.DrawString(temp_label.Text, temp_label.Font, brush, 40f, (float)(new_image.Height / 2));
                 }
                 else if (Screen.PrimaryScreen.WorkingArea.Width == 640)
                 {
                     graphics.DrawString(temp_label.Text, temp_label.Font, brush, 40f, (float)(new_image.Height / 2));
                 }
             }
             // The Graphics object is released before the image is returned.
             graphics.Dispose();

             return new_image;
        }

        /// <summary>
        /// Loads the image lists, reads the device configuration into the has flags and then
        /// creates one row for each present radio. Four near-identical layouts are chosen by
        /// platform (CE or other) and screen class (QVGA or larger); they differ in icon size,
        /// caption font and caption box size. Rows stack top to bottom in the order All, Wi-Fi,
        /// Bluetooth, cellular, each one pixel below the last row that exists.
        /// </summary>
        public void InitUI()//initial UI
        {            
            // Order matters: the row code picks images by index, so inserting or reordering here
            // shifts every row's icon.
            this.imageButtonList.Images.Add(Resources.All);
            this.imageButtonList.Images.Add(Resources.Wi_Fi);
            this.imageButtonList.Images.Add(Resources.Wi_Fi_hot);
            this.imageButtonList.Images.Add(Resources.Bluetooth);
            this.imageButtonList.Images.Add(Resources.Bluetooth_hot);
            this.imageButtonList.Images.Add(Resources._3G_Data);
            this.imageButtonList.Images.Add(Resources._3G_Data_hot);

            // Switch images, added in the order that Image0, Image1, Image0To1 and Image1To0
            // expect.
            this.imageButtonList2.Images.Add(Resources.Switch_Off);
            this.imageButtonList2.Images.Add(Resources.Switch_On_new);
            this.imageButtonList2.Images.Add(Resources.Switch_Off_Disabled);
            this.imageButtonList2.Images.Add(Resources.Switch_On_Disabled);

            deviceID = GetDeviceId();

            // The flags are reset before they are recomputed, so a second call starts from zero.
            hasAll = 0;
            hasBT = 0;
            hasWifi = 0;
            hasPhone = 0;
            // Each character is parsed as a single digit. A shorter string throws
            // IndexOutOfRangeException, and a non-digit makes Convert.ToInt32 throw
            // FormatException. Any digit from 1 to 9 counts as present. For example, '1' at
            // position 2, '0' at 3 and '1' at 7 give hasBT 1, hasWifi 0, hasPhone 1 and hasAll 1.
            char a = deviceID[2];//bt
            char b = deviceID[3];//wifi
            char c = deviceID[7];//wwan
            // hasAll is the OR of the three radio tests, so the All row exists whenever any radio
            // row does.
            if (Convert.ToInt32(a.ToString()) > 0 || Convert.ToInt32(b.ToString()) > 0 || Convert.ToInt32(c.ToString()) > 0)
           {
                hasAll = 1;
            }
            else
         {
                hasAll = 0;
            }

            if(Convert.ToInt32(b.ToString()) > 0)
            {
                hasWifi = 1;
            }
            else
            {
                hasWifi = 0;
            }

            if(Convert.ToInt32(a.ToString()) > 0)
            {
                hasBT = 1;
            }
            else
            {
                hasBT = 0;
            }

            if(Convert.ToInt32(c.ToString()) > 0)
            {
                hasPhone = 1;
            }
            else
            {
                hasPhone = 0;
            }




            //check screen size, decide the Image and In the Form    
            if (PlatFormInfo.PlatformInfoHelper.GetPlatformID() == PlatFormInfo.PlatformIDEnum.CE)
            {
                // Only the CE branch disposes the designer menu.
                this.mainMenu1.Dispose();//dispose main menu
                // QVGA class: 42-pixel icons and switches, rows 44 pixels high, and 10-point
                // captions in 100 by 20 boxes.
                if (PlatFormInfo.PlatformInfoHelper.GetVGAType() == PlatFormInfo.VGA_TypeEnum.QVGA)
                {
                    // The form fills the working area, replacing the designer's 638 by 455 client
                    // size.
                    this.Size = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Size;

                    imageButtonList.ImageSize = new System.Drawing.Size(42, 42);  
                    imageButtonList2.ImageSize = new System.Drawing.Size(42, 42);

                        if (hasAll > 0)
                        {
                            label1 = new Label();
                            label5 = new Label();

                            all_btn = new ImageButton();
                            all_rb = new ImageRadioButton();

                            this.Controls.Add(label1);
                            this.Controls.Add(label5);
                            this.Controls.Add(all_btn);
                            this.Controls.Add(all_rb);

                            label1.BackColor = System.Drawing.Color.White;
                            // Row strip: working-area width minus 2 by icon height plus 2, so 238
                            // by 44 on a 240-wide screen.
                            label1.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                            label1.Location = new System.Drawing.Point(0, 0);

                            label5.BackColor = System.Drawing.Color.White;
                            label5.Text = "All";
                            label5.Font = new System.Drawing.Font("Tahoma", 10, FontStyle.Bold);
                            label5.Size = new System.Drawing.Size(100, 20);

                            // The caption is centred vertically in the strip at (44 - 20) / 2 =
                            // 12. Its x uses all_btn.Right as it stands at this point, before
                            // all_btn is sized and moved further down.
                            label5.Location = new System.Drawing.Point(all_btn.Right + 8, (label1.Height - label5.Height) / 2);

                            // Only the switch gets a handler in the All row; all_btn has none.
                            this.all_rb.Click += new EventHandler(all_rb_Click);

                            all_btn.Image = this.imageButtonList.Images[0];//0.1.2,3.4,5.6

                            all_rb.Image0 = this.imageButtonList2.Images[0];//unchecked
                            all_rb.Image1 = this.imageButtonList2.Images[1];//checked
                            all_rb.Image0To1 = this.imageButtonList2.Images[2];//toggled to checked
                            all_rb.Image1To0 = this.imageButtonList2.Images[3];//Toggled to unchecked

                            all_btn.Size = this.imageButtonList.ImageSize;
                            all_rb.Size = this.imageButtonList2.ImageSize;

                            // The icon sits at the strip's left edge and the switch flush with its
                            // right edge, both one pixel below the strip top. On a 238-wide strip
                            // the switch sits at x = 238 - 42 = 196.
                            all_btn.Location = new System.Drawing.Point(label1.Location.X, label1.Location.Y+1);
                            all_rb.Location = new System.Drawing.Point(label1.Right - all_rb.Width, label1.Location.Y+1);

                            // Sending the strip to the back lets the icon, caption and switch draw
                            // over it.
                            label1.SendToBack();
                        }

                        // Wi-Fi row, directly under the All row at label1.Bottom + 1, which is 45
                        // when the All row starts at 0 and is 44 high.
                        if (hasWifi > 0)
                        {

                            label2 = new Label();
                            label6 = new Label();

                            wifi_btn = new ImageButton();
                            wifi_rb = new ImageRadioButton();

                            this.Controls.Add(label2);
                            this.Controls.Add(label6);
                            this.Controls.Add(wifi_btn);
                            this.Controls.Add(wifi_rb);

                            label2.BackColor = System.Drawing.Color.White;
                            label2.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                            label2.Location = new System.Drawing.Point(label1.Left, label1.Bottom + 1);

                            label6.BackColor = System.Drawing.Color.White;
                            label6.Text = "Wi-Fi";
                            label6.Font = new System.Drawing.Font("Tahoma", 10, FontStyle.Bold);
                            label6.Size = new System.Drawing.Size(100, 20);

                            // The caption's y adds the strip's top to the centring offset, for
                            // example 12 + 45 = 57.
                            label6.Location = new System.Drawing.Point(wifi_btn.Right + 8, (label2.Height - label6.Height) / 2 + label2.Location.Y);

                            wifi_btn.Click += new EventHandler(wifi_btn_Click);
                            this.wifi_rb.Click += new EventHandler(wifi_rb_Click);

                            wifi_btn.Image = this.imageButtonList.Images[1];//0.1.2,3.4,5.6
                            wifi_btn.PressImage = this.imageButtonList.Images[2];

                            wifi_rb.Image0 = this.imageButtonList2.Images[0];//unchecked
                            wifi_rb.Image1 = this.imageButtonList2.Images[1];//checked
                            wifi_rb.Image0To1 = this.imageButtonList2.Images[2];//toggled to checked
                            wifi_rb.Image1To0 = this.imageButtonList2.Images[3];//Toggled to unchecked

                            wifi_btn.Size = this.imageButtonList.ImageSize;
                            wifi_rb.Size = this.imageButtonList2.ImageSize;

                            wifi_btn.Location = new System.Drawing.Point(label2.Location.X, label2.Location.Y + 1);
                            wifi_rb.Location = new System.Drawing.Point(label2.Right - wifi_rb.Width, label2.Location.Y + 1);

                            label2.SendToBack();

                        }

                        // Bluetooth row: its strip sits under the Wi-Fi row when Wi-Fi exists and
                        // under the All row otherwise.
                        if (hasBT > 0)
                        {
                            label3 = new Label();
                            label7 = new Label();

                            bt_btn = new ImageButton();
                            bt_rb = new ImageRadioButton();

                            this.Controls.Add(label3);
                            this.Controls.Add(label7);
                            this.Controls.Add(bt_btn);
                            this.Controls.Add(bt_rb);


                            label3.BackColor = System.Drawing.Color.White;
                            label7.Size = new System.Drawing.Size(100, 20);
                            label7.BackColor = System.Drawing.Color.White;
                            label7.Text = "Bluetooth";
                            label7.Font = new System.Drawing.Font("Tahoma", 10, FontStyle.Bold);

                            bt_btn.Click += new EventHandler(bt_btn_Click);
                            this.bt_rb.Click += new EventHandler(bt_rb_Click);

                            bt_btn.Image = this.imageButtonList.Images[3];//0.1.2,3.4,5.6
                            bt_btn.PressImage = this.imageButtonList.Images[4];

                            bt_rb.Image0 = this.imageButtonList2.Images[0];//unchecked
                            bt_rb.Image1 = this.imageButtonList2.Images[1];//checked
                            bt_rb.Image0To1 = this.imageButtonList2.Images[2];//toggled to checked
                            bt_rb.Image1To0 = this.imageButtonList2.Images[3];//Toggled to unchecked

                            bt_rb.Size = this.imageButtonList2.ImageSize;
                            bt_btn.Size = this.imageButtonList.ImageSize;

                            label3.SendToBack();

                            // With Wi-Fi present this row starts at label2.Bottom + 1 = 90 in the
                            // QVGA layout; without it, the row starts at 45.
                            if (hasWifi == 1)
                            {
                                label3.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                                label3.Location = new System.Drawing.Point(label1.Left, label2.Bottom + 1);
                                label7.Size = new System.Drawing.Size(100, 20);
                                label7.Location = new System.Drawing.Point(bt_btn.Right + 8, (label3.Height - label7.Height) / 2 + label3.Location.Y);

                                bt_btn.Location = new System.Drawing.Point(label3.Location.X, label3.Location.Y + 1);
                                bt_rb.Location = new System.Drawing.Point(label3.Right - bt_rb.Width, label3.Location.Y + 1);

                            }
                            else
                            {
                                label3.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                                label3.Location = new System.Drawing.Point(label1.Left, label1.Bottom + 1);
                                label7.Size = new System.Drawing.Size(100, 20);
                                label7.Location = new System.Drawing.Point(bt_btn.Right + 8, (label3.Height - label7.Height) / 2 + label3.Location.Y);

                                bt_btn.Location = new System.Drawing.Point(label3.Location.X, label3.Location.Y + 1);
                                bt_rb.Location = new System.Drawing.Point(label3.Right - bt_rb.Width, label3.Location.Y + 1);

                            }


                        }

                        // Cellular row, placed under the lowest existing row: Bluetooth first,
                        // then Wi-Fi, then All. In QVGA that gives y = 135 with all four rows, 90
                        // with only one of Wi-Fi or Bluetooth, and 45 with neither.
                        if (hasPhone > 0)
                        {
                            label4 = new Label();
                            label8 = new Label();

                            phone_btn = new ImageButton();
                            phone_rb = new ImageRadioButton();

                            this.Controls.Add(label4);
                            this.Controls.Add(label8);
                            this.Controls.Add(phone_btn);
                            this.Controls.Add(phone_rb);


                            label4.BackColor = System.Drawing.Color.White;
                            label8.BackColor = System.Drawing.Color.White;
                            label8.Text = "Cellular Data";
                            label8.Font = new System.Drawing.Font("Tahoma", 10, FontStyle.Bold);

                            phone_btn.Click += new EventHandler(phone_btn_Click);
                            this.phone_rb.Click += new EventHandler(phone_rb_Click);

                            phone_btn.Image = this.imageButtonList.Images[5];//0.1.2,3.4,5.6
                            phone_btn.PressImage = this.imageButtonList.Images[6];

                            phone_rb.Image0 = this.imageButtonList2.Images[0];//unchecked
                            phone_rb.Image1 = this.imageButtonList2.Images[1];//checked
                            phone_rb.Image0To1 = this.imageButtonList2.Images[2];//toggled to checked
                            phone_rb.Image1To0 = this.imageButtonList2.Images[3];//Toggled to unchecked

                            phone_rb.Size = this.imageButtonList2.ImageSize;
                            phone_btn.Size = this.imageButtonList.ImageSize;

                            label4.SendToBack();

                            if (hasWifi == 1)
                            {
                                if (hasBT == 1)
                                {
                                    label4.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                                    label4.Location = new System.Drawing.Point(label1.Left, label3.Bottom + 1);
                                    label8.Size = new System.Drawing.Size(100, 20);
                                    label8.Location = new System.Drawing.Point(phone_btn.Right + 8, (label4.Height - label8.Height) / 2 + label4.Location.Y);    

                                    phone_btn.Location = new System.Drawing.Point(label4.Location.X, label4.Location.Y + 1);                                
                                    phone_rb.Location = new System.Drawing.Point(label4.Right - phone_rb.Width, label4.Location.Y + 1);
                                }
                                else
                                {
                                    label4.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                                    label4.Location = new System.Drawing.Point(label1.Left, label2.Bottom + 1);
                                    label8.Size = new System.Drawing.Size(100, 20);
                                    label8.Location = new System.Drawing.Point(phone_btn.Right + 8, (label4.Height - label8.Height) / 2 + label4.Location.Y);    

                                    phone_btn.Location = new System.Drawing.Point(label4.Location.X, label4.Location.Y + 1);                                
                                    phone_rb.Location = new System.Drawing.Point(label4.Right - phone_rb.Width, label4.Location.Y + 1);

                                }
                            }
                            else
                            {
                                if (hasBT == 1)
                                {
                                    label4.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                                    label4.Location = new System.Drawing.Point(label1.Left, label3.Bottom + 1);
                                    label8.Size = new System.Drawing.Size(100, 20);
                                    label8.Location = new System.Drawing.Point(phone_btn.Right + 8, (label4.Height - label8.Height) / 2 + label4.Location.Y);    

                                    phone_btn.Location = new System.Drawing.Point(label4.Location.X, label4.Location.Y + 1);                                
                                    phone_rb.Location = new System.Drawing.Point(label4.Right - phone_rb.Width, label4.Location.Y + 1);

                                }
                                else
                                {
                                    label4.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                                    label4.Location = new System.Drawing.Point(label1.Left, label1.Bottom + 1);
                                    label8.Size = new System.Drawing.Size(100, 20);
                                    label8.Location = new System.Drawing.Point(phone_btn.Right + 8, (label4.Height - label8.Height) / 2 + label4.Location.Y);                                

                                    phone_btn.Location = new System.Drawing.Point(label4.Location.X, label4.Location.Y + 1);
                                    phone_rb.Location = new System.Drawing.Point(label4.Right - phone_rb.Width, label4.Location.Y + 1);
                                }
                            }

                        }
                }
                else//larger than QVGA
                    {
                        // Larger-than-QVGA CE layout: 84-pixel icons and switches give 86-pixel
                        // rows starting at 0, 87, 174 and 261, with 16-point captions in 100 by 20
                        // boxes.
                        this.Size = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Size;

                        imageButtonList.ImageSize = new System.Drawing.Size(84, 84);
                        imageButtonList2.ImageSize = new System.Drawing.Size(84, 84);

                        if (hasAll > 0)
                        {
                            label1 = new Label();
                            label5 = new Label();
                            all_btn = new ImageButton();
                            all_rb = new ImageRadioButton();
                            this.Controls.Add(label1);
                            this.Controls.Add(label5);
                            this.Controls.Add(all_btn);
                            this.Controls.Add(all_rb);
                            label1.BackColor = System.Drawing.Color.White;
                            label1.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                            label1.Location = new System.Drawing.Point(0, 0);
                            label5.BackColor = System.Drawing.Color.White;
                            label5.Text = "All";
                            label5.Font = new System.Drawing.Font("Tahoma", 16, FontStyle.Bold);
                            label5.Size = new System.Drawing.Size(100, 20);
                            this.all_rb.Click += new EventHandler(all_rb_Click);
                            all_btn.Image = this.imageButtonList.Images[0];//0.1.2,3.4,5.6
                            all_rb.Image0 = this.imageButtonList2.Images[0];//unchecked
                            all_rb.Image1 = this.imageButtonList2.Images[1];//checked
                            all_rb.Image0To1 = this.imageButtonList2.Images[2];//toggled to checked
                            all_rb.Image1To0 = this.imageButtonList2.Images[3];//Toggled to unchecked
                            all_rb.Size = this.imageButtonList2.ImageSize;
                            all_btn.Size = this.imageButtonList.ImageSize;
                            all_btn.Location = new System.Drawing.Point(label1.Location.X, label1.Location.Y+1);
                            all_rb.Location = new System.Drawing.Point(label1.Right - all_rb.Width, label1.Location.Y+1);
                            // Here the caption is placed after the icon is positioned: x = 0 + 84
                            // + 8 = 92 and y = (86 - 20) / 2 = 33.
                            label5.Location = new System.Drawing.Point(all_btn.Right + 8, (label1.Height - label5.Height) / 2);
                            label1.SendToBack();
                        }

                        // Wi-Fi row at label1.Bottom + 1 = 87.
                        if (hasWifi > 0)
                        {
                            label2 = new Label();
                            label6 = new Label();

                            wifi_btn = new ImageButton();
                            wifi_rb = new ImageRadioButton();

                            this.Controls.Add(label2);
                            this.Controls.Add(label6);
                            this.Controls.Add(wifi_btn);
                            this.Controls.Add(wifi_rb);

                            label2.BackColor = System.Drawing.Color.White;
                            label2.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                            label2.Location = new System.Drawing.Point(label1.Left, label1.Bottom + 1);
                            label6.BackColor = System.Drawing.Color.White;
                            label6.Text = "Wi-Fi";
                            label6.Font = new System.Drawing.Font("Tahoma", 16, FontStyle.Bold);
                            label6.Size = new System.Drawing.Size(100, 20);
                            wifi_btn.Click += new EventHandler(wifi_btn_Click);
                            this.wifi_rb.Click += new EventHandler(wifi_rb_Click);
                            wifi_btn.Image = this.imageButtonList.Images[1];//0.1.2,3.4,5.6
                            wifi_btn.PressImage = this.imageButtonList.Images[2];
                            wifi_rb.Image0 = this.imageButtonList2.Images[0];//unchecked
                            wifi_rb.Image1 = this.imageButtonList2.Images[1];//checked
                            wifi_rb.Image0To1 = this.imageButtonList2.Images[2];//toggled to checked
                            wifi_rb.Image1To0 = this.imageButtonList2.Images[3];//Toggled to unchecked
                            wifi_rb.Size = this.imageButtonList2.ImageSize;
                            wifi_btn.Size = this.imageButtonList.ImageSize;
                            wifi_btn.Location = new System.Drawing.Point(label2.Location.X, label2.Location.Y + 1);
                            wifi_rb.Location = new System.Drawing.Point(label2.Right - wifi_rb.Width, label2.Location.Y + 1);
                            // The Wi-Fi row's caption y is 33 + 87 = 120.
                            label6.Location = new System.Drawing.Point(wifi_btn.Right + 8, (label2.Height - label6.Height) / 2 + label2.Location.Y);
                            label2.SendToBack();
                        }

                        // Bluetooth row at 174 under Wi-Fi, or at 87 under All.
                        if (hasBT > 0)
                        {
                            label3 = new Label();
                            label7 = new Label();

                            bt_btn = new ImageButton();
                            bt_rb = new ImageRadioButton();

                            this.Controls.Add(label3);
                            this.Controls.Add(label7);
                            this.Controls.Add(bt_btn);
                            this.Controls.Add(bt_rb);

                            label3.BackColor = System.Drawing.Color.White;
                            label7.Size = new System.Drawing.Size(100, 20);
                            label7.BackColor = System.Drawing.Color.White;
                            label7.Text = "Bluetooth";
                            label7.Font = new System.Drawing.Font("Tahoma", 16, FontStyle.Bold);
                            bt_btn.Click += new EventHandler(bt_btn_Click);
                            this.bt_rb.Click += new EventHandler(bt_rb_Click);
                            bt_btn.Image = this.imageButtonList.Images[3];//0.1.2,3.4,5.6
                            bt_btn.PressImage = this.imageButtonList.Images[4];
                            bt_rb.Image0 = this.imageButtonList2.Images[0];//unchecked
                            bt_rb.Image1 = this.imageButtonList2.Images[1];//checked
                            bt_rb.Image0To1 = this.imageButtonList2.Images[2];//toggled to checked
                            bt_rb.Image1To0 = this.imageButtonList2.Images[3];//Toggled to unchecked
                            bt_rb.Size = this.imageButtonList2.ImageSize;
                            bt_btn.Size = this.imageButtonList.ImageSize;
                            label3.SendToBack();
                            if (hasWifi == 1)
                            {
                                label3.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                                label3.Location = new System.Drawing.Point(label1.Left, label2.Bottom + 1);
                                label7.Size = new System.Drawing.Size(100, 20);
                                label7.Location = new System.Drawing.Point(bt_btn.Right + 8, (label3.Height - label7.Height) / 2 + label3.Location.Y);
                                bt_btn.Location = new System.Drawing.Point(label3.Location.X, label3.Location.Y + 1);
                                bt_rb.Location = new System.Drawing.Point(label3.Right - bt_rb.Width, label3.Location.Y + 1);
                            }
                            else
                            {
                                label3.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                                label3.Location = new System.Drawing.Point(label1.Left, label1.Bottom + 1);
                                label7.Size = new System.Drawing.Size(100, 20);
                                label7.Location = new System.Drawing.Point(bt_btn.Right + 8, (label3.Height - label7.Height) / 2 + label3.Location.Y);
                                bt_btn.Location = new System.Drawing.Point(label3.Location.X, label3.Location.Y + 1);
                                bt_rb.Location = new System.Drawing.Point(label3.Right - bt_rb.Width, label3.Location.Y + 1);
                            }
                        }

                        // Cellular row at 261, 174 or 87, depending on which rows above it exist.
                        if (hasPhone > 0)
                        {
                            label4 = new Label();
                            label8 = new Label();

                            phone_btn = new ImageButton();
                            phone_rb = new ImageRadioButton();

                            this.Controls.Add(label4);
                            this.Controls.Add(label8);
                            this.Controls.Add(phone_btn);
                            this.Controls.Add(phone_rb);

                            label4.BackColor = System.Drawing.Color.White;
                            label8.BackColor = System.Drawing.Color.White;
                            label8.Text = "Cellular Data";
                            label8.Font = new System.Drawing.Font("Tahoma", 16, FontStyle.Bold);
                            phone_btn.Click += new EventHandler(phone_btn_Click);
                            this.phone_rb.Click += new EventHandler(phone_rb_Click);
                            phone_btn.Image = this.imageButtonList.Images[5];//0.1.2,3.4,5.6
                            phone_btn.PressImage = this.imageButtonList.Images[6];
                            phone_rb.Image0 = this.imageButtonList2.Images[0];//unchecked
                            phone_rb.Image1 = this.imageButtonList2.Images[1];//checked
                            phone_rb.Image0To1 = this.imageButtonList2.Images[2];//toggled to checked
                            phone_rb.Image1To0 = this.imageButtonList2.Images[3];//Toggled to unchecked
                            phone_rb.Size = this.imageButtonList2.ImageSize;
                            phone_btn.Size = this.imageButtonList.ImageSize;
                            label4.SendToBack();
                            if (hasWifi == 1)
                            {
                                if (hasBT == 1)
                                {
                                    label4.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                                    label4.Location = new System.Drawing.Point(label1.Left, label3.Bottom + 1);
                                    label8.Size = new System.Drawing.Size(100, 20);
                                    label8.Location = new System.Drawing.Point(phone_btn.Right + 8, (label4.Height - label8.Height) / 2 + label4.Location.Y);
                                    phone_btn.Location = new System.Drawing.Point(label4.Location.X, label4.Location.Y + 1);
                                    phone_rb.Location = new System.Drawing.Point(label4.Right - phone_rb.Width, label4.Location.Y + 1);
                                }
                                else
                                {
                                    label4.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                                    label4.Location = new System.Drawing.Point(label1.Left, label2.Bottom + 1);
                                    label8.Size = new System.Drawing.Size(100, 20);
                                    label8.Location = new System.Drawing.Point(phone_btn.Right + 8, (label4.Height - label8.Height) / 2 + label4.Location.Y);
                                    phone_btn.Location = new System.Drawing.Point(label4.Location.X, label4.Location.Y + 1);
                                    phone_rb.Location = new System.Drawing.Point(label4.Right - phone_rb.Width, label4.Location.Y + 1);
                                }
                            }
                            else
                            {
                                if (hasBT == 1)
                                {
                                    label4.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                                    label4.Location = new System.Drawing.Point(label1.Left, label3.Bottom + 1);
                                    label8.Size = new System.Drawing.Size(100, 20);
                                    label8.Location = new System.Drawing.Point(phone_btn.Right + 8, (label4.Height - label8.Height) / 2 + label4.Location.Y);
                                    phone_btn.Location = new System.Drawing.Point(label4.Location.X, label4.Location.Y + 1);
                                    phone_rb.Location = new System.Drawing.Point(label4.Right - phone_rb.Width, label4.Location.Y + 1);

                                }
                                else
                                {
                                    label4.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                                    label4.Location = new System.Drawing.Point(label1.Left, label1.Bottom + 1);
                                    label8.Size = new System.Drawing.Size(100, 20);
                                    label8.Location = new System.Drawing.Point(phone_btn.Right + 8, (label4.Height - label8.Height) / 2 + label4.Location.Y);
                                    phone_btn.Location = new System.Drawing.Point(label4.Location.X, label4.Location.Y + 1);
                                    phone_rb.Location = new System.Drawing.Point(label4.Right - phone_rb.Width, label4.Location.Y + 1);

                                }
                            }
                        }
                    }
            }
            else//platform wm
            {
                // Non-CE QVGA layout; it matches the CE QVGA layout, including the 10-point
                // captions, and keeps the designer menu.
                if (PlatFormInfo.PlatformInfoHelper.GetVGAType() == PlatFormInfo.VGA_TypeEnum.QVGA)
                {
                    this.Size = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Size;

                    imageButtonList.ImageSize = new System.Drawing.Size(42, 42);
                    imageButtonList2.ImageSize = new System.Drawing.Size(42, 42);

                    if (hasAll > 0)
                    {
                        label1 = new Label();
                        label5 = new Label();

                        all_btn = new ImageButton();
                        all_rb = new ImageRadioButton();

                        this.Controls.Add(label1);
                        this.Controls.Add(label5);
                        this.Controls.Add(all_btn);
                        this.Controls.Add(all_rb);

                        label1.BackColor = System.Drawing.Color.White;
                        label1.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                        label1.Location = new System.Drawing.Point(0, 0);

                        label5.BackColor = System.Drawing.Color.White;
                        label5.Text = "All";
                        label5.Font = new System.Drawing.Font("Tahoma", 10, FontStyle.Bold);
                        label5.Size = new System.Drawing.Size(100, 20);

                        label5.Location = new System.Drawing.Point(all_btn.Right + 8, (label1.Height - label5.Height) / 2);

                        this.all_rb.Click += new EventHandler(all_rb_Click);

                        all_btn.Image = this.imageButtonList.Images[0];//0.1.2,3.4,5.6

                        all_rb.Image0 = this.imageButtonList2.Images[0];//unchecked
                        all_rb.Image1 = this.imageButtonList2.Images[1];//checked
                        all_rb.Image0To1 = this.imageButtonList2.Images[2];//toggled to checked
                        all_rb.Image1To0 = this.imageButtonList2.Images[3];//Toggled to unchecked

                        all_btn.Size = this.imageButtonList.ImageSize;
                        all_rb.Size = this.imageButtonList2.ImageSize;

                        all_btn.Location = new System.Drawing.Point(label1.Location.X, label1.Location.Y + 1);
                        all_rb.Location = new System.Drawing.Point(label1.Right - all_rb.Width, label1.Location.Y + 1);

                        label1.SendToBack();
                    }

                    if (hasWifi > 0)
                    {

                        label2 = new Label();
                        label6 = new Label();

                        wifi_btn = new ImageButton();
                        wifi_rb = new ImageRadioButton();

                        this.Controls.Add(label2);
                        this.Controls.Add(label6);
                        this.Controls.Add(wifi_btn);
                        this.Controls.Add(wifi_rb);

                        label2.BackColor = System.Drawing.Color.White;
                        label2.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                        label2.Location = new System.Drawing.Point(label1.Left, label1.Bottom + 1);

                        label6.BackColor = System.Drawing.Color.White;
                        label6.Text = "Wi-Fi";
                        label6.Font = new System.Drawing.Font("Tahoma", 10, FontStyle.Bold);
                        label6.Size = new System.Drawing.Size(100, 20);

                        label6.Location = new System.Drawing.Point(wifi_btn.Right + 8, (label2.Height - label6.Height) / 2 + label2.Location.Y);

                        wifi_btn.Click += new EventHandler(wifi_btn_Click);
                        this.wifi_rb.Click += new EventHandler(wifi_rb_Click);

                        wifi_btn.Image = this.imageButtonList.Images[1];//0.1.2,3.4,5.6
                        wifi_btn.PressImage = this.imageButtonList.Images[2];

                        wifi_rb.Image0 = this.imageButtonList2.Images[0];//unchecked
                        wifi_rb.Image1 = this.imageButtonList2.Images[1];//checked
                        wifi_rb.Image0To1 = this.imageButtonList2.Images[2];//toggled to checked
                        wifi_rb.Image1To0 = this.imageButtonList2.Images[3];//Toggled to unchecked

                        wifi_btn.Size = this.imageButtonList.ImageSize;
                        wifi_rb.Size = this.imageButtonList2.ImageSize;

                        wifi_btn.Location = new System.Drawing.Point(label2.Location.X, label2.Location.Y + 1);
                        wifi_rb.Location = new System.Drawing.Point(label2.Right - wifi_rb.Width, label2.Location.Y + 1);

                        label2.SendToBack();

                    }

                    if (hasBT > 0)
                    {
                        label3 = new Label();
                        label7 = new Label();

                        bt_btn = new ImageButton();
                        bt_rb = new ImageRadioButton();

                        this.Controls.Add(label3);
                        this.Controls.Add(label7);
                        this.Controls.Add(bt_btn);
                        this.Controls.Add(bt_rb);


                        label3.BackColor = System.Drawing.Color.White;
                        label7.Size = new System.Drawing.Size(100, 20);
                        label7.BackColor = System.Drawing.Color.White;
                        label7.Text = "Bluetooth";
                        label7.Font = new System.Drawing.Font("Tahoma", 10, FontStyle.Bold);

                        bt_btn.Click += new EventHandler(bt_btn_Click);
                        this.bt_rb.Click += new EventHandler(bt_rb_Click);

                        bt_btn.Image = this.imageButtonList.Images[3];//0.1.2,3.4,5.6
                        bt_btn.PressImage = this.imageButtonList.Images[4];

                        bt_rb.Image0 = this.imageButtonList2.Images[0];//unchecked
                        bt_rb.Image1 = this.imageButtonList2.Images[1];//checked
                        bt_rb.Image0To1 = this.imageButtonList2.Images[2];//toggled to checked
                        bt_rb.Image1To0 = this.imageButtonList2.Images[3];//Toggled to unchecked

                        bt_rb.Size = this.imageButtonList2.ImageSize;
                        bt_btn.Size = this.imageButtonList.ImageSize;

                        label3.SendToBack();

                        if (hasWifi == 1)
                        {
                            label3.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                            label3.Location = new System.Drawing.Point(label1.Left, label2.Bottom + 1);
                            label7.Size = new System.Drawing.Size(100, 20);
                            label7.Location = new System.Drawing.Point(bt_btn.Right + 8, (label3.Height - label7.Height) / 2 + label3.Location.Y);

                            bt_btn.Location = new System.Drawing.Point(label3.Location.X, label3.Location.Y + 1);
                            bt_rb.Location = new System.Drawing.Point(label3.Right - bt_rb.Width, label3.Location.Y + 1);

                        }
                        else
                        {
                            label3.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                            label3.Location = new System.Drawing.Point(label1.Left, label1.Bottom + 1);
                            label7.Size = new System.Drawing.Size(100, 20);
                            label7.Location = new System.Drawing.Point(bt_btn.Right + 8, (label3.Height - label7.Height) / 2 + label3.Location.Y);

                            bt_btn.Location = new System.Drawing.Point(label3.Location.X, label3.Location.Y + 1);
                            bt_rb.Location = new System.Drawing.Point(label3.Right - bt_rb.Width, label3.Location.Y + 1);

                        }


                    }

                    if (hasPhone > 0)
                    {
                        label4 = new Label();
                        label8 = new Label();

                        phone_btn = new ImageButton();
                        phone_rb = new ImageRadioButton();

                        this.Controls.Add(label4);
                        this.Controls.Add(label8);
                        this.Controls.Add(phone_btn);
                        this.Controls.Add(phone_rb);


                        label4.BackColor = System.Drawing.Color.White;
                        label8.BackColor = System.Drawing.Color.White;
                        label8.Text = "Cellular Data";
                        label8.Font = new System.Drawing.Font("Tahoma", 10, FontStyle.Bold);

                        phone_btn.Click += new EventHandler(phone_btn_Click);
                        this.phone_rb.Click += new EventHandler(phone_rb_Click);

                        phone_btn.Image = this.imageButtonList.Images[5];//0.1.2,3.4,5.6
                        phone_btn.PressImage = this.imageButtonList.Images[6];

                        phone_rb.Image0 = this.imageButtonList2.Images[0];//unchecked
                        phone_rb.Image1 = this.imageButtonList2.Images[1];//checked
                        phone_rb.Image0To1 = this.imageButtonList2.Images[2];//toggled to checked
                        phone_rb.Image1To0 = this.imageButtonList2.Images[3];//Toggled to unchecked

                        phone_rb.Size = this.imageButtonList2.ImageSize;
                        phone_btn.Size = this.imageButtonList.ImageSize;

                        label4.SendToBack();

                        if (hasWifi == 1)
                        {
                            if (hasBT == 1)
                            {
                                label4.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                                label4.Location = new System.Drawing.Point(label1.Left, label3.Bottom + 1);
                                label8.Size = new System.Drawing.Size(100, 20);
                                label8.Location = new System.Drawing.Point(phone_btn.Right + 8, (label4.Height - label8.Height) / 2 + label4.Location.Y);

                                phone_btn.Location = new System.Drawing.Point(label4.Location.X, label4.Location.Y + 1);
                                phone_rb.Location = new System.Drawing.Point(label4.Right - phone_rb.Width, label4.Location.Y + 1);
                            }
                            else
                            {
                                label4.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                                label4.Location = new System.Drawing.Point(label1.Left, label2.Bottom + 1);
                                label8.Size = new System.Drawing.Size(100, 20);
                                label8.Location = new System.Drawing.Point(phone_btn.Right + 8, (label4.Height - label8.Height) / 2 + label4.Location.Y);

                                phone_btn.Location = new System.Drawing.Point(label4.Location.X, label4.Location.Y + 1);
                                phone_rb.Location = new System.Drawing.Point(label4.Right - phone_rb.Width, label4.Location.Y + 1);

                            }
                        }
                        else
                        {
                            if (hasBT == 1)
                            {
                                label4.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                                label4.Location = new System.Drawing.Point(label1.Left, label3.Bottom + 1);
                                label8.Size = new System.Drawing.Size(100, 20);
                                label8.Location = new System.Drawing.Point(phone_btn.Right + 8, (label4.Height - label8.Height) / 2 + label4.Location.Y);

                                phone_btn.Location = new System.Drawing.Point(label4.Location.X, label4.Location.Y + 1);
                                phone_rb.Location = new System.Drawing.Point(label4.Right - phone_rb.Width, label4.Location.Y + 1);

                            }
                            else
                            {
                                label4.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                                label4.Location = new System.Drawing.Point(label1.Left, label1.Bottom + 1);
                                label8.Size = new System.Drawing.Size(100, 20);
                                label8.Location = new System.Drawing.Point(phone_btn.Right + 8, (label4.Height - label8.Height) / 2 + label4.Location.Y);

                                phone_btn.Location = new System.Drawing.Point(label4.Location.X, label4.Location.Y + 1);
                                phone_rb.Location = new System.Drawing.Point(label4.Right - phone_rb.Width, label4.Location.Y + 1);

                            }
                        }
                    }
                }
                else//larger than QVGA
                {
                    // Non-CE larger layout: the same 86-pixel rows, but with 8-point captions in
                    // 150 by 25 boxes.
                    this.Size = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Size;

                    imageButtonList.ImageSize = new System.Drawing.Size(84, 84);
                    imageButtonList2.ImageSize = new System.Drawing.Size(84, 84);

                    if (hasAll > 0)
                    {
                        label1 = new Label();
                        label5 = new Label();

                        all_btn = new ImageButton();
                        all_rb = new ImageRadioButton();

                        this.Controls.Add(label1);
                        this.Controls.Add(label5);
                        this.Controls.Add(all_btn);
                        this.Controls.Add(all_rb);

                        label1.BackColor = System.Drawing.Color.White;
                        label1.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                        label1.Location = new System.Drawing.Point(0, 0);

                        label5.BackColor = System.Drawing.Color.White;
                        label5.Text = "All";
                        label5.Font = new System.Drawing.Font("Tahoma", 8, FontStyle.Bold);
                        label5.Size = new System.Drawing.Size(150, 25);

                        this.all_rb.Click += new EventHandler(all_rb_Click);

                        all_btn.Image = this.imageButtonList.Images[0];//0.1.2,3.4,5.6

                        all_rb.Image0 = this.imageButtonList2.Images[0];//unchecked
                        all_rb.Image1 = this.imageButtonList2.Images[1];//checked
                        all_rb.Image0To1 = this.imageButtonList2.Images[2];//toggled to checked
                        all_rb.Image1To0 = this.imageButtonList2.Images[3];//Toggled to unchecked

                        all_rb.Size = this.imageButtonList2.ImageSize;
                        all_btn.Size = this.imageButtonList.ImageSize;

                        all_btn.Location = new System.Drawing.Point(label1.Location.X, label1.Location.Y + 1);
                        all_rb.Location = new System.Drawing.Point(label1.Right - all_rb.Width, label1.Location.Y + 1);

                        // Caption centred in the 86-pixel strip at (86 - 25) / 2 = 30 after
                        // integer division, with x = 92.
                        label5.Location = new System.Drawing.Point(all_btn.Right + 8, (label1.Height - label5.Height) / 2);

                        label1.SendToBack();
                    }

                    // Wi-Fi row under the All row at y = 87; its caption y is 30 + 87 = 117.
                    if (hasWifi > 0)
                    {
                        label2 = new Label();
                        label6 = new Label();

                        wifi_btn = new ImageButton();
                        wifi_rb = new ImageRadioButton();

                        this.Controls.Add(label2);
                        this.Controls.Add(label6);
                        this.Controls.Add(wifi_btn);
                        this.Controls.Add(wifi_rb);

                        label2.BackColor = System.Drawing.Color.White;
                        label2.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                        label2.Location = new System.Drawing.Point(label1.Left, label1.Bottom + 1);

                        label6.BackColor = System.Drawing.Color.White;
                        label6.Text = "Wi-Fi";
                        label6.Font = new System.Drawing.Font("Tahoma", 8, FontStyle.Bold);
                        label6.Size = new System.Drawing.Size(150, 25);

                        wifi_btn.Click += new EventHandler(wifi_btn_Click);
                        this.wifi_rb.Click += new EventHandler(wifi_rb_Click);

                        wifi_btn.Image = this.imageButtonList.Images[1];//0.1.2,3.4,5.6
                        wifi_btn.PressImage = this.imageButtonList.Images[2];

                        wifi_rb.Image0 = this.imageButtonList2.Images[0];//unchecked
                        wifi_rb.Image1 = this.imageButtonList2.Images[1];//checked
                        wifi_rb.Image0To1 = this.imageButtonList2.Images[2];//toggled to checked
                        wifi_rb.Image1To0 = this.imageButtonList2.Images[3];//Toggled to unchecked

                        wifi_rb.Size = this.imageButtonList2.ImageSize;
                        wifi_btn.Size = this.imageButtonList.ImageSize;

                        wifi_btn.Location = new System.Drawing.Point(label2.Location.X, label2.Location.Y + 1);
                        wifi_rb.Location = new System.Drawing.Point(label2.Right - wifi_rb.Width, label2.Location.Y + 1);

                        label6.Location = new System.Drawing.Point(wifi_btn.Right + 8, (label2.Height - label6.Height) / 2 + label2.Location.Y);
                        label2.SendToBack();
                    }

                    // Bluetooth row, placed under Wi-Fi when present and under All otherwise, as
                    // in the other layouts.
                    if (hasBT > 0)
                    {
                        label3 = new Label();
                        label7 = new Label();

                        bt_btn = new ImageButton();
                        bt_rb = new ImageRadioButton();

                        this.Controls.Add(label3);
                        this.Controls.Add(label7);
                        this.Controls.Add(bt_btn);
                        this.Controls.Add(bt_rb);

                        label3.BackColor = System.Drawing.Color.White;
                        label7.Size = new System.Drawing.Size(150, 25);
                        label7.BackColor = System.Drawing.Color.White;
                        label7.Text = "Bluetooth";
                        label7.Font = new System.Drawing.Font("Tahoma", 8, FontStyle.Bold);

                        bt_btn.Click += new EventHandler(bt_btn_Click);
                        this.bt_rb.Click += new EventHandler(bt_rb_Click);

                        bt_btn.Image = this.imageButtonList.Images[3];//0.1.2,3.4,5.6
                        bt_btn.PressImage = this.imageButtonList.Images[4];

                        bt_rb.Image0 = this.imageButtonList2.Images[0];//unchecked
                        bt_rb.Image1 = this.imageButtonList2.Images[1];//checked
                        bt_rb.Image0To1 = this.imageButtonList2.Images[2];//toggled to checked
                        bt_rb.Image1To0 = this.imageButtonList2.Images[3];//Toggled to unchecked

                        bt_rb.Size = this.imageButtonList2.ImageSize;
                        bt_btn.Size = this.imageButtonList.ImageSize;

                        label3.SendToBack();
                        if (hasWifi == 1)
                        {
                            label3.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                            label3.Location = new System.Drawing.Point(label1.Left, label2.Bottom + 1);
                            label7.Size = new System.Drawing.Size(150, 25);
                            label7.Location = new System.Drawing.Point(bt_btn.Right + 8, (label3.Height - label7.Height) / 2 + label3.Location.Y);

                            bt_btn.Location = new System.Drawing.Point(label3.Location.X, label3.Location.Y + 1);
                            bt_rb.Location = new System.Drawing.Point(label3.Right - bt_rb.Width, label3.Location.Y + 1);
                        }
                        else
                        {
                            label3.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                            label3.Location = new System.Drawing.Point(label1.Left, label1.Bottom + 1);
                            label7.Size = new System.Drawing.Size(150, 25);
                            label7.Location = new System.Drawing.Point(bt_btn.Right + 8, (label3.Height - label7.Height) / 2 + label3.Location.Y);

                            bt_btn.Location = new System.Drawing.Point(label3.Location.X, label3.Location.Y + 1);
                            bt_rb.Location = new System.Drawing.Point(label3.Right - bt_rb.Width, label3.Location.Y + 1);
                        }
                    }

                    // Cellular row, placed under the lowest existing row above it.
                    if (hasPhone > 0)
                    {
                        label4 = new Label();
                        label8 = new Label();

                        phone_btn = new ImageButton();
                        phone_rb = new ImageRadioButton();

                        this.Controls.Add(label4);
                        this.Controls.Add(label8);
                        this.Controls.Add(phone_btn);
                        this.Controls.Add(phone_rb);

                        label4.BackColor = System.Drawing.Color.White;
                        label8.BackColor = System.Drawing.Color.White;
                        label8.Text = "Cellular Data";
                        label8.Font = new System.Drawing.Font("Tahoma", 8, FontStyle.Bold);

                        phone_btn.Click += new EventHandler(phone_btn_Click);
                        this.phone_rb.Click += new EventHandler(phone_rb_Click);

                        phone_btn.Image = this.imageButtonList.Images[5];//0.1.2,3.4,5.6
                        phone_btn.PressImage = this.imageButtonList.Images[6];

                        phone_rb.Image0 = this.imageButtonList2.Images[0];//unchecked
                        phone_rb.Image1 = this.imageButtonList2.Images[1];//checked
                        phone_rb.Image0To1 = this.imageButtonList2.Images[2];//toggled to checked
                        phone_rb.Image1To0 = this.imageButtonList2.Images[3];//Toggled to unchecked

                        phone_rb.Size = this.imageButtonList2.ImageSize;
                        phone_btn.Size = this.imageButtonList.ImageSize;

                        label4.SendToBack();
                        if (hasWifi == 1)
                        {
                            if (hasBT == 1)
                            {
                                label4.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                                label4.Location = new System.Drawing.Point(label1.Left, label3.Bottom + 1);
                                label8.Size = new System.Drawing.Size(150, 25);
                                label8.Location = new System.Drawing.Point(phone_btn.Right + 8, (label4.Height - label8.Height) / 2 + label4.Location.Y);

                                phone_btn.Location = new System.Drawing.Point(label4.Location.X, label4.Location.Y + 1);
                                phone_rb.Location = new System.Drawing.Point(label4.Right - phone_rb.Width, label4.Location.Y + 1);
                            }
                            else
                            {
                                label4.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                                label4.Location = new System.Drawing.Point(label1.Left, label2.Bottom + 1);
                                label8.Size = new System.Drawing.Size(150, 25);
                                label8.Location = new System.Drawing.Point(phone_btn.Right + 8, (label4.Height - label8.Height) / 2 + label4.Location.Y);

                                phone_btn.Location = new System.Drawing.Point(label4.Location.X, label4.Location.Y + 1);
                                phone_rb.Location = new System.Drawing.Point(label4.Right - phone_rb.Width, label4.Location.Y + 1);
                            }
                        }
                        else
                        {
                            if (hasBT == 1)
                            {
                                label4.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                                label4.Location = new System.Drawing.Point(label1.Left, label3.Bottom + 1);
                                label8.Size = new System.Drawing.Size(150, 25);
                                label8.Location = new System.Drawing.Point(phone_btn.Right + 8, (label4.Height - label8.Height) / 2 + label4.Location.Y);

                                phone_btn.Location = new System.Drawing.Point(label4.Location.X, label4.Location.Y + 1);
                                phone_rb.Location = new System.Drawing.Point(label4.Right - phone_rb.Width, label4.Location.Y + 1);

                            }
                            else
                            {
                                label4.Size = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width - 2, this.imageButtonList.ImageSize.Height + 2);
                                label4.Location = new System.Drawing.Point(label1.Left, label1.Bottom + 1);
                                label8.Size = new System.Drawing.Size(150, 25);
                                label8.Location = new System.Drawing.Point(phone_btn.Right + 8, (label4.Height - label8.Height) / 2 + label4.Location.Y);

                                phone_btn.Location = new System.Drawing.Point(label4.Location.X, label4.Location.Y + 1);
                                phone_rb.Location = new System.Drawing.Point(label4.Right - phone_rb.Width, label4.Location.Y + 1);
                            }
                        }
                    }
                }
            }
        }
      
        /// <summary>
        /// Cuts gstr at its first NUL character, so "AB\0\0" becomes "AB". A string with no NUL, or
        /// an empty string, is left unchanged.
        /// </summary>
        private static void getsubstring(ref string gstr)
        {
            for (int i = 0; i < gstr.Length; i++)
            {
                // Substring(i, 1) compares one character at a time, and the loop stops at the
                // first match.
                if (gstr.Substring(i, 1) == "\0")
                {
                    gstr = gstr.Substring(0, i);
                    break;
                }
            }

        }

        /// <summary>
        /// Signals an event handle through the Win32 EventModify wrapper with EVENT_SET and returns
        /// its bool result.
        /// </summary>
        private bool SetEvent(IntPtr hEvent)
       {
            return Win32.EventModify(hEvent, Win32.EVENT_SET);
         }

        #endregion
        /// <summary>
        /// Private message number handled in WndProc; receiving it cuts WWAN power and turns the
        /// timer on.
        /// </summary>
        private const int WM_APP = 0x8001;
        /// <summary>
        /// Index passed to GetWindowLong and SetWindowLong to read and replace the window
        /// procedure.
        /// </summary>
        private const Int32 GWL_WNDPROC = -4;
        /// <summary>
        /// WM_SETTINGCHANGE message number; WndProc passes this message on like any other.
        /// </summary>
        private const int WM_SETTINGCHANGE = 0x001a;
        /// <summary>
        /// Previous window procedure, captured in WirelessManager_Load; every message is forwarded
        /// to it.
        /// </summary>
        private static IntPtr oldWndProc = IntPtr.Zero;
        /// <summary>
        /// Holds the managed delegate whose function pointer is installed as the window procedure.
        /// Keeping it in a field stops the garbage collector from freeing it while native code
        /// still calls it.
        /// </summary>
        private static WndProcDelegate newWndProc;
        /// <summary>
        /// Standard close-window message, sent to the GPRS-Connect and BT-Connect helper windows.
        /// </summary>
        private static UInt32 WM_CLOSE = 0x10;
        /// <summary>
        /// Set to IntPtr.Zero in WirelessManager_Load and passed there as the first argument to
        /// CreateEvent.
        /// </summary>
        public IntPtr closeWWAN;

        /// <summary>
        /// Signature of a native window procedure, used for newWndProc.
        /// </summary>
        private delegate IntPtr WndProcDelegate(IntPtr hWnd, UInt32 msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container when disposing and it is non-null; the base form
            // then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the menu and timer and wires Load and Closed. The constructor calls it before
        /// InitUI, because InitUI disposes mainMenu1 on CE and the timer must exist before any
        /// Switch method touches it.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.timer1 = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            //
            // WirelessManager
            //           
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "WirelessManager";
            this.Text = "Wireless Manager";
            this.Load += new System.EventHandler(this.WirelessManager_Load);
            this.Closed += new EventHandler(WirelessManager_Closed);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Subclassed window procedure, installed in WirelessManager_Load. On WM_APP it cuts WWAN
        /// power and turns the timer on. Every message, including WM_APP, then goes to the previous
        /// procedure through CallWindowProc.
        /// </summary>
        public IntPtr WndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            if (msg == WM_APP)//0x8001
            {

                this.CloseGPRSPower();
                this.timer1.Enabled = true;

            }
            // Forwarding lets the form keep painting and handling input; returning without it
            // would swallow every message.
            return Win32.CallWindowProc(oldWndProc, this.Handle, msg, wParam, lParam);

        }
        /// <summary>
        /// Runs once the window handle exists. It subclasses the window, creates the named event,
        /// reads each present radio's power into its switch, refreshes the cache and the All
        /// switch, and then starts the 3-second poll.
        /// </summary>
        private void WirelessManager_Load(object sender, EventArgs e)
        {
            // The delegate is stored in the static field before its pointer is handed to
            // SetWindowLong.
            newWndProc = new WndProcDelegate(WndProc);
            // The old procedure must be read before SetWindowLong replaces it, since WndProc
            // forwards to it.
            oldWndProc = Win32.GetWindowLong(this.Handle, GWL_WNDPROC);
            Win32.SetWindowLong(Handle, GWL_WNDPROC, Marshal.GetFunctionPointerForDelegate(newWndProc));
            closeWWAN = IntPtr.Zero ;
            // Creates or opens an event named CLOSEWWAN, with both flag arguments false; the
            // returned handle is not stored.
            Win32.CreateEvent(closeWWAN,false, false, "CLOSEWWAN");

            // Same configuration digit as hasBT, so bt_btn and bt_rb exist whenever this branch
            // runs.
            char a = deviceID[2];
            if (Convert.ToInt32(a.ToString()) > 0)//whether BT test optoin is enabled 
            {
                this.bt_btn.Visible = true;//in the machine, bt power is opened
                nativeResult = Member.GetBTPower(ref btPower);
                if (nativeResult == 1)
                {
                    if (btPower == 1)//bt power was opened,UI was checked refer to power 
                    {
                        this.bt_rb.Checked = true;
                    }
                    else
                    {
                        this.bt_rb.Checked = false;
                    }
                }
                else
                {
                    MessageBox.Show("GetBTPower fail");
                }
            }

            char b = deviceID[3];
            if (Convert.ToInt32(b.ToString()) > 0)
            {
                this.wifi_btn.Visible = true;//in the machine, wifi power is opened
                // Any non-zero Wi-Fi reading counts as on here, while timer1_Tick checks for
                // exactly 1. A failed read clears the switch as well as showing a message.
                nativeResult = Member.GetWiFiPower(ref wifiPower);
                if (nativeResult == 1)
                {
                    if (wifiPower > 0)//Wifi power was opened,UI was checked refer to power 
                    {
                        wifi_rb.Checked = true;
                    }
                    else
                    {
                        wifi_rb.Checked = false;
                    }
                }
                else
                {
                    MessageBox.Show("Wifi module power status fail");
                    wifi_rb.Checked = false;
                }
            }

            char c = deviceID[7]; //whether wwan power is opened
            if (Convert.ToInt32(c.ToString()) > 0)
            {
                // Values other than 0 and 1 leave phone_rb unchanged.
                nativeResult = Member.GetWWANPower(ref phonePower);
                if (nativeResult == 1)
                {
                    if (1 == phonePower)//wwan power was opened,UI was checked refer to power 
                    {
                        this.phone_rb.Checked = true;
                    }
                    else if (0 == phonePower)
                    {
                        this.phone_rb.Checked = false;
                    }
                }
                else
                {
                    MessageBox.Show("GetWWANPower fail");
                }
            }

            // The cache is read again after the individual reads above, and the All switch is set
            // from the rows' final state.
            GetAllPowerStatus();
            CheckAllPowerButtonState();
            // Tick is wired only here, after the initial state is set, so the first poll comes
            // 3000 ms after Load.
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // Polls every 3000 ms.
            this.timer1.Interval = 3000;
            this.timer1.Enabled = true;//change UI according to the Power Status            
        }

        /// <summary>
        /// Poll: rereads every present radio and makes its switch match the cached byte. For
        /// Bluetooth and cellular it also keeps the helper process in step. Power on starts
        /// BT_Connect.exe or GPRSConnect.exe when its window is missing, and power off sends
        /// WM_CLOSE to the window when it is open. Finally the All switch is recomputed.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // GetAllPowerStatus zeroes each byte before reading it, so a read that does not write
            // 1 leads to the off handling below, including closing the helper window.
            GetAllPowerStatus();
            if (hasBT == 1)
            {
                if (btPower == 1)
                {
                    this.bt_rb.Checked = true;
                    if (this.btConnect.Exists)
                    {
                        // Starting BT_Connect.exe only when no BT-Connect window exists keeps each
                        // tick from launching it again every 3 seconds.
                        if (Win32.FindWindow(null, "BT-Connect") == IntPtr.Zero)
                        {
                            Process.Start(@"\Windows\BT_Connect.exe", "");
                        }
                    }
                }
                else
                {
                    this.bt_rb.Checked = false;
                    if (this.btConnect.Exists)
                    {
                        // Off: the helper window is closed only if it is found.
                        IntPtr iBT = Win32.FindWindow(null, "BT-Connect");
                        if (iBT != IntPtr.Zero)
                        {
                            Win32.SendMessage(iBT, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                        }
                    }
                }
            }
            if (hasWifi == 1)
            {
                // Only a reading of exactly 1 counts as on here.
                if (wifiPower == 1)
                {
                    this.wifi_rb.Checked = true;
                }
                else
                {
                    this.wifi_rb.Checked = false;
                }
            }
            if (hasPhone == 1)
            {
                if (phonePower == 1)
                {
                    this.phone_rb.Checked = true;
                    if (this.gprsConnect.Exists)
                    {
                        // Same guard as for Bluetooth: GPRSConnect.exe is started only when no
                        // GPRS-Connect window is open.
                        IntPtr iGPRS = Win32.FindWindow(null, "GPRS-Connect");
                        if (iGPRS == IntPtr.Zero)
                        {
                            Process.Start(@"\Windows\GPRSConnect.exe", "");
                        }
                    }
                }
                else
                {
                    this.phone_rb.Checked = false;
                    if (this.gprsConnect.Exists)
                    {
                        IntPtr iGPRS = Win32.FindWindow(null, "GPRS-Connect");
                        if (iGPRS != IntPtr.Zero)
                        {
                            Win32.SendMessage(iGPRS, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                        }
                    }
                }
            }

            CheckAllPowerButtonState();
        }

        #region OtherMethod
        /// <summary>
        /// Writes back the G-sensor orientation and auto-suspend values saved in the constructor,
        /// undoing the zeroing done there.
        /// </summary>
        private void WirelessManager_Closed(object sender, EventArgs e)
        {
            Member.SetGSensorOrientation(or_state);
            Member.SetGSensorAutoSuspend(susp_state);
        }
        #endregion
    }
}
