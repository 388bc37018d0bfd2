/*
 * Builds a fixed-size dialog whose drop-down lists hold a pen width and the red, green and blue
 * components of the pen and background colours. The constructor lays out the controls through
 * AddCombo and AddLabel, then preselects width 1 and MainForm's current pen and background
 * colours. The OK handler reads the selections back into the public new* fields and sets
 * DialogResult to OK. Cancel closes through its own DialogResult and leaves those fields as they
 * were.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SignatureOnNet
{
    /// <summary>
    /// Pen and background options. The width combo lists the widths from 1 up (index = width - 1);
    /// each colour combo lists the component values 0..255 as ints, so MainForm selects them by
    /// value. OK takes the choices into newPenLine, newPenColor and newBgColor; the form is kept
    /// by MainForm for its lifetime and shown again with the last choices.
    /// </summary>
    public class OptionForm : Form
    {
        public const int MaxPenWidth = 10;

        public ComboBox penWidthComboBox;
        public ComboBox rPenColorComboBox;
        public ComboBox gPenColorComboBox;
        public ComboBox bPenColorComboBox;
        public ComboBox rBgColorComboBox;
        public ComboBox gBgColorComboBox;
        public ComboBox bBgColorComboBox;
        public Button okButton;
        public Button cancelButton;

        public int newPenLine = 1;
        public Color newPenColor;
        public Color newBgColor;
        readonly MainForm mainForm;

        public OptionForm(MainForm mainForm)
        {
            this.mainForm = mainForm;
            Text = "Option";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // With no close box in the title bar, the user leaves through OK or Cancel, or through
            // Enter and Escape by way of AcceptButton and CancelButton.
            ControlBox = false;
            ClientSize = new Size(240, 230);

            // Holds items 1 to MaxPenWidth, that is 1..10. The label sits at left 10 and the combo
            // is pushed to left 100.
            penWidthComboBox = AddCombo("Pen width", 10, 1, MaxPenWidth);
            AddLabel("Pen color (R, G, B)", 50);
            // A null label leaves each colour combo at left 10. The two assignments after these
            // six calls move the G and B combos to 85 and 160, so each colour's three combos share
            // one row.
            rPenColorComboBox = AddCombo(null, 70, 0, 255);
            gPenColorComboBox = AddCombo(null, 70, 0, 255);
            bPenColorComboBox = AddCombo(null, 70, 0, 255);
            AddLabel("Background color (R, G, B)", 110);
            rBgColorComboBox = AddCombo(null, 130, 0, 255);
            gBgColorComboBox = AddCombo(null, 130, 0, 255);
            bBgColorComboBox = AddCombo(null, 130, 0, 255);
            gPenColorComboBox.Left = gBgColorComboBox.Left = 85;
            bPenColorComboBox.Left = bBgColorComboBox.Left = 160;

            // OK has no DialogResult of its own. okButton_Click sets it after copying the choices,
            // so the fields are filled before the form closes.
            okButton = new Button { Name = "okButton", Text = "OK", Bounds = new Rectangle(40, 180, 70, 28) };
            okButton.Click += new EventHandler(okButton_Click);
            cancelButton = new Button { Name = "cancelButton", Text = "Cancel", Bounds = new Rectangle(130, 180, 70, 28), DialogResult = DialogResult.Cancel };
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;

            // The width always starts at 1 here, whatever MainForm currently draws with. Only the
            // colours are taken from MainForm.
            newPenLine = 1;
            newPenColor = mainForm.penColor;
            newBgColor = mainForm.getBgColor();
            // The item list starts at 1, so width 1 maps to index 0.
            penWidthComboBox.SelectedIndex = newPenLine - 1;
            Select(newPenColor, rPenColorComboBox, gPenColorComboBox, bPenColorComboBox);
            Select(newBgColor, rBgColorComboBox, gBgColorComboBox, bBgColorComboBox);
        }

        ComboBox AddCombo(string label, int top, int from, int to)
        {
            int left = 10;
            if (label != null)
            {
                AddLabel(label, top + 3);
                left = 100;
            }
            ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(left, top, 65, 21) };
            for (int i = from; i <= to; i++) combo.Items.Add(i);
            Controls.Add(combo);
            return combo;
        }

        void AddLabel(string text, int top)
        {
            Controls.Add(new Label { Text = text, Location = new Point(10, top), AutoSize = true });
        }

        static void Select(Color color, ComboBox r, ComboBox g, ComboBox b)
        {
            // The cast matters because the items are boxed ints. A boxed byte would not equal any
            // of them, so no item would match.
            r.SelectedItem = (int)color.R;
            g.SelectedItem = (int)color.G;
            b.SelectedItem = (int)color.B;
        }

        static Color ColorOf(ComboBox r, ComboBox g, ComboBox b)
        {
            // Unboxing needs an int selection in each combo, and the constructor's Select calls
            // provide one. FromArgb with three values gives alpha 255.
            return Color.FromArgb((int)r.SelectedItem, (int)g.SelectedItem, (int)b.SelectedItem);
        }

        void okButton_Click(object sender, EventArgs e)
        {
            // Index 4 gives width 5, the reverse of the width - 1 mapping used when preselecting.
            newPenLine = penWidthComboBox.SelectedIndex + 1;
            newPenColor = ColorOf(rPenColorComboBox, gPenColorComboBox, bPenColorComboBox);
            newBgColor = ColorOf(rBgColorComboBox, gBgColorComboBox, bBgColorComboBox);
            // the same R, G, B hands back MainForm's own colour (Color.White is named and does not
            // equal FromArgb(255, 255, 255)), so MainForm sees no change
            if (newBgColor.ToArgb() == mainForm.getBgColor().ToArgb()) newBgColor = mainForm.getBgColor();
            // Setting DialogResult on a modally shown form closes it, and ShowDialog returns OK.
            DialogResult = DialogResult.OK;
        }
    }
}
