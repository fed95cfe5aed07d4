/*
 * Runs the main window's lifecycle and its toolbar. On load it shows the status text and runs the
 * upgrader on a background worker. Once the window is shown it runs the login. Closing asks for
 * confirmation, then stops the boss service and ends the application. Minimizing hides the window
 * instead of leaving it on the taskbar. Most toolbar and control handlers forward straight to
 * bossHelperUCtrl, which does the service and sync work.
 */
using System;
using System.Windows.Forms;

using EldeTix.Common;
using EldeTix.Common.DataEntity.Common;
using EldeTix.Win.UI.Forms;
using EldeTix.CalnenorMobileUtility;
using EldeTix.CalnenorMobileUtility.Business;
using EldeTix.CalnenorMobileUtility.Bean;
using EldeTix.CalnenorMobileUtility.Business.MobileBoss;
using EldeTix.Cy.CalnenorCyResource.SystemApp;

using EldeTix.Common.WinUI.Forms;
using EldeTix.MelvaLio.WinUI.Ctrls;
using EldeTix.MelvaLio.WinUI.Forms;
using EldeTix.Common.ProtectApp;
using EldeTix.CalnenorCyResource.UpgradeApp;
using EldeTix.DataEntity;

namespace EldeTix.MelvaLio
{
    /// <summary>
    /// AppMainForm
    /// </summary>
    public partial class AppMainForm : Form
    {
        #region 窗体事件

        private void AppMainForm_Load(object sender, EventArgs e)
        {
            this.DisplayStatusMsg();

            // The upgrader runs on a BackgroundWorker so the check does not block the UI thread
            // while the form loads. No completion handler is attached, so the form never waits for
            // the upgrade to finish.
            System.ComponentModel.BackgroundWorker backWork = new System.ComponentModel.BackgroundWorker();
            //定义后台对象
            backWork.DoWork += delegate(object obj, System.ComponentModel.DoWorkEventArgs e0)
            {
                try
                {
                    // 自动升级程序
                    Upgrader upgrader = new Upgrader();
                    upgrader.Upstart();
                }
                catch (Exception ex)
                {
                    // Upgrade errors are only logged, so a failed check never stops the form from
                    // loading.
                    EldeTix.Common.LogHelper.Error(ex.Message, ex);
                }
            };
            backWork.RunWorkerAsync();  //开始执行线程  
        }

        private void AppMainForm_Shown(object sender, EventArgs e)
        {
            // Shown fires after the window first appears, so the login runs over a visible main
            // form rather than during Load.
            this.SystemLogin();
        }

        private void AppMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OK lets the close go ahead; any other answer sets Cancel and keeps the form open.
            // Application.Exit also raises FormClosing, so the tray menu's exit goes through this
            // same confirmation.
            if (System.Windows.Forms.MessageBox.Show("您确认要退出吗？", "退出提示", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void AppMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {

            try
            {
                // The boss service is stopped before Application.Exit ends the message loop.
                bossHelperUCtrl.StopBossService();
                Application.Exit();
            }
            catch
            {

            }
        }

        private void AppMainForm_SizeChanged(object sender, EventArgs e)
        {
            // Only the Minimized state hides the window. The tray icon's double-click or its show
            // menu item brings it back through ActivateWindows.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Hide();
            }
        }
 
        #endregion 窗体事件

        #region toolbar事件

        /// <summary>
        /// The toolbar buttons below hand their work to bossHelperUCtrl, which runs the service and
        /// the sync operations.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            bossHelperUCtrl.ServiceStart();
        }
        
        private void btnStop_Click(object sender, EventArgs e)
        {
            bossHelperUCtrl.ServiceStop();
        }

        private void btnSyncAll_Click(object sender, EventArgs e)
        {
            bossHelperUCtrl.SyncAll();
        }

        private void btnSyncAfterSale_Click(object sender, EventArgs e)
        {
            bossHelperUCtrl.SyncAfterSale();
        }

        private void btnSyncOrder_Click(object sender, EventArgs e)
        {
            bossHelperUCtrl.SyncOrder();
        }

        private void btnSyncOrderIsClose_Click(object sender, EventArgs e)
        {
            bossHelperUCtrl.SyncOrderIsClose();
        }

        /// <summary>
        /// 恢复初始化
        /// </summary>
        private void btnInit_Click(object sender, EventArgs e)
        {
            bossHelperUCtrl.InitBossService();
        }

        /// <summary>
        ///  下载测试SQL脚本
        /// </summary>
        private void btnDownTestSql_Click(object sender, EventArgs e)
        {
            this.BossDownTestSql();
        }

        /// <summary>
        /// 清除缓存
        /// </summary>
        private void btnClearCache_Click(object sender, EventArgs e)
        {
            // The shared cache is cleared first, then ClearCachePrintState is called with the
            // status text to show.
            MBDataCache.ClearCache();
            this.ClearCachePrintState("正在清除缓存..");
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.ExitSystem();
        }

        #endregion

        #region CtrlEvent

        /// <summary>
        /// These handlers have the EventHandler signature, so they can be attached to control
        /// events and pass each one on to bossHelperUCtrl.
        /// </summary>
        private void UpdateParamsSave(object sender, EventArgs e)
        {
            bossHelperUCtrl.UpdateParamsSave();
        }

        private void ServiceStart(object sender, EventArgs e)
        {
            bossHelperUCtrl.ServiceStart();
        }

        #endregion
    }
}
