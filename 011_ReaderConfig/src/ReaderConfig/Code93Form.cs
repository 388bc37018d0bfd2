using System;
using System.Drawing;
using System.Windows.Forms;
using ReaderConfig.Setting;
using TaltaTo.Mobile.Controls;
using TaltaTo.Mobile.Utility;
using TaltaTo.Reader.Barcode;
using Platform = TaltaTo.Mobile.Utility.Platform;
using Symbology = TaltaTo.Reader.Barcode.Symbology;

namespace ReaderConfig
{
    public class Code93Form : Form
    {
        private static ReaderManager mManager = ReaderManager.getInstance();
        private Code93 mCode93Object;
        private SimpleCheckBox chk_enable;
        private ComboBox cbo_option;
        private Label label1;
        private Label label2;
        private Label label3;
        private NumericUpDown numericUpDown1;
        private NumericUpDown numericUpDown2;
        private System.ComponentModel.Container components = null;
        private MainMenu mainMenu1;
        private MenuItem mnu_apply;
        private MenuItem mnu_cancel;

        private LanguageSetting language =
            LanguageSetting.GetInstance();

        public Code93Form()
        {
            InitializeComponent();
            InitializeUIConrols();
        }

        public void InitializeUIConrols()
        {
            Platform.PlatformID id = Platform.GetID();
            DeviceModel modelID = Platform.GetModelID();
            ReaderLayout layout = Global.getInstance().GetLayout;

            //カーソルの初期位置
            int height = 10;

            //Pocket PC
            if (id == Platform.PlatformID.PID_CE_5 ||
                id == Platform.PlatformID.PID_CE_6 ||
                id == Platform.PlatformID.PID_CE_7)
            {
                this.WindowState = FormWindowState.Maximized;
                height += 20 * layout.Ratio;
            }

            //チェックボタンの作成
            chk_enable = new SimpleCheckBox();
            chk_enable.Font = new Font("Tahoma", 10, FontStyle.Bold);
            chk_enable.Location = new Point(5, height);
            chk_enable.Name = "chk_enable";
            chk_enable.Size = layout.Label;
            chk_enable.TabIndex = 0;
            chk_enable.Text = language.STR_Code93;
            chk_enable.CheckStateChanged +=
                new System.EventHandler(this.chk_enable_CheckStateChanged);

            this.Controls.Add(chk_enable);

            height += layout.Space;

            ///Length Optionラベルの作成
            label1 = new Label();
            label1.Font = new Font("Tahoma", 10, FontStyle.Bold);
            label1.Location = new System.Drawing.Point(5, height);
            label1.Name = "label1";
            label1.Size = layout.Label;
            label1.Text = language.STR_LengthOption;

            this.Controls.Add(label1);

            height += layout.Space;

            //一文字文字コードコンボコンボボックス
            cbo_option = new ComboBox();
            cbo_option.Location = new Point(5, height);
            cbo_option.Name = "cbo_option";
            cbo_option.Size = layout.Label;
            cbo_option.TabIndex = 1;
            cbo_option.SelectedIndexChanged +=
                new System.EventHandler(this.cbo_option_SelectedIndexChanged);
            this.Controls.Add(cbo_option);

            //Length Optionコンボボックスリストの作成
            cbo_option.Items.Add(language.STR_LengthOptionItem1);
            cbo_option.Items.Add(language.STR_LengthOptionItem2);
            cbo_option.Items.Add(language.STR_LengthOptionItem3);
            cbo_option.Items.Add(language.STR_LengthOptionItem4);

            height += layout.Space;

            //Length1ラベルの作成
            label2 = new Label();
            label2.Font = new Font("Tahoma", 10, FontStyle.Bold);
            label2.Location = new System.Drawing.Point(5, height);
            label2.Name = "label2";
            label2.Size = layout.Label;
            label2.Text = "Length 1 (Min)";

            this.Controls.Add(label2);

            height += layout.Space;

            //Length1コンボボックスの作成
            numericUpDown1 = new NumericUpDown();
            numericUpDown1.Location = new Point(5, height);
            numericUpDown1.Maximum = 255;
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = layout.Label;
            numericUpDown1.TabIndex = 2;
            numericUpDown1.KeyUp +=
                new KeyEventHandler(this.numericUpDown_KeyUp);
            numericUpDown1.KeyPress +=
                new KeyPressEventHandler(this.numericUpDown_KeyPress);

            this.Controls.Add(numericUpDown1);

            height += layout.Space;

            //Length2ラベルの作成
            label3 = new Label();
            label3.Font = new Font("Tahoma", 10.0f, FontStyle.Bold);
            label3.Location = new System.Drawing.Point(5, height);
            label3.Name = "label3";
            label3.Size = layout.Label;
            label3.Text = "Length 2 (Max)";

            this.Controls.Add(label3);

            height += layout.Space;

            //Length2 Options
            numericUpDown2 = new NumericUpDown();
            numericUpDown2.Location = new Point(5, height);
            numericUpDown2.Maximum = 255;
            numericUpDown2.Name = "numericUpDown2";
            numericUpDown2.Size = layout.Label;
            numericUpDown2.TabIndex = 3;
            numericUpDown2.KeyUp +=
                new KeyEventHandler(this.numericUpDown_KeyUp);
            numericUpDown2.KeyPress +=
                new KeyPressEventHandler(this.numericUpDown_KeyPress);

            this.Controls.Add(numericUpDown2);
        }

