/*
 * Declares the main form's controls, tray icon and menus, together with the handlers for the tray
 * and form context menus. The constructor builds the controls and then wires the menu and control
 * events. The handlers either change whether the window is visible or pass the work on to
 * bossHelperUCtrl or to helper methods of the form. Restore stops the boss service, clears the
 * cache and starts the service again, in that order, with pauses between the steps.
 */
namespace EldeTix.MelvaLio
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;
    using EldeTix.CalnenorCyResource.UpgradeApp;
    using EldeTix.Cy.CalnenorCyResource.Base;
    using EldeTix.Cy.CalnenorCyUpgrade;
    using EldeTix.Common;
    using EldeTix.Common.DataEntity.Common;
    using EldeTix.DataEntity;
    using EldeTix.Cy.CalnenorCyResource.SystemApp;
    using EldeTix.MelvaLio.WinUI.Ctrls;
    using EldeTix.MelvaLio.WinUI.Forms;
    using EldeTix.CalnenorMobileUtility;
    using EldeTix.CalnenorMobileUtility.Business;
    using EldeTix.CalnenorMobileUtility.Business.MobileBoss;
    using EldeTix.CalnenorMobileUtility.Bean;
    using EldeTix.Win.UI.Forms;
    using EldeTix.Common.WinUI.Forms;
    using EldeTix.CalnenorCommDataBase;

    /// <summary>
    /// AppMainForm
    /// </summary>
    public partial class AppMainForm : Form
    {
        /// <summary>
        /// This is the Win32 WM_SYSCOMMAND message id; the SC_ values below are its minimize,
        /// maximize and restore command codes.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x112;
        private const int SC_MINIMIZE = 0xf020;
        private const int SC_MAXIMIZE = 0xf030;
        private const int SC_RESTORE = 0xf120;
        private NotifyIcon notifyIcon;
        private ContextMenuStrip contextMenuTray;
        private ToolStripMenuItem menuItemShow;
        private ToolStripMenuItem menuItemPrintState;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem menuItemExit;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStrip toolStripMain;
        private ToolStripSeparator toolStripSeparator3;
        private StatusStrip statusStripMain;
        private ToolStripStatusLabel statusLabelService;
        private ToolStripStatusLabel statusLabelDataBase;
        private ToolStripStatusLabel statusLabelComputer;
        private ToolStripStatusLabel statusLabelRing;
        private Panel panel1;
        private RichTextBox richTextBoxState;
        private Panel panel2;
        private Label label1;
        private Label label2;
        private Panel panel3;
        private ContextMenuStrip contextMenuForm;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem menuItemClose;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSplitButton toolStripSplitButtonUserManage;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem menuItemUserList;
        private ToolStripButton toolStripButtonStart;
        private ToolStripButton toolStripButtonStop;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton toolStripButtonInit;
        private ToolStripButton toolStripButtonRestore;
        /// <summary>
        /// Starts as null; the toolbar and menu handlers dereference it.
        /// </summary>
        private BossHelperUCtrl bossHelperUCtrl = null;
        private IContainer components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public AppMainForm()
        {
            // InitializeComponent must run first, because the event wiring that follows attaches
            // handlers to controls it creates.
            this.InitializeComponent();
            this.RightMenuEvent();
            this.CtrlEventBind();
        }

        private void menuPrintState_Click(object sender, EventArgs e)
        {
            this.V3PrintStateChange(true);
        }

        private void menuRingService_Click(object sender, EventArgs e)
        {
            this.ShowRingService();
        }

        private void menuClearCache_Click(object sender, EventArgs e)
        {
            this.ClearCacheData();
        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            // Application.Exit raises FormClosing on this form, so exiting from the tray still
            // asks for confirmation.
            Application.Exit();
        }

        private void menuServerList_Click(object sender, EventArgs e)
        {
            this.bossHelperUCtrl.ServiceOpenHighLvCmd();
        }

        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking the tray icon brings back the window that SizeChanged hid when it
            // was minimized.
            this.ActivateWindows();
        }

        private void menuShow_Click(object sender, EventArgs e)
        {
            this.ActivateWindows();
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            // The cache is cleared in the gap between stopping and starting the service. The two
            // 300 ms sleeps block the UI thread for about 600 ms in total.
            this.ResetPrintState();
            this.bossHelperUCtrl.ServiceStop();
            Thread.Sleep(300);
            this.ClearCachePrintState("正在清除缓存..");
            Thread.Sleep(300);
            this.bossHelperUCtrl.ServiceStart();
        }

        private void menuClose_Click(object sender, EventArgs e)
        {
            // Resetting to Normal first means the window comes back at normal size when it is
            // shown again. SizeChanged hides the window only when it is Minimized, so this change
            // does not trigger it.
            base.WindowState = FormWindowState.Normal;
            this.Hide();
        }

        /// <summary>
        /// Whether the boss service's state texts go into the state log.
        /// </summary>
        private bool printState = true;

        private void RightMenuEvent()
        {
            this.contextMenuTray.Items.AddRange(new ToolStripItem[]
            {
                menuItemShow, menuItemPrintState, toolStripSeparator1,
                new ToolStripMenuItem("响铃服务", null, this.menuRingService_Click),
                new ToolStripMenuItem("服务器列表", null, this.menuServerList_Click),
                new ToolStripMenuItem("清除缓存", null, this.menuClearCache_Click),
                toolStripSeparator2, menuItemExit
            });
            this.menuItemShow.Click += new EventHandler(this.menuShow_Click);
            this.menuItemPrintState.Click += new EventHandler(this.menuPrintState_Click);
            this.menuItemExit.Click += new EventHandler(this.menuExit_Click);
            this.contextMenuForm.Items.AddRange(new ToolStripItem[]
            {
                new ToolStripMenuItem("清除缓存", null, this.menuClearCache_Click), toolStripSeparator4, menuItemClose
            });
            this.menuItemClose.Click += new EventHandler(this.menuClose_Click);
            this.notifyIcon.MouseDoubleClick += new MouseEventHandler(this.notifyIcon_MouseDoubleClick);
        }

        private void CtrlEventBind()
        {
            this.bossHelperUCtrl.EventBtnParamsChange += new EventHandler(this.UpdateParamsSave);
            this.bossHelperUCtrl.EventBtnServiceChange += new EventHandler(this.ServiceStart);
            MBStateMsg.Printed += this.PrintState;
        }

        private void DisplayStatusMsg()
        {
            this.statusLabelService.Text = "服务：" + (this.bossHelperUCtrl.ServiceRunning ? "运行中" : "已停止");
            this.statusLabelDataBase.Text = "数据库：" + (AppProperty.DbConfig == null ? "" : AppProperty.DbConfig.Data.DataBaseName);
            this.statusLabelComputer.Text = "计算机：" + SystemInformation.ComputerName;
        }

        private void SystemLogin()
        {
            using (UserVerifyForm form = new UserVerifyForm())
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    this.ExitSystem();
                }
            }
        }

        private void ExitSystem()
        {
            // Close raises FormClosing, which asks for confirmation.
            this.Close();
        }

        private void ActivateWindows()
        {
            this.Show();
            base.WindowState = FormWindowState.Normal;
            this.Activate();
        }

        private void menuUserManage_Click(object sender, EventArgs e)
        {
            using (UserListForm form = new UserListForm())
            {
                form.ShowDialog(this);
            }
        }

        #region 状态打印

        /// <summary>
        /// Prints a state line in the state log; the boss service's texts come here from any thread.
        /// </summary>
        private void PrintState(string text)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<string>(this.PrintState), text);
                return;
            }
            this.DisplayStatusMsg();
            if (this.printState)
            {
                this.richTextBoxState.AppendText(string.Format("{0:HH:mm:ss} {1}\n", DateTime.Now, text));
            }
        }

        private void V3PrintStateChange(bool print)
        {
            this.printState = true;
            this.PrintState(print ? "状态打印已开启" : "状态打印已关闭");
            this.printState = print;
        }

        private void ResetPrintState()
        {
            this.richTextBoxState.Clear();
        }

        private void ClearCachePrintState(string text)
        {
            this.PrintState(text);
            MBDataCache.ClearCache();
            this.PrintState("缓存已清除");
        }

        private void ClearCacheData()
        {
            this.ClearCachePrintState("正在清除缓存..");
        }

        private void ShowRingService()
        {
            this.statusLabelRing.Text = "响铃服务：" + (this.bossHelperUCtrl.ServiceRunning ? "运行中" : "未开启");
            this.PrintState(this.statusLabelRing.Text);
        }

        /// <summary>
        /// Saves the test SQL script (the shipped MelvaLio.sql) where the user picks.
        /// </summary>
        private void BossDownTestSql()
        {
            using (SaveFileDialog dialog = new SaveFileDialog { FileName = "MelvaLio.sql", Filter = "SQL 脚本|*.sql" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MelvaLio.sql"), dialog.FileName, true);
                    this.PrintState("测试SQL脚本已保存：" + dialog.FileName);
                }
            }
        }

        #endregion
    }
}
