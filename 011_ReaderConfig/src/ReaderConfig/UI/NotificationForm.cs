/*
 * Edits the scanner's good-read notifications: the LED, vibration length, beep sound and, where
 * supported, a repeat reminder played from a WAV file. The constructor reads a Notification object
 * first, because the layout built next depends on whether RepeatReminder is NotSupport. In that
 * case the repeat check box, path label, path box and browse button are never created and stay
 * null. The Load handler copies stored values into the controls, the browse button fills the path,
 * and Apply validates the input, copies the controls back and calls WriteValue once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TaltaTo.Mobile.Controls;
using TaltaTo.Mobile.Utility;
using TaltaTo.Reader.Barcode;
namespace ReaderConfig.UI
{
    #region 閃燈震動設定物件
    public class NotificationForm : Form
    {
        #region 設定物件
        /// <summary>
        /// Read once in the constructor, and written only by mnu_apply_Click.
        /// </summary>
        private Notification mNotify;
        #endregion
        #region 程式宣告區段
        private static ReaderManager mManager = ReaderManager.getInstance();
        Setting.LanguageSetting language = Helper.File.Setting.AbstractXMLSetting<Setting.LanguageSetting>.GetInstance();
        #endregion
        #region 元件宣告區段
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnu_apply;
        private System.Windows.Forms.MenuItem mnu_cancel;
        private Label lbl_classify1;
        private Label lbl_classify2;
        private Label lbl_classify3;
        private Label label1;
        private Label label2;
        private Label label3;
        private ComboBox cbo_sound;
        private ComboBox cbo_vibrator;
        private SimpleCheckBox chk_led;
        /// <summary>
        /// Null whenever RepeatReminder is NotSupport, so the load and apply handlers test it
        /// before touching it, txt_path or btn_path.
        /// </summary>
        private SimpleCheckBox chk_wav;
        private TextBox txt_path;
        private Button btn_path;
        #endregion

        public NotificationForm()
        {
            InitializeComponent();
            mNotify = new Notification();
            // ReadValue must run before InitializeUIConrols, which uses RepeatReminder to choose
            // the header width and decide whether to build the WAV controls.
            mNotify.ReadValue();
            InitializeUIConrols();
            this.MaximizeBox = false;
        }

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼
        /// <summary>
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnu_apply = new System.Windows.Forms.MenuItem();
            this.mnu_cancel = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnu_apply);
            this.mainMenu1.MenuItems.Add(this.mnu_cancel);
            // 
            // mnu_apply
            // 
            this.mnu_apply.Text = "Apply";
            this.mnu_apply.Click += new System.EventHandler(this.mnu_apply_Click);
            // 
            // mnu_cancel
            // 
            this.mnu_cancel.Text = "Cancel";
            this.mnu_cancel.Click += new System.EventHandler(this.mnu_cancel_Click);
            // 
            // NotificationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "NotificationForm";
            this.Load += new System.EventHandler(this.NotificationForm_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #region 初始化介面區段
        public void InitializeUIConrols()
        {
            //let form fits in the Pocket PC display
            Platform.PlatformID pf = Platform.GetID();
            DeviceModel dm = Platform.GetModelID();

            ReaderLayout layout = Global.getInstance().GetLayout;

            // Running y coordinate, starting at the top. On CE 5, 6 and 7 the form is maximized
            // and the controls start 29 * layout.Ratio lower, for example 58 with a ratio of 2,
            // and each row then adds layout.Space.
            int vPos = 0;
            //CK0 don't use SIP,so it need to move the position of windows down.
            if ((pf == Platform.PlatformID.PID_CE_5) || (pf == Platform.PlatformID.PID_CE_6) || (pf == Platform.PlatformID.PID_CE_7))
            {
                this.WindowState = FormWindowState.Maximized;
                vPos += 29 * layout.Ratio;
            }

            Size newSize;
            // Sets the width of the grey section headers. Without a repeat reminder they use the
            // full title size; otherwise they are 20 narrower on TalvaVel_CP55 and 15 narrower on
            // every other model, so a 240-wide title becomes 220 or 225. The height is unchanged.
            if (mNotify.RepeatReminder == Enable_State.NotSupport)
            {
                newSize = layout.Title;
            }
            else
            {
                if (dm == DeviceModel.TalvaVel_CP55)
                { newSize = new System.Drawing.Size(layout.Title.Width - 20, layout.Title.Height); }
                else if (dm == DeviceModel.TalvaVel_CP60)
                { newSize = new System.Drawing.Size(layout.Title.Width - 15, layout.Title.Height); }
                else
                { newSize = new System.Drawing.Size(layout.Title.Width - 15, layout.Title.Height); }
            }
                

            lbl_classify1 = new Label();
            lbl_classify1.BackColor = Color.Gray;
            lbl_classify1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            lbl_classify1.Location = new System.Drawing.Point(2, vPos);
            lbl_classify1.Name = "lbl_classify1";
            lbl_classify1.Size = newSize;
            lbl_classify1.Text = language.STR_VisualIndicator;
            this.Controls.Add(lbl_classify1);
            vPos += layout.Space;

            chk_led = new TaltaTo.Mobile.Controls.SimpleCheckBox();
            chk_led.Location = new System.Drawing.Point(5, vPos);
            chk_led.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            chk_led.Name = "chk_led";
            chk_led.Size = layout.Label;
            chk_led.TabIndex = 0;
            chk_led.Text = language.STR_LEDContent;
            this.Controls.Add(chk_led);
            vPos += layout.Space;

            lbl_classify2 = new Label();
            lbl_classify2.BackColor = Color.Gray;
            lbl_classify2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            lbl_classify2.Location = new System.Drawing.Point(2, vPos);
            lbl_classify2.Name = "lbl_classify2";
            lbl_classify2.Size = newSize;
            lbl_classify2.Text = language.STR_Vibrator;
            this.Controls.Add(lbl_classify2);
            vPos += layout.Space;

            label1 = new System.Windows.Forms.Label();
            label1.Location = new System.Drawing.Point(5, vPos);
            label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            label1.Name = "label1";
            label1.Size = layout.Label;
            label1.Text = language.STR_VibratorContent;
            this.Controls.Add(label1);
            vPos += layout.Space;

            cbo_vibrator = new System.Windows.Forms.ComboBox();
            cbo_vibrator.Location = new System.Drawing.Point(5, vPos);
            cbo_vibrator.Name = "cbo_vibrator";
            cbo_vibrator.Size = layout.Label;
            cbo_vibrator.TabIndex = 1; 
            this.Controls.Add(cbo_vibrator);
            // Ten items give indexes 0 to 9. Index 0 means vibration off, and index n is stored as
            // VibrationTime n.
            cbo_vibrator.Items.Add(language.STR_Second0);
            cbo_vibrator.Items.Add(language.STR_Second1);
            cbo_vibrator.Items.Add(language.STR_Second2);
            cbo_vibrator.Items.Add(language.STR_Second3);
            cbo_vibrator.Items.Add(language.STR_Second4);
            cbo_vibrator.Items.Add(language.STR_Second5);
            cbo_vibrator.Items.Add(language.STR_Second6);
            cbo_vibrator.Items.Add(language.STR_Second7);
            cbo_vibrator.Items.Add(language.STR_Second8);
            cbo_vibrator.Items.Add(language.STR_Second9);
            vPos += layout.Space;

            lbl_classify3 = new Label();
            lbl_classify3.BackColor = Color.Gray;
            lbl_classify3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            lbl_classify3.Location = new System.Drawing.Point(2, vPos);
            lbl_classify3.Name = "lbl_classify3";
            lbl_classify3.Size = newSize;
            lbl_classify3.Text = language.STR_Beeper;
            this.Controls.Add(lbl_classify3);
            vPos += layout.Space;

            label2 = new System.Windows.Forms.Label();
            label2.Location = new System.Drawing.Point(5, vPos);
            label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            label2.Name = "label2";
            label2.Size = layout.Label;
            label2.Text = language.STR_BeeperContent;
            this.Controls.Add(label2);
            vPos += layout.Space;

            cbo_sound = new System.Windows.Forms.ComboBox();
            cbo_sound.Location = new System.Drawing.Point(5, vPos);
            cbo_sound.Name = "cbo_sound";
            cbo_sound.Size = layout.Label;
            cbo_sound.TabIndex = 2; 
            this.Controls.Add(cbo_sound);
            // Ten items, with index 0 the mute entry, and the selected index is stored directly as
            // GoodReadBeepType.
            cbo_sound.Items.Add(language.STR_Mute);
            cbo_sound.Items.Add(language.STR_Sound1);
            cbo_sound.Items.Add(language.STR_Sound2);
            cbo_sound.Items.Add(language.STR_Sound3);
            cbo_sound.Items.Add(language.STR_Sound4);
            cbo_sound.Items.Add(language.STR_Sound5);
            cbo_sound.Items.Add(language.STR_Sound6);
            cbo_sound.Items.Add(language.STR_Sound7);
            cbo_sound.Items.Add(language.STR_Sound8);
            cbo_sound.Items.Add(language.STR_Sound9);

            // The repeat-reminder rows are added only when the device supports the setting;
            // otherwise the form ends at the sound list.
            if (mNotify.RepeatReminder != Enable_State.NotSupport)
            {
                vPos += layout.Space;
                chk_wav = new TaltaTo.Mobile.Controls.SimpleCheckBox();
                chk_wav.Location = new System.Drawing.Point(5, vPos);
                chk_wav.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
                chk_wav.Name = "chk_wav";
                chk_wav.Size = layout.Label;
                chk_wav.TabIndex = 3;
                chk_wav.Text = language.STR_DataRepeat;
                // Ticking or unticking this box enables or disables the browse button, which is
                // the only way to fill the path.
                chk_wav.CheckStateChanged += new System.EventHandler(this.chk_wav_CheckStateChanged);
                this.Controls.Add(chk_wav);

                vPos += layout.Space;
                label3 = new System.Windows.Forms.Label();
                label3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
                label3.Location = new System.Drawing.Point(5, vPos);
                label3.Name = "label3";
                label3.Size = layout.Label;
                label3.Text = language.STR_WavPath;
                this.Controls.Add(label3);

                vPos += layout.Space;
                txt_path = new System.Windows.Forms.TextBox();
                txt_path.BackColor = Color.White;
                // Disabled so the path cannot be typed; it comes from the stored value on load or
                // from the file dialog.
                txt_path.Enabled = false;
                txt_path.Location = new System.Drawing.Point(5, vPos);
                txt_path.MaxLength = 255;
                txt_path.Name = "txt_path";
                txt_path.Size = layout.Label2;
                txt_path.TabIndex = 4; 
                this.Controls.Add(txt_path);

                btn_path = new System.Windows.Forms.Button();
                // Sits to the right of the path box. With a box width of 180 the button is at x =
                // 190, five pixels past the box's right edge at 185.
                btn_path.Location = new System.Drawing.Point(txt_path.Width + 10, vPos);
                btn_path.Name = "btn_path";
                btn_path.Size = layout.Button;
                btn_path.Text = "...";
                btn_path.TabIndex = 5;
                btn_path.Click += new System.EventHandler(this.btn_path_Click);  
                this.Controls.Add(btn_path);
            }  
        }

        #endregion

        #region 元件事件區段
        /// <summary>
        /// 套用設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnu_apply_Click(object sender, System.EventArgs e)
        {            
            // Skipped when the WAV controls were never built, leaving RepeatReminder and WavPath
            // as they were read.
            if (chk_wav != null)
            {
                // A ticked repeat reminder needs a path. When the box is empty the handler returns
                // with the form still open and nothing written.
                if (chk_wav.Checked && string.IsNullOrEmpty(txt_path.Text))
                {
                    Setting.LanguageSetting language = Helper.File.Setting.AbstractXMLSetting<Setting.LanguageSetting>.GetInstance();
                    MessageBox.Show(language.MSG_WavEmpty, language.STR_Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }
                
                if (chk_wav.Checked)
                {
                    mNotify.RepeatReminder = Enable_State.TRUE;
                }
                else
                {
                    mNotify.RepeatReminder = Enable_State.FLASE;
                }

                // The path is stored trimmed even when the reminder is off, so a previously chosen
                // file is kept.
                mNotify.WavPath = txt_path.Text.Trim();
            }
            
            //設定等待游標
            Cursor.Current = Cursors.WaitCursor;
            
            //啟動連續閃燈
            if (chk_led.Checked)
            {
                // The LED is stored as a duration: ticked writes 1000 and unticked writes 0. Load
                // treats any non-zero value as ticked, so a stored 500 becomes 1000 after Apply.
                mNotify.LedDuration = 1000;
            }
            else 
            {
                mNotify.LedDuration = 0;
            }

            // Index 0 turns vibration off with time 0; any other index is the time, so index 3
            // stores EnableVibrator true and VibrationTime 3.
            if (cbo_vibrator.SelectedIndex == 0)
            {
                mNotify.EnableVibrator = false;
                mNotify.VibrationTime = 0; 
            }
            else
            {
                mNotify.EnableVibrator = true;
                mNotify.VibrationTime = cbo_vibrator.SelectedIndex;                 
            }
            mNotify.GoodReadBeepType = cbo_sound.SelectedIndex;
            // Only this call persists the changes, so every return before it leaves the stored
            // settings untouched.
            mNotify.WriteValue();

            //預設游標
            Cursor.Current = Cursors.Default;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 取消修改設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnu_cancel_Click(object sender, System.EventArgs e)
        {
            // Closes without writing, so the values in mNotify are not saved.
            this.Close();
        }

        /// <summary>
        /// 載入設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NotificationForm_Load(object sender, EventArgs e)
        {
            //設定等待游標
            Cursor.Current = Cursors.WaitCursor;

            this.Text = language.AppName;
            mnu_apply.Text = language.STR_Apply;
            mnu_cancel.Text = language.STR_Cancel;

            if (mNotify.LedDuration == 0)
            {
                chk_led.Checked = false;
            }
            else 
            {
                chk_led.Checked = true;
            }

            // Mirrors the apply mapping, and VibrationTime must lie between 0 and 9 when vibration
            // is on because the list has ten entries.
            if (mNotify.EnableVibrator == false)
            {
                cbo_vibrator.SelectedIndex = 0;
            }
            else
            {
                cbo_vibrator.SelectedIndex = mNotify.VibrationTime;
            }

            // GoodReadBeepType is used directly as an index into the ten sound entries.
            cbo_sound.SelectedIndex = mNotify.GoodReadBeepType;

            if (chk_wav != null)
            {
                // Only FLASE and TRUE change the controls; any other state leaves the check box
                // and browse button as they were created.
                switch (mNotify.RepeatReminder)
                {
                    case Enable_State.FLASE :
                        chk_wav.Checked = false;
                        btn_path.Enabled = false;
                        break;

                    case Enable_State.TRUE :
                        chk_wav.Checked = true;
                        btn_path.Enabled = true;
                        break;
                }
                
                // A null WavPath shows as an empty box, which Apply then rejects if the reminder
                // is ticked.
                if (mNotify.WavPath == null)
                {
                    txt_path.Text = String.Empty;
                }
                else
                {
                    txt_path.Text = mNotify.WavPath;
                }                     
            }

            //預設游標
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// 啟動功能觸發
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_wav_CheckStateChanged(object sender, EventArgs e)
        {
            // Only chk_wav is wired to this handler, so the sender is that box.
            CheckBox chk = (CheckBox)sender;
            if (chk != null)
            {
                btn_path.Enabled = chk.Checked;
            }
        }

        /// <summary>
        /// 選取檔案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_path_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			// The filter limits the listing to .wav files.
			dlg.Filter = "WAV file|*.wav";
			dlg.ShowDialog();

			// The dialog's result is not checked, so an empty FileName, as when no file was
			// chosen, leaves the current path unchanged.
			if(dlg.FileName != string.Empty)
			{
				txt_path.Text = dlg.FileName;
			}
		}
        #endregion 
    }
    #endregion 
}
