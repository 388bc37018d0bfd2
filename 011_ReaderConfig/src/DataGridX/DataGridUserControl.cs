using System;
using System.Drawing;
using System.Windows.Forms;
using ButtonAssignment.UI.DataGridX;

namespace DataGridX
{
    /// <summary>
    /// The symbology grid of the 1D and 2D lists: one row per item (an object with the properties
    /// Name, Enable and Img), three columns: the name, the on/off box (Enable 1 on, 0 off, 2 no box)
    /// and the detail picture (Img, an Icon; none = no detail page). A tap on the box column raises
    /// DataGridClick, a double tap on another column DataGridDoubleClick; the handlers take the row
    /// from GetCurrentItem and give it back changed with SetItem.
    /// </summary>
    public class DataGridUserControl : UserControl
    {
        private enum Column { Name, Enable, Image }

        private readonly DataGrid dataGrid;
        private readonly BindingSource bindingSource = new BindingSource();
        private readonly DataGridTableStyle tableStyle = new DataGridTableStyle();

        public DataGridUserControl()
        {
            dataGrid = new DataGrid();
            dataGrid.Dock = DockStyle.Fill;
            dataGrid.Name = "dataGrid";
            dataGrid.RowHeadersVisible = false;
            dataGrid.ColumnHeadersVisible = false;
            dataGrid.ReadOnly = true;
            dataGrid.CaptionVisible = false;
            dataGrid.Click += new EventHandler(dataGrid_Click);
            dataGrid.DoubleClick += new EventHandler(dataGrid_DoubleClick);
            Controls.Add(dataGrid);
            ColumnWidth1 = 150;
            ColumnWidth2 = 40;
            ColumnWidth3 = 40;
            PreferredRowHeight = 30;
        }

        public int ColumnWidth1 { get; set; }
        public int ColumnWidth2 { get; set; }
        public int ColumnWidth3 { get; set; }
        public int PreferredRowHeight { get; set; }

        public event EventHandler DataGridClick;
        public event EventHandler DataGridDoubleClick;

        /// <summary>Builds the columns with the widths and row height set before.</summary>
        public void InitDataGridTableStyle()
        {
            tableStyle.GridColumnStyles.Clear();
            tableStyle.RowHeadersVisible = false;
            tableStyle.ColumnHeadersVisible = false;
            tableStyle.PreferredRowHeight = PreferredRowHeight;
            // the columns fit beside the vertical scroll bar: a wider set makes the grid scroll
            // sideways to a tapped column past the range of its horizontal scroll bar
            int fit = dataGrid.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - ColumnWidth2 - ColumnWidth3 - 1;
            tableStyle.GridColumnStyles.Add(new TextColumn { MappingName = "Name", Width = Math.Min(ColumnWidth1, fit) });
            tableStyle.GridColumnStyles.Add(new CheckColumn { MappingName = "Enable", Width = ColumnWidth2 });
            tableStyle.GridColumnStyles.Add(new IconColumn { MappingName = "Img", Width = ColumnWidth3 });
            dataGrid.PreferredRowHeight = PreferredRowHeight;
        }

        public int AddItem(object item)
        {
            if (item == null) return -1;
            dataGrid.DataSource = null;
            if (bindingSource.Count == 0)
            {
                // the list takes the rows' type; the table style is found by its name
                bindingSource.DataSource = item.GetType();
                tableStyle.MappingName = item.GetType().Name;
                dataGrid.TableStyles.Clear();
                dataGrid.TableStyles.Add(tableStyle);
            }
            int index = bindingSource.Add(item);
            dataGrid.DataSource = bindingSource;
            return index;
        }

        public object GetCurrentItem()
        {
            int row = dataGrid.CurrentCell.RowNumber;
            return row >= 0 && row < bindingSource.Count ? bindingSource[row] : null;
        }

        public void SetItem(object item)
        {
            int index = bindingSource.IndexOf(item);
            if (index >= 0) bindingSource.ResetItem(index);
            dataGrid.Invalidate();
        }

        private void dataGrid_Click(object sender, EventArgs e)
        {
            if (bindingSource.Count == 0) return;
            if ((Column)dataGrid.CurrentCell.ColumnNumber == Column.Enable && DataGridClick != null)
                DataGridClick(this, e);
        }

        private void dataGrid_DoubleClick(object sender, EventArgs e)
        {
            if (bindingSource.Count == 0) return;
            if ((Column)dataGrid.CurrentCell.ColumnNumber != Column.Enable && DataGridDoubleClick != null)
                DataGridDoubleClick(this, e);
        }

        /// <summary>The name, as text only: no edit box covers it, so a double tap reaches the grid.</summary>
        private class TextColumn : CfDataGridColumnStyle
        {
            protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
            {
                g.FillRectangle(backBrush, bounds);
                string text = Convert.ToString(PropertyDescriptor.GetValue(source.List[rowNum]));
                using (StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center })
                    g.DrawString(text, DataGridTableStyle.DataGrid.Font, foreBrush, bounds, format);
            }
        }

        /// <summary>The on/off box: Enable 1 checked, 0 empty, other values no box.</summary>
        private class CheckColumn : CfDataGridColumnStyle
        {
            protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
            {
                g.FillRectangle(backBrush, bounds);
                object value = PropertyDescriptor.GetValue(source.List[rowNum]);
                int state = value == null ? 2 : Convert.ToInt32(value);
                if (state != 0 && state != 1) return;
                int size = Math.Min(16, Math.Min(bounds.Width, bounds.Height) - 4);
                Rectangle box = new Rectangle(bounds.Left + (bounds.Width - size) / 2, bounds.Top + (bounds.Height - size) / 2, size, size);
                ControlPaint.DrawCheckBox(g, box, state == 1 ? ButtonState.Checked : ButtonState.Normal);
            }
        }

        /// <summary>The detail picture: the row's Icon centred in the cell.</summary>
        private class IconColumn : CfDataGridColumnStyle
        {
            protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
            {
                g.FillRectangle(backBrush, bounds);
                Icon icon = PropertyDescriptor.GetValue(source.List[rowNum]) as Icon;
                if (icon == null) return;
                int size = Math.Min(Math.Min(icon.Width, bounds.Width), bounds.Height);
                g.DrawIcon(icon, new Rectangle(bounds.Left + (bounds.Width - size) / 2, bounds.Top + (bounds.Height - size) / 2, size, size));
            }
        }
    }
}
