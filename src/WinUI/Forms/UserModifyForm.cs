/*
 * A BaseForm for editing a user record, with value fields, a password field and a password
 * confirmation field. The caller passes in the record through RowUser and whether it is new
 * through RowAdd. Both properties are write-only and store their values in private fields. The
 * constructor builds the controls, registers the form with ControlsEvent, turns on IsNavigaControl
 * and calls InitUserInfo.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using EldeTix.MelvaLio.WinUI.Ctrls;
using EldeTix.Common.DataEntity.Common;
using EldeTix.CalnenorMobileUtility;
using EldeTix.CalnenorMobileUtility.Business;
using EldeTix.MelvaLio.WinUI.Help;
using EldeTix.Common.BeanDataAccess;
using EldeTix.Common.Stream;
using EldeTix.Common;
using EldeTix.CalnenorMobileUtility.Bean;
using EldeTix.Cy.CalnenorCyResource.UserManage;
using EldeTix.Cy.CalnenorCyResource.Base;
using EldeTix.Cy.CalnenorCyResource.Stream;
using System.Data;
using EldeTix.Cy.CalnenorCyResource.MsgWarn;
using EldeTix.Cy.CalnenorCyResource.SystemApp;
using EldeTix.Common.Encrypt;

using EldeTix.Win.UI.Controls;
using EldeTix.Win.UI.Forms;
using EldeTix.CalnenorCyResource.MsgWarn;
using EldeTix.Common.WinUtils;
using EldeTix.MelvaLio.WinUI.Manages;

namespace EldeTix.MelvaLio.WinUI.Forms
{
    public partial class UserModifyForm : BaseForm
    {
        private XPButton btnSave;
        private XPButton btnClose;
        private TextBoxReadOnly txtUserID;
        private TextBoxReadOnly txtPassword;
        private Label label1;
        private Label label2;
        private TextBoxReadOnly txtPassConfirm;
        private Label label3;
        private Label label4;
        private TextBoxReadOnly txtUserName;
        private Label label5;
        private TextBoxReadOnly txtUserValue;
        private Label label6;
        private Label label7;
        private IContainer components = null;

        /// <summary>
        /// 窗体构造
        /// </summary>
        public UserModifyForm()
        {
            InitializeComponent();

            this.ControlsEvent += this;
            this.IsNavigaControl = true;
            // InitUserInfo runs inside the constructor, before any caller can set RowUser or
            // RowAdd. At that moment myRowUser is null and myRowAdd is false.
            InitUserInfo();
        }

        #region user

        /// <summary>
        /// Holds the row passed through RowUser. The property has no getter, so the value is read
        /// only from inside this class.
        /// </summary>
        private DataRow myRowUser;
        public DataRow RowUser
        {
            set
            {
                this.myRowUser = value;
            }
        }

        /// <summary>
        /// Set through RowAdd, and false unless a caller sets it.
        /// </summary>
        private Boolean myRowAdd = false;
        public Boolean RowAdd
        {
            set
            {
                this.myRowAdd = value;
            }
        }
        
        #endregion
        
        #region 窗体事件

        private void UserModifyForm_Load(object sender, EventArgs e)
        {
            InitUserInfo();
        }

        /// <summary>
        /// Fills the fields from RowUser, when a row is given.
        /// </summary>
        private void InitUserInfo()
        {
            if (myRowUser == null)
            {
                return;
            }
            txtUserID.Text = myRowUser["UserID"].ToString();
            txtUserName.Text = myRowUser["UserName"].ToString();
            txtUserValue.Text = myRowUser["UserValue"].ToString();
            txtPassword.Text = myRowUser["UserPwd"].ToString();
            txtPassConfirm.Text = txtPassword.Text;
        }

        #endregion

        #region 按钮事件

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (txtUserID.Text.Length == 0 || txtUserName.Text.Length == 0 || txtUserValue.Text.Length == 0 || txtPassword.Text.Length == 0)
            {
                MessageBoxApp.Show("用户、姓名、验证值和密码都必须填写！");
                return;
            }
            if (txtPassword.Text != txtPassConfirm.Text)
            {
                MessageBoxApp.Show("两次输入的密码不一致！");
                return;
            }
            if (myRowAdd)
            {
                UserManage.Add(txtUserID.Text, txtUserName.Text, txtUserValue.Text, txtPassword.Text);
            }
            else
            {
                UserManage.Modify(myRowUser["Id"], txtUserID.Text, txtUserName.Text, txtUserValue.Text, txtPassword.Text);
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