        private void mnu_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void mnu_apply_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            //マスターオブジェクトへのアクセスは一つずつ制御したほうが安全だろう。
            //現在のOption
            //0: One Discrete   1: Two Discrete    2: Length Within Range   3: Any Length

            int val1, val2, Length1Option;
            val1 = Convert.ToInt32(this.numericUpDown1.Value);
            val2 = Convert.ToInt32(this.numericUpDown2.Value);
            Length1Option = this.cbo_option.SelectedIndex;
            switch (Length1Option)
            {
                case 0:
                    mCode93Object.Length1 = mCode93Object.Length2 = val1;
                    break;
                case 1:
                    if (val1 < val2)
                    {
                        mCode93Object.Length1 = val2;
                        mCode93Object.Length2 = val1;
                    }
                    else
                    {
                        mCode93Object.Length1 = val1;
                        mCode93Object.Length2 = val2;
                    }
                    break;
                case 2:
                    if (val1 < val2)
                    {
                        mCode93Object.Length1 = val1;
                        mCode93Object.Length2 = val2;
                    }
                    else
                    {
                        mCode93Object.Length1 = val2;
                        mCode93Object.Length2 = val1;
                    }
                    break;
                case 3:
                    mCode93Object.Length1 = 0;
                    mCode93Object.Length2 = 0;
                    break;
            }

            if (chk_enable.Checked == true)
            {
                mCode93Object.Enable = Enable_State.TRUE;
            }
            else
            {
                mCode93Object.Enable = Enable_State.FLASE;
            }

            mCode93Object.WriteValue();

            Cursor.Current = Cursors.Default;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void Code93Form_Load(object sender, EventArgs e)
        {
            mCode93Object = new Code93(mManager);
            mCode93Object.ReadValue();

            //フォームのタイトルを変更し、ラベル,ボタンなどの言語を変更
            this.Text = language.AppName;
            mnu_apply.Text = language.STR_Apply;
            mnu_cancel.Text = language.STR_Cancel;
            //レーダのステータスを受けとり表示する
            //現在パラメータ期声状態
            //ON OFF Unknownを受けとり各チェックボックスに表示する

            //初期値として取得したステータスを格納
            int Current_min, Current_max;


            //Enable
            Enable_State state = mCode93Object.Enable;
            switch (state)
            {
                //Enable
                case Enable_State.FLASE:
                    chk_enable.Checked = false;
                    chk_enable.Enabled = true;
                    break;
                case Enable_State.TRUE:
                    chk_enable.Checked = true;
                    chk_enable.Enabled = true;
                    break;
                case Enable_State.NotSupport:
                    chk_enable.Enabled = false;
                    break;
            }
            Current_min = mCode93Object.Length1;
            Current_max = mCode93Object.Length2;


            //Length Option
            if (Current_min == 0 && Current_max == 0)
            {
                //Any Length
                cbo_option.SelectedIndex = 3;
            }
            else if (Current_min == Current_max)
            {
                //One Discrete
                cbo_option.SelectedIndex = 0;
            }
            else if (Current_min > Current_max)
            {
                //Two Discrete
                cbo_option.SelectedIndex = 1;
            }
            else
            {
                //Length Within
                cbo_option.SelectedIndex = 2;
            }

            numericUpDown1.Value = Current_min;
            numericUpDown2.Value = Current_max;
            numericUpDown1.Maximum = numericUpDown2.Maximum = new decimal(55);
            numericUpDown1.Minimum = numericUpDown2.Minimum = new decimal(0);

            cbo_option.Enabled = chk_enable.Checked;
            if (chk_enable.Checked == false)
            {
                numericUpDown1.Enabled = false;
                numericUpDown2.Enabled = false;
            }
        }

