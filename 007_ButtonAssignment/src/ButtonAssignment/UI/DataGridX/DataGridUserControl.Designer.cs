using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Helper.GUI;
using Helper.Platform;
using ButtonAssignment.Setting;
using ButtonAssignment.Button;

using System.ComponentModel;
namespace ButtonAssignment.UI.DataGridX
{
    partial class DataGridUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataGrid = new System.Windows.Forms.DataGrid();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSource
            // 
            this.bindingSource.AllowNew = false;
            // 
            // dataGrid
            // 
            this.dataGrid.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dataGrid.DataSource = this.bindingSource;
            this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid.Location = new System.Drawing.Point(0, 0);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.RowHeadersVisible = false;
            this.dataGrid.Size = new System.Drawing.Size(224, 231);
            this.dataGrid.TabIndex = 0;
            this.dataGrid.DoubleClick += new System.EventHandler(this.dataGrid_DoubleClick);
            this.dataGrid.CurrentCellChanged += new System.EventHandler(this.dataGrid_CurrentCellChanged);
            this.dataGrid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGrid_KeyPress);
            this.dataGrid.Click += new System.EventHandler(this.dataGrid_Click);
            // 
            // DataGridUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.dataGrid);
            this.Name = "DataGridUserControl";
            this.Size = new System.Drawing.Size(224, 231);
            this.GotFocus += new System.EventHandler(this.DataGridUserControl_GotFocus);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);

        }
        private BindingSource bindingSource;
        private System.Windows.Forms.DataGrid dataGrid;

        #endregion

        private void DataGridUserControl_GotFocus(object sender, EventArgs e)
        {
            this.dataGrid.Focus();
        }

        #region Methods

        public void SetColImageText(string text)
        {
            if (null != this.m_ColImageID)
            {
                this.m_ColImageID.HeaderText = text;
            }
        }

        public void SetColNameText(string text)
        {
            if (null != this.m_ColName)
            {
                this.m_ColName.HeaderText = text;
            }
        }

        public void SetColIsLockText(string text)
        {
            if (null != this.m_ColIsLock)
            {
                m_ColIsLock.HeaderText = text;
            }
        }

        private void InitDataGridTableStyle()
        {
            int nImageWidth = 0;	  //图片列的宽度
            int nLockedWidth = 0;	//功能列的宽度
            int nAssignWidth = 0;	//描述列的宽度
            EVGA_Type vga_type = PlatformInfoHelper.GetVGAType();
            if (vga_type == EVGA_Type.QVGA)
            {
                dataGrid.PreferredRowHeight = 33;
                nImageWidth = 33;
                nLockedWidth = 50;

                Rectangle rect = Screen.PrimaryScreen.Bounds;
                nAssignWidth = rect.Width - (nImageWidth + nLockedWidth + 40);

            }
            else
            {
                dataGrid.PreferredRowHeight = 65;
                nImageWidth = 60;
                nLockedWidth = 95;
                nAssignWidth = Screen.PrimaryScreen.Bounds.Width - (nImageWidth + nLockedWidth + 55);

            }

            dataGrid.RowHeadersVisible = false;
            this.bindingSource.DataSource = typeof(ButtonInfo);
            this.bindingSource.Clear();
            DataGridTableStyle table_Style = new DataGridTableStyle();
            table_Style.MappingName = "ButtonInfo";

            m_ColImageID = new DataGridImageBoxColumn(this);
            m_ColImageID.MappingName = "Image";
            m_ColImageID.HeaderText = "Icon";
            m_ColImageID.Width = nImageWidth;

            m_ColName = new DataGridTextBoxColumn();
            m_ColName.MappingName = "Name";
            m_ColName.HeaderText = "Key";
            m_ColName.Width = nAssignWidth;

            m_ColIsLock = new DataGridCheckBoxColumn(this);
            m_ColIsLock.MappingName = "KeyLock";
            m_ColIsLock.HeaderText = "Enabled";
            m_ColIsLock.Width = nLockedWidth;

            table_Style.GridColumnStyles.Clear();
            table_Style.GridColumnStyles.Add(m_ColImageID);
            table_Style.GridColumnStyles.Add(m_ColName);
            table_Style.GridColumnStyles.Add(m_ColIsLock);

            dataGrid.TableStyles.Clear();
            dataGrid.TableStyles.Add(table_Style);
        }


        public void Clear()
        {
            this.bindingSource.DataSource = typeof(ButtonInfo);
            this.bindingSource.Clear();
        }

        /// <summary>
        /// 增加一个ButtonInfo对象
        /// </summary>
        /// <param name="button">ButtonInfo对象</param>
        /// <returns>int</returns>
        public int AddButtonItem(ButtonInfo button)
        {
            if (null == button)
            {
                return -1;
            }
            // The grid is bound again after the add: Mono's DataGrid moves its current cell to a
            // row it has not laid out yet when the list grows under it.
            this.dataGrid.DataSource = null;
            int index = this.bindingSource.Add(button);
            this.dataGrid.DataSource = this.bindingSource;
            return index;
        }

        /// <summary>
        /// 返回索引提供的ButtonInfo类的实例
        /// </summary>
        public ButtonInfo GetButtonItem(int index)
        {
            return (ButtonInfo)this.bindingSource[index];
        }

        /// <summary>
        /// 获取当前控件上面的映射列表
        /// </summary>
        public IList GetButtonItemList()
        {
            List<ButtonInfo> list = new List<ButtonInfo>();
            foreach (ButtonInfo item in this.bindingSource)
            {
                list.Add(item);
            }
            return list;
        }

        public int Count()
        {
            return this.bindingSource.Count;
        }

        public ButtonInfo GetCurrentButtonItem()
        {
            ButtonInfo current_item = (ButtonInfo)this.bindingSource.Current;
            return current_item;
        }

        public void UpdateButtonItem(ButtonInfo update_button)
        {
            foreach (ButtonInfo button in this.bindingSource)
            {
                if (button.ButtonID == update_button.ButtonID)
                {
                    button.SetButtonInfo(update_button);
                    break;
                }
            }
        }

        public int SelectIndex
        {
            get
            {
                return this.bindingSource.Count;
            }
            set
            {
                if (this.bindingSource.Count > 0)
                {
                    this.dataGrid.Select(value);
                }
            }
        }

        /// <summary>
        /// 当点击某一个单元格的时候，同时选中该行
        /// </summary>
        private void dataGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            DataGrid dg_grid = sender as DataGrid;
            DataGridCell dg_cell = dg_grid.CurrentCell;
            int nEditRow = dg_cell.RowNumber;
            dg_grid.Select(nEditRow);
        }
        /// <summary>
        /// 点击表格事件
        /// </summary>
        private void dataGrid_Click(object sender, EventArgs e)
        {
            DataGrid dg_grid = sender as DataGrid;
            DataGridCell dg_cell = dg_grid.CurrentCell;
            if (0 == dg_cell.ColumnNumber)
            {
                return;
            }

            int nEditRow = dg_cell.RowNumber;
            int nEditCol = dg_cell.ColumnNumber;

            switch ((DataGridColumnEnum)nEditCol)
            {
                case DataGridColumnEnum.Enabled:
                    this.UpdateLockedState(dg_grid, nEditRow);
                    break;
                case DataGridColumnEnum.Icon:
                case DataGridColumnEnum.Key:
                    break;

            }
            dg_cell.ColumnNumber = 0;
            dg_grid.CurrentCell = dg_cell;
        }


        private enum DataGridColumnEnum
        {
            Icon,
            Key,
            Enabled
        }

        private void UpdateLockedState(DataGrid dataGrid1, int index)
        {
            ButtonInfo item = this.GetButtonItem(index);
            item.ChangeLockeState();
            if (null != DataGridClickEvent)
            {
                DataGridClickEvent(this, null);
            }
            dataGrid1.Refresh();
        }

        public void UpdateLockedStateForSameItem(ButtonInfo item)
        {
            if (null == item)
            {
                return;
            }
            bool isSameLocked = ButtonAssignamentFactory.GetInstance().IsSameLockedState();
            if (isSameLocked == false)
            {
                //功能状态联动关闭
                return;
            }

            string oldScancode = item.ScanKey;
            bool oldLocked = item.KeyLock;
            foreach (ButtonInfo info in this.bindingSource)
            {
                if (info.ScanKey != oldScancode)
                {
                    continue;
                }
                if (info.KeyLock != oldLocked)
                {
                    info.ChangeLockeState();
                }
            }
        }

        private void dataGrid_DoubleClick(object sender, EventArgs e)
        {
            DataGrid dg_grid = sender as DataGrid;
            DataGridCell dg_cell = dg_grid.CurrentCell;
            if (0 == dg_cell.ColumnNumber)
            {
                return;
            }
            int nEditCol = dg_cell.ColumnNumber;
            switch ((DataGridColumnEnum)nEditCol)
            {
                case DataGridColumnEnum.Icon:
                case DataGridColumnEnum.Key:
                    {
                        if (null == DataGridDoubleClickEvent)
                        {
                            return;
                        }
                        DataGridDoubleClickEvent(this, e);
                        break;
                    }
                case DataGridColumnEnum.Enabled:
                    break;
            }
            dg_cell.ColumnNumber = 0;
            dg_grid.CurrentCell = dg_cell;
        }
        #endregion


        #region Event delegate and event
        private EventHandler DataGridClickEvent;
        private EventHandler DataGridDoubleClickEvent;
        private KeyPressEventHandler DataGridKeyPressEvent;

        #region Event implementation
        /// <summary>
        /// Event
        /// </summary>
        public event EventHandler DataGridClick
        {
            add
            {
                DataGridClickEvent += value;
            }
            remove
            {
                DataGridClickEvent -= value;
            }

        }

        public event EventHandler DataGridDoubleClick
        {
            add
            {
                DataGridDoubleClickEvent += value;
            }
            remove
            {
                DataGridDoubleClickEvent -= value;
            }
        }

        public event KeyPressEventHandler DataGridKeyPress
        {
            add
            {
                DataGridKeyPressEvent += value;
            }
            remove
            {
                DataGridKeyPressEvent -= value;
            }
        }
        #endregion

        #endregion

        private void dataGrid_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                //在DataGrid控件编辑状态下，禁止退出该窗口
                DataGridCell cell = this.dataGrid.CurrentCell;
                int editRow = cell.RowNumber;
                if (editRow < this.bindingSource.Count)
                    this.UpdateLockedState(this.dataGrid, editRow);
                return;
            }
            else
            {
                if (null != this.DataGridKeyPressEvent)
                {
                    this.DataGridKeyPressEvent(sender, e);
                }
            }
        }
    }
}
