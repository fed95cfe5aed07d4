/*
 * Hosts the boss service settings and controls. The constructor builds the designer controls, then
 * sets up their initial state and binds their events. It exposes two events, EventBtnParamsChange
 * and EventBtnServiceChange, which a host form can subscribe to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

using EldeTix.Win.UI.Controls;
using EldeTix.Common.DataBase;
using EldeTix.Common.WinUtils;
using EldeTix.CalnenorMobileUtility;
using EldeTix.CalnenorMobileUtility.Business.MobileBoss;
using EldeTix.MelvaLio.Properties;
using EldeTix.MelvaLio.WinUI.Help;

namespace EldeTix.MelvaLio.WinUI.Ctrls
{
    /// <summary>
    /// BossHelperUCtrl
    /// </summary>
    public partial class BossHelperUCtrl : UserControl
    {
        private TextBoxReadOnly txtShopCode;
        private Label label1;
        private NumEditReadOnly numPort;
        private Label label2;
        private GlassButtonEn glassButtonSaveParams;
        private GroupBox groupBox1;
        private Label label3;
        private TextBoxReadOnly txtServer;
        private NumEditReadOnly numInterval;
        private Label label4;
        private Label label5;
        private LinkLabel linkLabelMobileHelp;
        private Label label6;
        private Label label7;
        private GlassButtonEn glassButtonService;
        private LabelLine labelLine1;
        private TextBoxReadOnly txtAddress;
        private Label label8;
        private PictureBox pictureBoxAddrType;
        private Label labelServiceState;
        private Label label10;
        private Label labelLastSync;
        private Label label12;
        private CheckBox checkBoxSyncOnStart;
        private ComboBoxReadOnly comboBoxAddrType;
        private Label labelMessage;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label label14;
        private Label label15;

        /// <summary>
        /// Both events are null until a handler is attached, so any code raising them needs a null
        /// check.
        /// </summary>
        public event EventHandler EventBtnParamsChange;
        public event EventHandler EventBtnServiceChange;

        private IContainer components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BossHelperUCtrl()
        {
            // InitControls and BindEvents work on controls created here, so the three calls must
            // stay in this order.
            InitializeComponent();
            InitControls();
            BindEvents();
        }

        private readonly MBBossService bossService = new MBBossService();
        private readonly Timer syncTimer = new Timer();

        /// <summary>
        /// Whether the boss service is listening.
        /// </summary>
        public bool ServiceRunning
        {
            get { return bossService.IsRunning; }
        }

        private void InitControls()
        {
            Settings settings = Settings.Default;
            txtShopCode.Text = settings.BossShopCode;
            txtServer.Text = settings.BossServer;
            numPort.Value = settings.BossPort;
            numInterval.Value = settings.BossInterval;
            checkBoxSyncOnStart.Checked = settings.BossSyncOnStart;
            comboBoxAddrType.SelectedIndex = settings.BossAddrType;
            ShowState();
        }

        private void BindEvents()
        {
            glassButtonSaveParams.Click += delegate
            {
                if (EventBtnParamsChange != null)
                {
                    EventBtnParamsChange(this, EventArgs.Empty);
                }
            };
            glassButtonService.Click += delegate
            {
                if (EventBtnServiceChange != null)
                {
                    EventBtnServiceChange(this, EventArgs.Empty);
                }
            };
            linkLabelMobileHelp.LinkClicked += delegate { new MobileHelper().Show(this); };
            comboBoxAddrType.SelectedIndexChanged += delegate { ShowState(); };
            numPort.ValueChanged += delegate { ShowState(); };
            syncTimer.Tick += delegate { SyncAll(); };
        }

        #region 服务

        public void ServiceStart()
        {
            if (bossService.IsRunning)
            {
                Print("老板助手服务已在运行");
                return;
            }
            if (checkBoxSyncOnStart.Checked)
            {
                SyncAll();
            }
            try
            {
                bossService.Start(txtServer.Text, (int)numPort.Value);
            }
            catch (Exception ex)
            {
                MessageBoxApp.Show(string.Format("端口 {0} 无法开启服务（可能已被占用）：{1}", numPort.Value, ex.Message));
                return;
            }
            syncTimer.Interval = (int)Math.Max(1, numInterval.Value) * 60000;
            syncTimer.Enabled = numInterval.Value > 0;
            ShowState();
            Print("老板助手服务已开启：" + txtAddress.Text);
        }

        public void ServiceStop()
        {
            StopBossService();
            Print("老板助手服务已停止");
        }

        public void StopBossService()
        {
            syncTimer.Stop();
            bossService.Stop();
            ShowState();
        }

        /// <summary>
        /// Parameters back to their initial values, and the cache cleared.
        /// </summary>
        public void InitBossService()
        {
            Settings.Default.Reset();
            InitControls();
            MBDataCache.ClearCache();
            Print("已恢复初始设置，缓存已清除");
        }

        public void UpdateParamsSave()
        {
            Settings settings = Settings.Default;
            settings.BossShopCode = txtShopCode.Text;
            settings.BossServer = txtServer.Text;
            settings.BossPort = (int)numPort.Value;
            settings.BossInterval = (int)numInterval.Value;
            settings.BossSyncOnStart = checkBoxSyncOnStart.Checked;
            settings.BossAddrType = comboBoxAddrType.SelectedIndex;
            settings.Save();
            Print("参数已保存");
        }

        /// <summary>
        /// Shows the addresses the service answers on.
        /// </summary>
        public void ServiceOpenHighLvCmd()
        {
            MessageBoxApp.Show("老板助手服务地址：\n" + string.Join("\n", Addresses()));
        }

        private List<string> Addresses()
        {
            List<string> hosts = new List<string>();
            if (txtServer.Text == "+" || txtServer.Text == "*")
            {
                hosts.Add("localhost");
                foreach (IPAddress ip in Dns.GetHostAddresses(Dns.GetHostName()))
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(ip))
                    {
                        hosts.Add(ip.ToString());
                    }
                }
            }
            else
            {
                hosts.Add(txtServer.Text);
            }
            return hosts.ConvertAll(host => string.Format("http://{0}:{1}/", host, numPort.Value));
        }

        private void ShowState()
        {
            List<string> addresses = Addresses();
            bool net = comboBoxAddrType.SelectedIndex == 1;
            txtAddress.Text = addresses[net ? addresses.Count - 1 : 0];
            pictureBoxAddrType.Image = net ? Resources.NetAddr : Resources.LocalAddr;
            labelServiceState.Text = bossService.IsRunning ? "运行中" : "已停止";
        }

        private void Print(string text)
        {
            labelMessage.Text = text;
            MBStateMsg.Print(text);
        }

        #endregion

        #region 同步

        public void SyncAll()
        {
            SyncAfterSale();
            SyncOrder();
            SyncOrderIsClose();
        }

        public void SyncAfterSale()
        {
            Sync("AfterSale", "售后", "select * from yy_ShouHou where ShopCode = @ShopCode");
        }

        public void SyncOrder()
        {
            Sync("Order", "订单", "select * from yy_DingDan where ShopCode = @ShopCode and IsClose = 0");
        }

        public void SyncOrderIsClose()
        {
            Sync("OrderIsClose", "已结订单", "select * from yy_DingDan where ShopCode = @ShopCode and IsClose = 1");
        }

        private void Sync(string name, string title, string sql)
        {
            DataTable table = DbHelper.ExecuteQuery(MBDBConfigApp.DbConfig, sql, new SqlParameter("@ShopCode", txtShopCode.Text));
            MBDataCache.SetData(name, table);
            labelLastSync.Text = DateTime.Now.ToString("HH:mm:ss");
            Print(string.Format("同步{0}：{1} 条", title, table.Rows.Count));
        }

        #endregion
    }
}
