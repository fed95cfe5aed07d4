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
        private TextBoxReadOnly textBox1;
        private Label label1;
        private NumEditReadOnly numEdit1;
        private Label label2;
        private GlassButtonEn glassButton1;
        private GroupBox groupBox1;
        private Label label3;
        private TextBoxReadOnly textBox2;
        private NumEditReadOnly numEdit2;
        private Label label4;
        private Label label5;
        private LinkLabel linkLabel1;
        private Label label6;
        private Label label7;
        private GlassButtonEn glassButton2;
        private LabelLine labelLine1;
        private TextBoxReadOnly textBox3;
        private Label label8;
        private PictureBox pictureBox1;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private CheckBox checkBox1;
        private ComboBoxReadOnly comboBox1;
        private Label label13;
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
            textBox1.Text = settings.BossShopCode;
            textBox2.Text = settings.BossServer;
            numEdit1.Value = settings.BossPort;
            numEdit2.Value = settings.BossInterval;
            checkBox1.Checked = settings.BossSyncOnStart;
            comboBox1.SelectedIndex = settings.BossAddrType;
            ShowState();
        }

        private void BindEvents()
        {
            glassButton1.Click += delegate
            {
                if (EventBtnParamsChange != null)
                {
                    EventBtnParamsChange(this, EventArgs.Empty);
                }
            };
            glassButton2.Click += delegate
            {
                if (EventBtnServiceChange != null)
                {
                    EventBtnServiceChange(this, EventArgs.Empty);
                }
            };
            linkLabel1.LinkClicked += delegate { new MobileHelper().Show(this); };
            comboBox1.SelectedIndexChanged += delegate { ShowState(); };
            numEdit1.ValueChanged += delegate { ShowState(); };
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
            if (checkBox1.Checked)
            {
                SyncAll();
            }
            try
            {
                bossService.Start(textBox2.Text, (int)numEdit1.Value);
            }
            catch (Exception ex)
            {
                MessageBoxApp.Show(string.Format("端口 {0} 无法开启服务（可能已被占用）：{1}", numEdit1.Value, ex.Message));
                return;
            }
            syncTimer.Interval = (int)Math.Max(1, numEdit2.Value) * 60000;
            syncTimer.Enabled = numEdit2.Value > 0;
            ShowState();
            Print("老板助手服务已开启：" + textBox3.Text);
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
            settings.BossShopCode = textBox1.Text;
            settings.BossServer = textBox2.Text;
            settings.BossPort = (int)numEdit1.Value;
            settings.BossInterval = (int)numEdit2.Value;
            settings.BossSyncOnStart = checkBox1.Checked;
            settings.BossAddrType = comboBox1.SelectedIndex;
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
            if (textBox2.Text == "+" || textBox2.Text == "*")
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
                hosts.Add(textBox2.Text);
            }
            return hosts.ConvertAll(host => string.Format("http://{0}:{1}/", host, numEdit1.Value));
        }

        private void ShowState()
        {
            List<string> addresses = Addresses();
            bool net = comboBox1.SelectedIndex == 1;
            textBox3.Text = addresses[net ? addresses.Count - 1 : 0];
            pictureBox1.Image = net ? Resources.NetAddr : Resources.LocalAddr;
            label9.Text = bossService.IsRunning ? "运行中" : "已停止";
        }

        private void Print(string text)
        {
            label13.Text = text;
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
            DataTable table = DbHelper.ExecuteQuery(MBDBConfigApp.DbConfig, sql, new SqlParameter("@ShopCode", textBox1.Text));
            MBDataCache.SetData(name, table);
            label11.Text = DateTime.Now.ToString("HH:mm:ss");
            Print(string.Format("同步{0}：{1} 条", title, table.Rows.Count));
        }

        #endregion
    }
}
