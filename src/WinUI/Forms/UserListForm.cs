/*
 * A BaseForm that lists users in a grid, with add, modify, delete and close toolbar buttons. The
 * constructor builds the controls, turns on IsNavigaControl, turns off column auto-generation and
 * then loads the users with FillUserInfos.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using EldeTix.Common.DataEntity.Common;
using EldeTix.MelvaLio.WinUI.Ctrls;
using EldeTix.MelvaLio.WinUI.Help;
using EldeTix.MelvaLio.WinUI.Manages;
using EldeTix.CalnenorMobileUtility;

using EldeTix.Common.BeanDataAccess;
using EldeTix.Common.Stream;
using EldeTix.Common.DataBase;
using EldeTix.CalnenorMobileUtility.Bean;
using EldeTix.Cy.CalnenorCyResource.UserManage;
using EldeTix.Cy.CalnenorCyResource.Base;
using EldeTix.Cy.CalnenorCyResource.Stream;
using EldeTix.Cy.CalnenorCyResource.MsgWarn;
using EldeTix.CalnenorMobileUtility.Business;

using EldeTix.Win.UI.Controls;
using EldeTix.Win.UI.Forms;
using EldeTix.CalnenorCyResource.MsgWarn;
using EldeTix.MelvaLio.Properties;

namespace EldeTix.MelvaLio.WinUI.Forms
{
    public partial class UserListForm : BaseForm
    {
        private ToolStrip toolStrip1;
        private ToolStripButton toolstripbtnAdd;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolstripbtnModify;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolstripbtnDelete;
        private ToolStripButton toolstripbtnClose;
        private DataGridView dataGridViewList;
        private DataGridViewTextBoxColumn ColumnId;
        private DataGridViewTextBoxColumn ColumnUserID;
        private DataGridViewTextBoxColumn ColumnUserName;
        private DataGridViewTextBoxColumn ColumnUserValue;
        private IContainer components = null;

        /// <summary>
        /// 窗体构造
        /// </summary>
        public UserListForm()
        {
            InitializeComponent();

            this.IsNavigaControl = true;

            // With AutoGenerateColumns off, the grid shows only its four designer columns instead
            // of adding one for each data column. It is set before FillUserInfos loads the data,
            // so no extra columns appear.
            dataGridViewList.AutoGenerateColumns = false;

            // Users are loaded while the form is still being constructed, before it is shown.
            FillUserInfos();
        }

        #region 窗体事件

        /// <summary>
        /// Fills the grid with the users.
        /// </summary>
        private void FillUserInfos()
        {
            dataGridViewList.DataSource = UserManage.GetUsers();
        }

        /// <summary>
        /// The user row under the grid's current row, or null.
        /// </summary>
        private DataRow CurrentUser()
        {
            DataGridViewRow row = dataGridViewList.CurrentRow;
            return row == null ? null : ((DataRowView)row.DataBoundItem).Row;
        }

        private void ModifyUser(DataRow rowUser)
        {
            using (UserModifyForm form = new UserModifyForm())
            {
                form.RowAdd = rowUser == null;
                form.RowUser = rowUser;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    FillUserInfos();
                }
            }
        }

        #endregion

        #region 按钮事件

        private void toolstripbtnAdd_Click(object sender, EventArgs e)
        {
            ModifyUser(null);
        }

        private void toolstripbtnModify_Click(object sender, EventArgs e)
        {
            DataRow rowUser = CurrentUser();
            if (rowUser != null)
            {
                ModifyUser(rowUser);
            }
        }

        private void toolstripbtnDelete_Click(object sender, EventArgs e)
        {
            DataRow rowUser = CurrentUser();
            if (rowUser != null && MessageBox.Show("确认删除用户 " + rowUser["UserID"] + " 吗？", "删除提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                UserManage.Delete(rowUser["Id"]);
                FillUserInfos();
            }
        }

        private void toolstripbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
