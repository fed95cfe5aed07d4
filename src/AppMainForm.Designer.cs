using System.Drawing;
using System.Windows.Forms;
using EldeTix.CalnenorMobileUtility.Business.MobileBoss;
using EldeTix.MelvaLio.Properties;
using EldeTix.MelvaLio.WinUI.Ctrls;

namespace EldeTix.MelvaLio
{
    public partial class AppMainForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStripButtonStart = new ToolStripButton("开启服务", Resources.btn33, this.btnStart_Click);
            this.toolStripButtonStop = new ToolStripButton("停止服务", null, this.btnStop_Click);
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolStripButtonInit = new ToolStripButton("恢复初始化", null, this.btnInit_Click);
            this.toolStripButtonRestore = new ToolStripButton("重启服务", null, this.btnRestore_Click);
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.menuItemUserList = new ToolStripMenuItem("用户列表", Resources.UserKey, this.menuUserManage_Click);
            this.toolStripSplitButtonUserManage = new ToolStripSplitButton("用户管理", Resources.UserKey, this.menuUserManage_Click);
            this.toolStripSplitButtonUserManage.DropDownItems.Add(this.menuItemUserList);
            this.toolStripMain = new ToolStrip();
            this.toolStripMain.Items.AddRange(new ToolStripItem[]
            {
                toolStripButtonStart, toolStripButtonStop, toolStripSeparator3, toolStripButtonInit, toolStripButtonRestore, toolStripSeparator7,
                new ToolStripButton("全部同步", null, this.btnSyncAll_Click), new ToolStripButton("同步售后", null, this.btnSyncAfterSale_Click),
                new ToolStripButton("同步订单", null, this.btnSyncOrder_Click), new ToolStripButton("同步已结订单", null, this.btnSyncOrderIsClose_Click),
                toolStripSeparator5, new ToolStripButton("下载测试SQL", null, this.btnDownTestSql_Click), new ToolStripButton("清除缓存", null, this.btnClearCache_Click),
                toolStripSeparator6, toolStripSplitButtonUserManage, new ToolStripButton("退出", Resources.Exit2, this.btnExit_Click)
            });
            this.menuItemShow = new ToolStripMenuItem("显示主窗口");
            this.menuItemPrintState = new ToolStripMenuItem("打印状态");
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.menuItemExit = new ToolStripMenuItem("退出", Resources.Exit2);
            this.contextMenuTray = new ContextMenuStrip(this.components);
            this.notifyIcon = new NotifyIcon(this.components)
            {
                Text = "老板助手",
                Icon = Icon.FromHandle(Resources.BossHelper.GetHicon()),
                ContextMenuStrip = this.contextMenuTray,
                Visible = true
            };
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.menuItemClose = new ToolStripMenuItem("关闭窗口");
            this.contextMenuForm = new ContextMenuStrip(this.components);
            this.statusLabelService = new ToolStripStatusLabel();
            this.statusLabelDataBase = new ToolStripStatusLabel();
            this.statusLabelComputer = new ToolStripStatusLabel();
            this.statusLabelRing = new ToolStripStatusLabel();
            this.statusStripMain = new StatusStrip();
            this.statusStripMain.Items.AddRange(new ToolStripItem[] { statusLabelService, statusLabelDataBase, statusLabelComputer, statusLabelRing });
            this.label1 = new Label { Text = "老板助手", Font = new Font(Font.FontFamily, 14F, FontStyle.Bold), Location = new Point(12, 8), AutoSize = true };
            this.label2 = new Label { Text = "老板用手机随时查看门店的售后与订单", Location = new Point(14, 38), AutoSize = true };
            this.panel1 = new Panel { Dock = DockStyle.Top, Height = 62, BackColor = Color.White };
            this.panel1.Controls.AddRange(new Control[] { label1, label2 });
            this.bossHelperUCtrl = new BossHelperUCtrl { Location = new Point(0, 4) };
            this.panel2 = new Panel { Dock = DockStyle.Left, Width = 424 };
            this.panel2.Controls.Add(this.bossHelperUCtrl);
            this.richTextBoxState = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, BackColor = Color.White };
            this.panel3 = new Panel { Dock = DockStyle.Fill, Padding = new Padding(4) };
            this.panel3.Controls.Add(this.richTextBoxState);
            this.Controls.AddRange(new Control[] { panel3, panel2, panel1, toolStripMain, statusStripMain });
            this.ContextMenuStrip = this.contextMenuForm;
            this.ClientSize = new Size(860, 540);
            this.Icon = this.notifyIcon.Icon;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "老板助手";
            this.Load += new System.EventHandler(this.AppMainForm_Load);
            this.Shown += new System.EventHandler(this.AppMainForm_Shown);
            this.FormClosing += new FormClosingEventHandler(this.AppMainForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.AppMainForm_FormClosed);
            this.SizeChanged += new System.EventHandler(this.AppMainForm_SizeChanged);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                MBStateMsg.Printed -= this.PrintState;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
