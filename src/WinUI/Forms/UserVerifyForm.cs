/*
 * A BaseForm dialog with user, password and value fields. The constructor builds the controls,
 * registers the form through ControlsEvent, turns on IsNavigaControl and shows the result of
 * GetAppName in labelApp. The close button only closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using EldeTix.MelvaLio.WinUI.Ctrls;
using EldeTix.Common.DataEntity.Common;
using EldeTix.CalnenorMobileUtility;
using EldeTix.CalnenorMobileUtility.Business;
using EldeTix.Common.BeanDataAccess;
using EldeTix.Common.Stream;
using EldeTix.Common;

using EldeTix.Cy.CalnenorCyResource.Base;
using EldeTix.Cy.CalnenorCyResource.Stream;
using EldeTix.CalnenorMobileUtility.Bean;
using EldeTix.Common.Encrypt;

using EldeTix.Win.UI.Controls;
using EldeTix.Win.UI.Forms;
using EldeTix.CalnenorCyResource.MsgWarn;
using EldeTix.Cy.CalnenorCyResource.MsgWarn;
using EldeTix.Cy.CalnenorCyResource.SystemApp;
using EldeTix.Common.WinUtils;
using EldeTix.MelvaLio.WinUI.Manages;

namespace EldeTix.MelvaLio.WinUI.Forms
{
    public partial class UserVerifyForm : BaseForm
    {
        private XPButton btnOK;
        private Panel panelTop;
        private Label label1;
        private Label label2;
        private XPButton btnClose;
        private TextBoxReadOnly txtUser;
        private TextBoxReadOnly txtPassword;
        private Label label3;
        private Label label4;
        private Label labelApp;
        private TextBoxReadOnly txtValue;
        private Label label5;
        private Label label6;
        private IContainer components = null;

        /// <summary>
        /// 窗体构造
        /// </summary>
        public UserVerifyForm()
        {
            InitializeComponent();

            // ControlsEvent and IsNavigaControl come from BaseForm. They are set after
            // InitializeComponent, so the controls already exist when the form registers itself.
            this.ControlsEvent += this;
            this.IsNavigaControl = true;
            this.labelApp.Text = GetAppName();

        }

        #region 窗体事件

        /// <summary>
        /// The program's name, shown at the top of the dialog.
        /// </summary>
        private string GetAppName()
        {
            return Application.ProductName;
        }

        #endregion

        #region 按钮事件

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtUser.Text.Length == 0 || txtPassword.Text.Length == 0 || txtValue.Text.Length == 0)
            {
                MessageBoxApp.Show("用户、密码和验证值都不能为空！");
                return;
            }
            if (!UserManage.Verify(txtUser.Text, txtPassword.Text, txtValue.Text))
            {
                MessageBoxApp.Show("用户、密码或验证值错误！");
                txtPassword.Text = "";
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

    }
}
