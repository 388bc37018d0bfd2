/*
 * Runs as one form: the constructor points Function at the platform's library, builds the three
 * tab pages in code and attaches MSGPlayer. On Load it applies the language file, sizes itself to
 * the screen's working area and fills every control from the device. Apply builds BKLCTL,
 * KEYBKLCTL and SensorLV and the per-source levels from the controls, writes them, then calls
 * ShowSettings, so the form ends on the device's values. The two radio buttons drive
 * mode_CheckedChanged, which enables either the manual brightness pair or the six band levels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BacklightSettingNet
{
    /// <summary>
    /// Shows the LCD and keypad backlight settings of the device and sets them: the turn-off
    /// timeouts and the turn-on by tap or key, on battery and on external power (BKLCTL,
    /// KEYBKLCTL), the level per power source, and the choice between a manual brightness and the
    /// ambient light sensor with its levels per band (SensorLV). Apply writes every value and reads
    /// them back from the device.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Each control's Name, as set in InitializeComponent and AddPowerSource, is its key under
        /// Form1/ in this file, so renaming a control drops its translation.
        /// </summary>
        const string LanguageFile = "BacklightSettingNet.xml";

        MSGPlayer msgPlayer;
        TabControl tabControl1;
        TabPage tabPage_lcd, tabPage_key, tabPage_light;
        Button apply_btn;

        /// <summary>
        /// Filled through AddPowerSource's out parameters. Off maps to usebattery/useext, Tap to
        /// backlightontap/acbacklightontap and Timeout to batttimeout/actimeout. The LV boxes are
        /// read only through GetBacklightLV, but written both into BKLCTL and through
        /// SetBacklightLV.
        /// </summary>
        CheckBox lcdBattOff_cb, lcdBattTap_cb, lcdExtOff_cb, lcdExtTap_cb;
        NumericUpDown lcdBattTimeout_nud, lcdExtTimeout_nud, lcdBattLV_nud, lcdExtLV_nud;
        /// <summary>
        /// Keypad counterparts in KEYBKLCTL. Only the battery level also goes into a struct field
        /// (keylightlevel); the external level is written only through SetKeylightLV.
        /// </summary>
        CheckBox keyBattOff_cb, keyBattKey_cb, keyExtOff_cb, keyExtKey_cb;
        NumericUpDown keyBattTimeout_nud, keyExtTimeout_nud, keyBattLV_nud, keyExtLV_nud;

        RadioButton manual_rb, sensor_rb;
        /// <summary>
        /// Used in manual mode. The six boxes below hold the LCD and keypad levels for the
        /// sunlight, indoor and dark bands of sensor mode.
        /// </summary>
        NumericUpDown lcdBrightness_nud, keyBrightness_nud;
        NumericUpDown lcdSunlight_nud, lcdIndoor_nud, lcdDark_nud, keySunlight_nud, keyIndoor_nud, keyDark_nud;

        public Form1()
        {
            // every call of Function goes to the library of this platform (SystemCE or SystemMobile)
            Function.OSversion = PlatformInfo.PlatformInfoHelper.GetPlatformID();
            InitializeComponent();
            msgPlayer = new MSGPlayer(this);
            msgPlayer.Text = "BacklightSetting";
        }

        #region layout

        /// <summary>
        /// Each Add helper creates one control at a fixed 20-pixel height and adds it to parent;
        /// the name it sets is also the language-file key used by SetTexts.
        /// </summary>
        static Label AddLabel(Control parent, string name, string text, int x, int y, int width)
        {
            Label l = new Label();
            l.Name = name; l.Text = text;
            l.Location = new Point(x, y); l.Size = new Size(width, 20);
            parent.Controls.Add(l);
            return l;
        }

        static CheckBox AddCheck(Control parent, string name, string text, int x, int y, int width)
        {
            CheckBox c = new CheckBox();
            c.Name = name; c.Text = text;
            c.Location = new Point(x, y); c.Size = new Size(width, 20);
            parent.Controls.Add(c);
            return c;
        }

        /// <summary>
        /// Minimum stays at the NumericUpDown default of 0. Setting Value outside Minimum..Maximum
        /// throws, so values from int fields go through Fit; byte levels already fit the 255
        /// maximum.
        /// </summary>
        static NumericUpDown AddNumber(Control parent, string name, int x, int y, int max)
        {
            NumericUpDown n = new NumericUpDown();
            n.Name = name;
            n.Maximum = max;
            n.Location = new Point(x, y); n.Size = new Size(60, 20);
            parent.Controls.Add(n);
            return n;
        }

        static RadioButton AddRadio(Control parent, string name, string text, int x, int y, int width)
        {
            RadioButton r = new RadioButton();
            r.Name = name; r.Text = text;
            r.Location = new Point(x, y); r.Size = new Size(width, 20);
            parent.Controls.Add(r);
            return r;
        }

        /// <summary>
        /// One power source of the LCD or keypad page: timed turn-off with its timeout (seconds),
        /// turn-on by tap / key, and the level.
        /// </summary>
        static void AddPowerSource(TabPage page, string prefix, string title, string turnOn, int y,
            out CheckBox off, out NumericUpDown timeout, out CheckBox on, out NumericUpDown level)
        {
            // Names join the prefix and a fixed suffix, e.g. "lcdBatt" + "Off_cb" gives
            // lcdBattOff_cb, matching the field it fills. "Tap_cb" picks the tap text and any
            // other suffix the key text. One block spans about 90 pixels from y, so the second
            // source starts at 104.
            AddLabel(page, prefix + "_lbl", title, 4, y, 220);
            off = AddCheck(page, prefix + "Off_cb", "Turn off after (s)", 4, y + 20, 150);
            timeout = AddNumber(page, prefix + "Timeout_nud", 160, y + 20, 99999);
            on = AddCheck(page, prefix + turnOn, turnOn == "Tap_cb" ? "Turn on when tapped" : "Turn on when a key is pressed", 4, y + 44, 220);
            AddLabel(page, prefix + "LV_lbl", "Level", 22, y + 70, 130);
            level = AddNumber(page, prefix + "LV_nud", 160, y + 68, 255);
        }

        /// <summary>
        /// Builds every page in code between SuspendLayout and ResumeLayout(false), with sizes for
        /// 96 dpi scaled by AutoScaleMode.Dpi. RotateForm replaces the size set here on Load.
        /// </summary>
        private void InitializeComponent()
        {
            tabControl1 = new TabControl();
            tabPage_lcd = new TabPage();
            tabPage_key = new TabPage();
            tabPage_light = new TabPage();
            apply_btn = new Button();
            SuspendLayout();

            tabPage_lcd.Name = "tabPage_lcd"; tabPage_lcd.Text = "LCD";
            AddPowerSource(tabPage_lcd, "lcdBatt", "On battery power", "Tap_cb", 4,
                out lcdBattOff_cb, out lcdBattTimeout_nud, out lcdBattTap_cb, out lcdBattLV_nud);
            AddPowerSource(tabPage_lcd, "lcdExt", "On external power", "Tap_cb", 104,
                out lcdExtOff_cb, out lcdExtTimeout_nud, out lcdExtTap_cb, out lcdExtLV_nud);

            tabPage_key.Name = "tabPage_key"; tabPage_key.Text = "Keypad";
            AddPowerSource(tabPage_key, "keyBatt", "On battery power", "Key_cb", 4,
                out keyBattOff_cb, out keyBattTimeout_nud, out keyBattKey_cb, out keyBattLV_nud);
            AddPowerSource(tabPage_key, "keyExt", "On external power", "Key_cb", 104,
                out keyExtOff_cb, out keyExtTimeout_nud, out keyExtKey_cb, out keyExtLV_nud);

            tabPage_light.Name = "tabPage_light"; tabPage_light.Text = "Brightness";
            manual_rb = AddRadio(tabPage_light, "manual_rb", "Manual", 4, 4, 220);
            AddLabel(tabPage_light, "lcdBrightness_lbl", "LCD", 22, 28, 120);
            lcdBrightness_nud = AddNumber(tabPage_light, "lcdBrightness_nud", 160, 26, 255);
            AddLabel(tabPage_light, "keyBrightness_lbl", "Keypad", 22, 52, 120);
            keyBrightness_nud = AddNumber(tabPage_light, "keyBrightness_nud", 160, 50, 255);
            sensor_rb = AddRadio(tabPage_light, "sensor_rb", "Ambient light sensor", 4, 80, 220);
            AddLabel(tabPage_light, "lcdSensor_lbl", "LCD", 90, 102, 60);
            AddLabel(tabPage_light, "keySensor_lbl", "Keypad", 160, 102, 70);
            AddLabel(tabPage_light, "sunlight_lbl", "Sunlight", 22, 126, 66);
            lcdSunlight_nud = AddNumber(tabPage_light, "lcdSunlight_nud", 90, 124, 255);
            keySunlight_nud = AddNumber(tabPage_light, "keySunlight_nud", 160, 124, 255);
            AddLabel(tabPage_light, "indoor_lbl", "Indoor", 22, 150, 66);
            lcdIndoor_nud = AddNumber(tabPage_light, "lcdIndoor_nud", 90, 148, 255);
            keyIndoor_nud = AddNumber(tabPage_light, "keyIndoor_nud", 160, 148, 255);
            AddLabel(tabPage_light, "dark_lbl", "Dark", 22, 174, 66);
            lcdDark_nud = AddNumber(tabPage_light, "lcdDark_nud", 90, 172, 255);
            keyDark_nud = AddNumber(tabPage_light, "keyDark_nud", 160, 172, 255);
            manual_rb.CheckedChanged += new EventHandler(mode_CheckedChanged);
            sensor_rb.CheckedChanged += new EventHandler(mode_CheckedChanged);

            tabControl1.Name = "tabControl1";
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Controls.Add(tabPage_lcd);
            tabControl1.Controls.Add(tabPage_key);
            tabControl1.Controls.Add(tabPage_light);

            apply_btn.Name = "apply_btn";
            apply_btn.Text = "Apply";
            apply_btn.Dock = DockStyle.Bottom;
            apply_btn.Click += new EventHandler(apply_btn_Click);

            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(240, 268);
            Controls.Add(tabControl1);
            Controls.Add(apply_btn);
            MinimizeBox = false;
            Name = "Form1";
            Text = "Backlight";
            Load += new EventHandler(Form1_Load);
            ResumeLayout(false);
        }

        #endregion

        private void Form1_Load(object sender, EventArgs e)
        {
            // The device is read last, after the texts and size are set; ShowSettings also runs
            // again after every Apply.
            XmlLang();
            RotateForm();
            ShowSettings();
        }

        /// <summary>
        /// Texts of the current language (Form/Lan_XXXX/Form1/&lt;control name&gt;); without the
        /// file, or for a name the file lacks, the designer text stays.
        /// </summary>
        private void XmlLang()
        {
            MultiLan lan;
            // Any exception while opening the language file leaves every designer text in place,
            // since nothing has been changed before this point.
            try
            {
                lan = new MultiLan(LanguageFile);
            }
            catch (Exception)
            {
                return;
            }
            // An empty result is taken as a missing entry. The caption has its own key,
            // Form1/Text, apart from the control keys.
            string title = lan.GetNodeText("Form1/Text");
            if (title != "") Text = title;
            SetTexts(this, lan);
        }

        private static void SetTexts(Control parent, MultiLan lan)
        {
            // Walks all children depth first, so the tab pages and the controls on them are
            // reached through tabControl1.
            foreach (Control c in parent.Controls)
            {
                // An unnamed control is skipped together with everything inside it, because the
                // recursive call below is skipped too.
                if (c.Name == "") continue;
                string t = lan.GetNodeText("Form1/" + c.Name);
                if (t != "") c.Text = t;
                SetTexts(c, lan);
            }
        }

        /// <summary>
        /// Called on WM_SETTINGCHANGE (MSGPlayer): the form takes the working area of the screen,
        /// which changes with the orientation.
        /// </summary>
        public void RotateForm()
        {
            // Replaces the 240 x 268 client size set in InitializeComponent.
            Size = Screen.PrimaryScreen.WorkingArea.Size;
        }

        /// <summary>
        /// Clamps a device value into the box's range because the Value setter throws outside it.
        /// For example, a timeout of 120000 shows as 99999 and -5 shows as 0, and the next Apply
        /// writes the clamped value.
        /// </summary>
        static decimal Fit(NumericUpDown n, long value)
        {
            return Math.Max(n.Minimum, Math.Min(n.Maximum, value));
        }

        /// <summary>
        /// Reads every setting from the device into the controls.
        /// </summary>
        private void ShowSettings()
        {
            DefineStruct.BKLCTL bkl = new DefineStruct.BKLCTL();
            // The results of the Get calls are not checked; the controls show whatever the
            // structure holds after each call.
            Function.GetBacklightCTL(ref bkl);
            lcdBattOff_cb.Checked = bkl.usebattery != 0;
            lcdBattTimeout_nud.Value = Fit(lcdBattTimeout_nud, bkl.batttimeout);
            lcdBattTap_cb.Checked = bkl.backlightontap != 0;
            lcdExtOff_cb.Checked = bkl.useext != 0;
            lcdExtTimeout_nud.Value = Fit(lcdExtTimeout_nud, bkl.actimeout);
            lcdExtTap_cb.Checked = bkl.acbacklightontap != 0;

            DefineStruct.KEYBKLCTL key = new DefineStruct.KEYBKLCTL();
            Function.GetKeyBacklightCTL(ref key);
            keyBattOff_cb.Checked = key.usebatterykey != 0;
            keyBattTimeout_nud.Value = Fit(keyBattTimeout_nud, key.keylighttimeout);
            keyBattKey_cb.Checked = key.backlightonkey != 0;
            keyExtOff_cb.Checked = key.useextkey != 0;
            keyExtTimeout_nud.Value = Fit(keyExtTimeout_nud, key.ackeytimeout);
            keyExtKey_cb.Checked = key.acbacklightonkey != 0;

            // Index 0 is the battery value and 1 the external one, matching the boxes they fill.
            // The one byte is reused for every read.
            byte level = 0;
            Function.GetBacklightLV(0, ref level);
            lcdBattLV_nud.Value = level;
            Function.GetBacklightLV(1, ref level);
            lcdExtLV_nud.Value = level;
            Function.GetKeylightLV(0, ref level);
            keyBattLV_nud.Value = level;
            Function.GetKeylightLV(1, ref level);
            keyExtLV_nud.Value = level;

            Function.GetLCDBrightness(ref level);
            lcdBrightness_nud.Value = level;
            Function.GetKeyBrightness(ref level);
            keyBrightness_nud.Value = level;

            // Both radios sit on tabPage_light and form one group; setting both explicitly keeps
            // them consistent whatever they showed before.
            bool sensorOn = false;
            Function.GetLightSensorPower(ref sensorOn);
            sensor_rb.Checked = sensorOn;
            manual_rb.Checked = !sensorOn;

            DefineStruct.SensorLV lv = new DefineStruct.SensorLV();
            Function.GetLightSensorLV(ref lv);
            lcdSunlight_nud.Value = Fit(lcdSunlight_nud, lv.LCDsunlightLV);
            lcdIndoor_nud.Value = Fit(lcdIndoor_nud, lv.LCDindoorLV);
            lcdDark_nud.Value = Fit(lcdDark_nud, lv.LCDdarkLV);
            keySunlight_nud.Value = Fit(keySunlight_nud, lv.KeysunlightLV);
            keyIndoor_nud.Value = Fit(keyIndoor_nud, lv.KeyindoorLV);
            keyDark_nud.Value = Fit(keyDark_nud, lv.KeydarkLV);
            // CheckedChanged fires only when Checked actually changes. This call sets the enabled
            // state when the mode read back is the one already shown, e.g. after an Apply that
            // kept the mode.
            mode_CheckedChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// The manual brightness is edited in manual mode, the levels per band with the sensor.
        /// </summary>
        private void mode_CheckedChanged(object sender, EventArgs e)
        {
            lcdBrightness_nud.Enabled = keyBrightness_nud.Enabled = manual_rb.Checked;
            lcdSunlight_nud.Enabled = lcdIndoor_nud.Enabled = lcdDark_nud.Enabled = sensor_rb.Checked;
            keySunlight_nud.Enabled = keyIndoor_nud.Enabled = keyDark_nud.Enabled = sensor_rb.Checked;
        }

        /// <summary>
        /// Writes every setting shown to the device, then shows what the device reports.
        /// </summary>
        private void apply_btn_Click(object sender, EventArgs e)
        {
            DefineStruct.BKLCTL bkl = new DefineStruct.BKLCTL();
            // The boxes hold whole numbers, so the casts from decimal lose nothing. Fields not
            // assigned here keep the values of the new structure.
            bkl.batttimeout = (int)lcdBattTimeout_nud.Value;
            bkl.lightlevel = (int)lcdBattLV_nud.Value;
            bkl.actimeout = (int)lcdExtTimeout_nud.Value;
            bkl.aclightlevel = (int)lcdExtLV_nud.Value;
            bkl.backlightontap = lcdBattTap_cb.Checked ? 1 : 0;
            bkl.acbacklightontap = lcdExtTap_cb.Checked ? 1 : 0;
            bkl.usebattery = lcdBattOff_cb.Checked ? 1 : 0;
            bkl.useext = lcdExtOff_cb.Checked ? 1 : 0;
            Function.SetBacklightCTL(ref bkl);

            DefineStruct.KEYBKLCTL key = new DefineStruct.KEYBKLCTL();
            key.keylighttimeout = (int)keyBattTimeout_nud.Value;
            key.keylightlevel = (int)keyBattLV_nud.Value;
            key.backlightonkey = keyBattKey_cb.Checked ? 1 : 0;
            key.ackeytimeout = (int)keyExtTimeout_nud.Value;
            key.acbacklightonkey = keyExtKey_cb.Checked ? 1 : 0;
            key.usebatterykey = keyBattOff_cb.Checked ? 1 : 0;
            key.useextkey = keyExtOff_cb.Checked ? 1 : 0;
            Function.SetKeyBacklightCTL(ref key);

            // These run after the two CTL writes, so these per-source levels are the last ones
            // written.
            Function.SetBacklightLV(0, (byte)lcdBattLV_nud.Value);
            Function.SetBacklightLV(1, (byte)lcdExtLV_nud.Value);
            Function.SetKeylightLV(0, (byte)keyBattLV_nud.Value);
            Function.SetKeylightLV(1, (byte)keyExtLV_nud.Value);

            // The sensor power follows the mode. The manual brightness and the band levels below
            // are written in either mode, including the values in the disabled boxes.
            Function.SetLightSensorPower(sensor_rb.Checked);
            Function.SetLCDBrightness((byte)lcdBrightness_nud.Value);
            Function.SetKeyBrightness((byte)keyBrightness_nud.Value);

            DefineStruct.SensorLV lv = new DefineStruct.SensorLV();
            lv.LCDsunlightLV = (int)lcdSunlight_nud.Value;
            lv.LCDindoorLV = (int)lcdIndoor_nud.Value;
            lv.LCDdarkLV = (int)lcdDark_nud.Value;
            lv.KeysunlightLV = (int)keySunlight_nud.Value;
            lv.KeyindoorLV = (int)keyIndoor_nud.Value;
            lv.KeydarkLV = (int)keyDark_nud.Value;
            Function.SetLightSensorLV(ref lv);

            // Reading back replaces the entered values with the device's, so a value the device
            // did not keep shows again.
            ShowSettings();
        }
    }
}
