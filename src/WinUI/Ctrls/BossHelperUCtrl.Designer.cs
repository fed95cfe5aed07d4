using System.Drawing;
using System.Windows.Forms;
using EldeTix.Win.UI.Controls;
using static EldeTix.MelvaLio.WinUI.UiLayout;

namespace EldeTix.MelvaLio.WinUI.Ctrls
{
    public partial class BossHelperUCtrl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = Put(this, new GroupBox(), "服务参数", 8, 4, 404, 150);
            this.label1 = Put(groupBox1, new Label(), "门店编号", 12, 26, 70);
            this.txtShopCode = Put(groupBox1, new TextBoxReadOnly(), "", 86, 22, 100);
            this.label2 = Put(groupBox1, new Label(), "服务地址", 200, 26, 70);
            this.txtServer = Put(groupBox1, new TextBoxReadOnly(), "", 274, 22, 116);
            this.label3 = Put(groupBox1, new Label(), "端口", 12, 58, 70);
            this.numPort = Put(groupBox1, new NumEditReadOnly { Minimum = 1, Maximum = 65535 }, "", 86, 54, 100);
            this.label4 = Put(groupBox1, new Label(), "同步间隔", 200, 58, 70);
            this.numInterval = Put(groupBox1, new NumEditReadOnly { Maximum = 1440 }, "", 274, 54, 60);
            this.label5 = Put(groupBox1, new Label(), "分钟", 340, 58, 50);
            this.checkBoxSyncOnStart = Put(groupBox1, new CheckBox(), "开启服务时同步全部数据", 12, 86, 240);
            this.label14 = Put(groupBox1, new Label { ForeColor = Color.Gray }, "服务地址 + 为本机所有地址；同步间隔 0 为不自动同步", 12, 116, 280);
            this.glassButtonSaveParams = Put(groupBox1, new GlassButtonEn(), "保存参数", 300, 110, 90, 28);
            this.groupBox2 = Put(this, new GroupBox(), "手机连接", 8, 160, 404, 90);
            this.label6 = Put(groupBox2, new Label(), "地址类型", 12, 26, 70);
            this.comboBoxAddrType = Put(groupBox2, new ComboBoxReadOnly { DropDownStyle = ComboBoxStyle.DropDownList }, "", 86, 22, 100);
            this.comboBoxAddrType.Items.AddRange(new object[] { "本机地址", "网络地址" });
            this.pictureBoxAddrType = Put(groupBox2, new PictureBox { SizeMode = PictureBoxSizeMode.Zoom }, "", 200, 20, 24, 24);
            this.linkLabelMobileHelp = Put(groupBox2, new LinkLabel(), "手机端使用帮助", 274, 26, 116);
            this.label7 = Put(groupBox2, new Label(), "连接地址", 12, 58, 70);
            this.txtAddress = Put(groupBox2, new TextBoxReadOnly { ReadOnly = true }, "", 86, 54, 304);
            this.groupBox3 = Put(this, new GroupBox(), "服务状态", 8, 256, 404, 110);
            this.label8 = Put(groupBox3, new Label(), "服务状态", 12, 24, 70);
            this.labelServiceState = Put(groupBox3, new Label(), "", 86, 24, 100);
            this.label10 = Put(groupBox3, new Label(), "最近同步", 200, 24, 70);
            this.labelLastSync = Put(groupBox3, new Label(), "", 274, 24, 116);
            this.labelLine1 = Put(groupBox3, new LabelLine(), "", 12, 48, 380, 2);
            this.label12 = Put(groupBox3, new Label(), "提示", 12, 60, 70);
            this.labelMessage = Put(groupBox3, new Label(), "", 86, 60, 200, 40);
            this.glassButtonService = Put(groupBox3, new GlassButtonEn(), "开启服务", 300, 66, 90, 28);
            this.label15 = Put(this, new Label { ForeColor = Color.Gray }, "保存参数并开启服务后，手机即可连接老板助手。", 8, 372, 404);
            this.Size = new Size(420, 396);
        }
    }
}
