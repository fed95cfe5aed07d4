using System.Drawing;
using System.Windows.Forms;
using EldeTix.MelvaLio.Properties;
using EldeTix.Win.UI.Controls;
using static EldeTix.MelvaLio.WinUI.UiLayout;

namespace EldeTix.MelvaLio.WinUI.Forms
{
    public partial class UserVerifyForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelTop = Put(this, new Panel { BackColor = Color.SteelBlue }, "", 0, 0, 340, 56);
            this.label1 = Put(panelTop, new Label { Image = Resources.UserKey, ImageAlign = ContentAlignment.MiddleLeft, ForeColor = Color.White }, "      用户验证", 12, 8, 150, 20);
            this.labelApp = Put(panelTop, new Label { ForeColor = Color.White }, "", 12, 30, 316, 20);
            this.label2 = Put(this, new Label(), "用户", 30, 74, 60);
            this.txtUser = Put(this, new TextBoxReadOnly(), "", 100, 70, 200);
            this.label3 = Put(this, new Label(), "密码", 30, 106, 60);
            this.txtPassword = Put(this, new TextBoxReadOnly { UseSystemPasswordChar = true }, "", 100, 102, 200);
            this.label4 = Put(this, new Label(), "验证值", 30, 138, 60);
            this.txtValue = Put(this, new TextBoxReadOnly(), "", 100, 134, 200);
            this.label5 = Put(this, new Label { ForeColor = Color.Gray }, "请输入用户、密码和验证值", 30, 168, 270);
            this.label6 = Put(this, new Label { BorderStyle = BorderStyle.Fixed3D }, "", 0, 192, 340, 2);
            this.btnOK = Put(this, new XPButton(), "确定", 140, 204, 80, 28);
            this.btnClose = Put(this, new XPButton { DialogResult = DialogResult.Cancel }, "取消", 226, 204, 80, 28);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(340, 244);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "用户验证";
        }
    }
}
