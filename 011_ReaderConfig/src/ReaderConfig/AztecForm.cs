/*
 * Lets the user switch Aztec barcode decoding on or off and pick its inverse mode, then saves both
 * through a Symbologies_2D object. The constructor builds the menu and then adds the check box,
 * label and combo box in code. The Load handler reads the stored values into those controls, and
 * Apply copies them back and writes them. Cancel closes with DialogResult.Cancel and writes
 * nothing, and the check box keeps the combo box enabled only while it is ticked.
 */
using System;
using System.Windows.Forms;
using TaltaTo.Mobile.Utility;
using TaltaTo.Reader.Barcode;

namespace ReaderConfig
{
    public class AztecForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnu_apply;
        private System.Windows.Forms.MenuItem mnu_cancel;

		public AztecForm()
		{
			// 此為 Windows Form 設計工具所需的程式碼。
			InitializeComponent();
            // This must run after InitializeComponent and before the form loads, because
            // AztecForm_Load reads and sets the controls it creates.
            InitializeUIConrols();
		}

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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
            // AztecForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "AztecForm";
            this.Load += new System.EventHandler(this.AztecForm_Load);
            this.ResumeLayout(false);

		}
		#endregion

        #region 程式宣告區段
        /// <summary>
        /// Shared by every AztecForm instance and handed to each new Symbologies_2D in the Load
        /// handler.
        /// </summary>
        private static ReaderManager mManager = ReaderManager.getInstance();
        /// <summary>
        /// Created and filled in AztecForm_Load, so mnu_apply_Click can only write through it once
        /// the form has loaded.
        /// </summary>
        private Symbologies_2D mSymbologies2DObject;
        Setting.LanguageSetting language = Helper.File.Setting.AbstractXMLSetting<Setting.LanguageSetting>.GetInstance();
        #endregion

        #region 元件宣告區段
        private TaltaTo.Mobile.Controls.SimpleCheckBox chk_enable;
        private System.Windows.Forms.ComboBox cbo_inverse;
        private System.Windows.Forms.Label label1;
        #endregion

        #region 初始化介面區段
        public void InitializeUIConrols()
        {
            //let form fits in the Pocket PC display
            Platform.PlatformID pf = Platform.GetID();
            DeviceModel dm = Platform.GetModelID();

            ReaderLayout layout = Global.getInstance().GetLayout;

            // Running y coordinate for the next control, and each control placed moves it down by
            // layout.Space. On CE 5, 6 and 7 it starts lower: with layout.Ratio 2 it starts at 10
            // + 40 = 50.
            int vPos = 10;
            //CK0 don't use SIP,so it need to move the position of windows down.
            if ((pf == Platform.PlatformID.PID_CE_5) || (pf == Platform.PlatformID.PID_CE_6) || (pf == Platform.PlatformID.PID_CE_7))
            {
                this.WindowState = FormWindowState.Maximized;
                vPos += 20 * layout.Ratio;
            }

            chk_enable = new TaltaTo.Mobile.Controls.SimpleCheckBox();
            chk_enable.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            chk_enable.Location = new System.Drawing.Point(5, vPos);
            chk_enable.Name = "chk_enable";
            chk_enable.Size = layout.Label;
            chk_enable.TabIndex = 0;
            chk_enable.Text = language.STR_Aztec;
            chk_enable.CheckStateChanged += new System.EventHandler(this.chk_enable_CheckStateChanged); 
            this.Controls.Add(chk_enable);

            vPos += layout.Space;

            label1 = new System.Windows.Forms.Label();
            label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            label1.Location = new System.Drawing.Point(5, vPos);
            label1.Name = "label1";
            label1.Size = layout.Label;
            // Placeholder text that AztecForm_Load replaces with the localized string.
            label1.Text = "Aztec Inverse";
            this.Controls.Add(label1);

            vPos += layout.Space;

            cbo_inverse = new System.Windows.Forms.ComboBox();
            cbo_inverse.Location = new System.Drawing.Point(5, vPos);
            cbo_inverse.Name = "cbo_inverse";
            cbo_inverse.Size = layout.Label;
            cbo_inverse.TabIndex = 5;             
            this.Controls.Add(cbo_inverse);
            // The item order fixes each index's meaning: 0 regular only, 1 inverse only, 2 inverse
            // autodetect. GetInverse returns that index into SelectedIndex on load, and SetInverse
            // receives it on apply, so reordering these items changes what is stored.
            cbo_inverse.Items.Add(language.STR_RegularOnly);
            cbo_inverse.Items.Add(language.STR_InverseOnly);
            cbo_inverse.Items.Add(language.STR_InverseAutodetect);
            
        }
        #endregion

        #region 元件事件區段 
        /// <summary>
        /// 載入設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AztecForm_Load(object sender, EventArgs e)
        {
            this.Text = language.AppName;
            mnu_apply.Text = language.STR_Apply;
            mnu_cancel.Text = language.STR_Cancel;

            // A fresh settings object is made on each load, and ReadValue fills it before any
            // control is set from it.
            mSymbologies2DObject = new TaltaTo.Reader.Barcode.Symbologies_2D(mManager);

            mSymbologies2DObject.ReadValue();

            // Only Enable_State.TRUE ticks the box. Any other stored state shows it unticked, and
            // Apply then stores FLASE.
            if (mSymbologies2DObject.AztecEnable == Enable_State.TRUE)
            {
                chk_enable.Checked = true;
            }
            else
            {
                chk_enable.Checked = false;
            }

            label1.Text = language.STR_AztecInverse;
            // The value must lie between 0 and 2 because the list holds three items. The combo box
            // is then enabled to match the check box.
            cbo_inverse.SelectedIndex = mSymbologies2DObject.GetInverse(Symbologies_2D.SymbologyType.Barcode_azTech);
            cbo_inverse.Enabled = (true == chk_enable.Checked) ? true : false;
        }

        /// <summary>
        /// 啟動功能觸發
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_enable_CheckStateChanged(object sender, EventArgs e)
        {
            //因勾選狀態改變所以選項enable或disable
            cbo_inverse.Enabled = (true == chk_enable.Checked) ? true : false;
        }

        /// <summary>
        /// 按下取消鈕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            // Nothing is written on cancel, and the values read in Load are dropped with the form.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 按下套用鈕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnu_apply_Click(object sender, EventArgs e)
        {
            //設定等待游標
            Cursor.Current = Cursors.WaitCursor;

            //啟動功能
            if (chk_enable.Checked)
            {
                mSymbologies2DObject.AztecEnable = Enable_State.TRUE;
            }
            else
            {
                mSymbologies2DObject.AztecEnable = Enable_State.FLASE;
            }             

            // The inverse index is saved even while the combo box is disabled, so the chosen mode
            // is kept when Aztec is turned off.
            mSymbologies2DObject.SetInverse(Symbologies_2D.SymbologyType.Barcode_azTech, cbo_inverse.SelectedIndex);

            // Only this call persists both values set above, and until it runs the changes exist
            // only in this object.
            mSymbologies2DObject.WriteValue();

            //預設游標
            Cursor.Current = Cursors.Default;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion
    }
}
