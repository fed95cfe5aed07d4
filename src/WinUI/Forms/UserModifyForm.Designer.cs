using System.Drawing;
using System.Windows.Forms;
using EldeTix.Win.UI.Controls;
using static EldeTix.MelvaLio.WinUI.UiLayout;

namespace EldeTix.MelvaLio.WinUI.Forms
{
    public partial class UserModifyForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = Put(this, new Label(), "用户", 30, 24, 70);
            this.txtUserID = Put(this, new TextBoxReadOnly(), "", 110, 20, 200);
            this.label2 = Put(this, new Label(), "姓名", 30, 56, 70);
            this.txtUserName = Put(this, new TextBoxReadOnly(), "", 110, 52, 200);
            this.label3 = Put(this, new Label(), "验证值", 30, 88, 70);
            this.txtUserValue = Put(this, new TextBoxReadOnly(), "", 110, 84, 200);
            this.label4 = Put(this, new Label(), "密码", 30, 120, 70);
            this.txtPassword = Put(this, new TextBoxReadOnly { UseSystemPasswordChar = true }, "", 110, 116, 200);
            this.label5 = Put(this, new Label(), "确认密码", 30, 152, 70);
            this.txtPassConfirm = Put(this, new TextBoxReadOnly { UseSystemPasswordChar = true }, "", 110, 148, 200);
            this.label6 = Put(this, new Label { ForeColor = Color.Gray }, "各项都必须填写", 30, 182, 280);
            this.label7 = Put(this, new Label { BorderStyle = BorderStyle.Fixed3D }, "", 0, 206, 340, 2);
            this.btnSave = Put(this, new XPButton(), "保存", 144, 218, 80, 28);
            this.btnClose = Put(this, new XPButton { DialogResult = DialogResult.Cancel }, "关闭", 230, 218, 80, 28);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.Load += new System.EventHandler(this.UserModifyForm_Load);
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(340, 258);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "用户信息";
        }
    }
}
