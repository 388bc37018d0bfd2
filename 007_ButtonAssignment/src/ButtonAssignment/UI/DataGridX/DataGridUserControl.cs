/*
 * Holds the grid control's three column styles and builds them at construction, mapping
 * ButtonInfo's Image, Name and KeyLock to icon, text and check-box columns.
 */
using System.Windows.Forms;
using Helper.GUI;
using Helper.Platform;
using ButtonAssignment.Setting;
using ButtonAssignment.Button;

using ButtonAssignment.UI.DataGridX;
namespace ButtonAssignment.UI.DataGridX
{
    public partial class DataGridUserControl : UserControl
    {

        #region Variables
        private DataGridImageBoxColumn m_ColImageID;
        private DataGridTextBoxColumn m_ColName;
        private DataGridCheckBoxColumn m_ColIsLock;
        #endregion

        #region Constructors
        public DataGridUserControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the dataGrid and bindingSource that
            // this method configures; before that call both are null.
            this.InitDataGridTableStyle();
        }
        #endregion

        #region Properties
        /// <summary>
        /// set ImageList
        /// </summary>
        public ImageList ImageList { get; set; }
        #endregion
    }
}
