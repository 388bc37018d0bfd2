using System.Drawing;
using System.Windows.Forms;

namespace ButtonAssignment.UI.DataGridX
{
    /// <summary>
    /// The members desktop WinForms' DataGridColumnStyle requires beside the Compact Framework one:
    /// the CF grid only asks a column to Paint (the 7-argument overload the columns override); here
    /// the columns are read-only pictures, so editing does nothing and every Paint goes to it.
    /// </summary>
    abstract class CfDataGridColumnStyle : DataGridColumnStyle
    {
        protected override void Abort(int rowNum) { }

        protected override bool Commit(CurrencyManager dataSource, int rowNum) { return true; }

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible) { }

        protected override int GetMinimumHeight() { return 16; }

        protected override int GetPreferredHeight(Graphics g, object value) { return 16; }

        protected override Size GetPreferredSize(Graphics g, object value) { return new Size(Width, 16); }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
        {
            Paint(g, bounds, source, rowNum, false);
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
        {
            using (Brush back = new SolidBrush(SystemColors.Window))
            using (Brush fore = new SolidBrush(SystemColors.WindowText))
            {
                Paint(g, bounds, source, rowNum, back, fore, alignToRight);
            }
        }
    }
}