        private void chk_enable_CheckStateChanged(object sender, EventArgs e)
        {
            cbo_option.Enabled = chk_enable.Checked;
            if (chk_enable.Checked == false)
            {
                numericUpDown1.Enabled = false;
                numericUpDown2.Enabled = false;
                return;
            }

            switch (cbo_option.SelectedIndex)
            {
                case 0:
                    numericUpDown1.Enabled = true;
                    numericUpDown2.Enabled = false;
                    break;
                case 1:
                case 2:
                    numericUpDown1.Enabled = true;
                    numericUpDown2.Enabled = true;
                    break;
                case 3:
                    numericUpDown1.Enabled = false;
                    numericUpDown2.Enabled = false;
                    break;
            }
        }

        void numericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            NumericUpDown nud = (NumericUpDown)sender;
            if (nud.Value > nud.Maximum)
            {
                nud.Value = nud.Maximum;
            }
            if (nud.Value < nud.Minimum)
            {
                nud.Value = nud.Minimum;
            }
        }

        private void numericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
#if WindowsCE
			switch (e.KeyChar)
			{
				case (char)Keys.Back:
				case (char)Keys.D0:
				case (char)Keys.D1:
				case (char)Keys.D2:
				case (char)Keys.D3:
				case (char)Keys.D4:
				case (char)Keys.D5:
				case (char)Keys.D6:
				case (char)Keys.D7:
				case (char)Keys.D8:
				case (char)Keys.D9:
					e.Handled = false;
					break;
				default:
					e.Handled = true;
					break;
			}
#else
            switch (e.KeyChar)
            {
                case (char)Keys.Back:
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    e.Handled = false;
                    break;
                default:
                    e.Handled = true;
                    break;
            }
#endif
        }

        /// <summary>
        /// Length Optionのコンボボックスの値を変更したときのイベント
        /// </summary>
        private void cbo_option_SelectedIndexChanged(object sender, EventArgs e)
        {
            //現在のOption
            //0: One Discrete   1: Two Discrete    2: Length Within Range   3: Any Length
            switch (cbo_option.SelectedIndex)
            {
                case 0:
                    numericUpDown1.Enabled = true;
                    numericUpDown2.Enabled = false;
                    label2.Text = language.STR_Length1;
                    label3.Text = language.STR_Length2;
                    break;
                case 1:
                    numericUpDown1.Enabled = true;
                    numericUpDown2.Enabled = true;
                    label2.Text = language.STR_Length1;
                    label3.Text = language.STR_Length2;
                    break;
                case 2:
                    numericUpDown1.Enabled = true;
                    numericUpDown2.Enabled = true;
                    label2.Text = language.STR_MinLength;
                    label3.Text = language.STR_MaxLength;
                    break;
                case 3:
                    numericUpDown1.Enabled = false;
                    numericUpDown2.Enabled = false;
                    label2.Text = language.STR_Length1;
                    label3.Text = language.STR_Length2;
                    break;
            }
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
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

        /// <summary>
        /// デザイナーサポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.mnu_apply = new MenuItem();
            this.mnu_cancel = new MenuItem();

            this.SuspendLayout();

            this.mainMenu1.MenuItems.Add(this.mnu_apply);
            this.mainMenu1.MenuItems.Add(this.mnu_cancel);

            this.mnu_apply.Text = "Apply";
            this.mnu_apply.Click +=
                new System.EventHandler(this.mnu_apply_Click);

            this.mnu_cancel.Text = "Cancel";
            this.mnu_cancel.Click +=
                new System.EventHandler(this.mnu_cancel_Click);
            // 
            // Code93Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Code93Form";
            this.Load += new System.EventHandler(this.Code93Form_Load);

            this.ResumeLayout(false);

        }

        #endregion
    }
}
