/*
 * Starts the tray helper. It refuses a second instance and shows a splash form. It then loads the
 * language resources and the XML config file, builds and tests the database connection, checks the
 * registration stored in the database and the licence, and finally runs the main form under
 * process protection. Each failed check shows a message, or opens the connection tool, and returns
 * from Main before Application.Run, so the main form opens only when every check passes. The
 * connection settings built here are shared through AppProperty.DbConfig and
 * LicenseCheck.CurrentDataBase.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.Threading;
using EldeTix.Common;
using EldeTix.Common.DataBase;
using EldeTix.Common.DataEntity.Common;
using EldeTix.CalnenorCommDataBase;
using EldeTix.Win.UI.Forms;
using EldeTix.Common.Encrypt;
using EldeTix.Common.CalnenorLicense;
using EldeTix.CalnenorMobileUtility;

using EldeTix.Common.ProtectApp;
using EldeTix.Common.WinUtils;
using EldeTix.CalnenorMobileUtility.SingleInstance;
using EldeTix.CalnenorCyResource.UpgradeApp;
using EldeTix.Common.IO;
using EldeTix.Cy.CalnenorCyResource.Base;
using EldeTix.Cy.CalnenorCyResource.Mobile;
using EldeTix.Cy.CalnenorCyUpgrade;
using EldeTix.Cy.CalnenorCyResource;
using EldeTix.Cy.CalnenorCyResource.SystemApp;


namespace EldeTix.MelvaLio
{
    /// <summary>
    /// 程序的主入口点
    /// </summary>
    static partial class Program
    {
        /// <summary>
        /// 应用程序的主入口点
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // A non-null result from RunningInstance ends startup before any window is created.
            if (RunningInstance() != null)
            {// 程序已经运行
                Application.Exit();
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            System.Threading.Thread.CurrentThread.Name = "MelvaLio";

            // 2012-11-08 程序运行中的消息接收与处理
            if (AppRunMessage.RunInit(Application.StartupPath) == false)
            {
                Application.Exit();
                return;
            }

            TitleForm brandEnterprise = new TitleForm();
            brandEnterprise.AssemblyVersion = "3.0";
            brandEnterprise.CompanyInfos = string.Format("老板助手单店版-{0}", AppRunMessage.ComShortName);
            brandEnterprise.BackgroundImage = ImageResource.SplashImgZongHe();
            brandEnterprise.OpacityShow(false);
            brandEnterprise.Cursor = Cursors.WaitCursor;
            brandEnterprise.Message = "LOADING...";
            // No message loop runs before Application.Run, so DoEvents pumps pending paint
            // messages and lets the splash show its new text. The 100 ms sleep keeps that text on
            // screen. The same pair follows each later status change.
            Application.DoEvents();
            Thread.Sleep(100);

            // An error while loading the language XML is ignored and startup continues. The
            // Language.GetValue calls further down depend on this load.
            try
            {
                // 读取多语资源文件
                Language.InitLanguageXml();
                // 简体中文
                Language.Type = LanguageKBN.SimplifiedChinese;
            }
            catch (Exception)
            {
            }

            #region 配置文件处理

            // 配置文件读取器
            if (!AppConfigXML.LoadAppXMLFileReader(Application.StartupPath + "\\CalnenorAppConfig.xml"))
            {
                brandEnterprise.Text = AppRunMessage.ComShortName;
                {
                    // The splash is put on the taskbar while the config error message is up, and
                    // the application then exits.
                    brandEnterprise.ShowInTaskbar = true;
                    brandEnterprise.ShowMessageBox(Language.GetValue("68"), Language.GetValue("51"));
                }
                Application.Exit();
                return;
            }

            #endregion

            brandEnterprise.OSMessage();
            brandEnterprise.ComputerName = SystemInformation.ComputerName;

            Application.DoEvents();
            Thread.Sleep(100);

            #region 数据库连接处理

            brandEnterprise.Message = "正在测试数据库连接...";
            Application.DoEvents();
            Thread.Sleep(100);

            // 数据库连接信息
            DataBaseData dataBaseData = new DataBaseData();

            if (AppConfigXML.GetReadValue("DataBaseType") == "Jet40")
            {
                dataBaseData.DataBaseType = DataBaseTypes.Jet40;
            }
            else
            {
                dataBaseData.DataBaseType = DataBaseTypes.SQLServer;
            }
            dataBaseData.DataBaseServer = AppConfigXML.GetReadValue("DataBaseServer");
            dataBaseData.DataBaseName = AppConfigXML.GetReadValue("DataBaseName");
            dataBaseData.DataBaseUserID = AppConfigXML.GetReadValue("DataBaseUserID");
            dataBaseData.DataBasePassword = AppConfigXML.GetReadValue("DataBasePassword");
            dataBaseData.ApplicationName = AppConfigXML.GetReadValue("ApplicationName");
            // An empty or non-numeric ConnectTimeout falls back to 15. For example, "abc" gives 15
            // and "30" gives 30.
            int mTimeOut = 0;
            if (!int.TryParse(AppConfigXML.GetReadValue("ConnectTimeout"), out mTimeOut))
            {
                mTimeOut = 15;
            }
            dataBaseData.ConnectTimeOut = mTimeOut;

            // Only the server, database name and user ID are required; an empty password passes
            // this check. If any of the three is empty, the splash hides and the wizard supplies a
            // whole new DataBaseData, replacing the values read from the file.
            if (dataBaseData.DataBaseServer.Length == 0
                || dataBaseData.DataBaseName.Length == 0
                || dataBaseData.DataBaseUserID.Length == 0) // CalnenorAppConfig.xml
            {
                brandEnterprise.Hide();
                // 数据库配置对话框
                CalnenorDBWizardForm dbWizardForm = new CalnenorDBWizardForm();
                Boolean isGetDataBase = false;
                if (dbWizardForm.ShowDialog() == DialogResult.OK)
                {
                    isGetDataBase = true;
                    dataBaseData = dbWizardForm.GetDataBaseData;
                }
                // Cancelling the wizard exits the application. On OK the splash comes back and
                // startup continues with the wizard's settings.
                dbWizardForm.Dispose();
                dbWizardForm = null;
                if (isGetDataBase)
                {
                    brandEnterprise.Show();
                }
                else
                {// 退出系统
                    Application.Exit();
                    return;
                }
            }

            // 数据库连接信息
            AppProperty.DbConfig = new DalConfig(dataBaseData);

            /// 20130614 数据库自动配置
            bool isDbCfg = false;
            // Only a first argument equal to "-w" sets isDbCfg, which is passed to the connection
            // test. Other arguments are ignored.
            if (null != args && args.Length > 0)
            {
                if (args[0] == "-w")
                {
                    isDbCfg = true;
                }
            }
            if (DbHelper.ConnectionTest(AppProperty.DbConfig, isDbCfg))// 数据库连接测试
            {
                brandEnterprise.Message = "数据库连接成功";
                Application.DoEvents();
                Thread.Sleep(100);
            }
            else
            {
                // When the test fails, CalnenorConDB.exe is started with "-F" and this process
                // exits. The connection is not retried here.
                brandEnterprise.Hide();
                // 20131219 启动对话框重新选择
                Process.Start("CalnenorConDB.exe", "-F");
                Application.Exit();
                return;
            } 
          
            // These two calls run only after a successful connection test.
            MBDBConfigApp.SetDBConfig();

            AppEnvInit();

            brandEnterprise.Message = "正在启动...";
            Application.DoEvents();

            // Only the first row of yy_QiYeXinXi is read, and no rows ends startup. The using
            // block disposes the table on every return path inside it.
            using (DataTable dataQY = DbHelper.ExecuteQuery(AppProperty.DbConfig, "select top 1 * from yy_QiYeXinXi"))
            {
                #region 注册信息

                if (dataQY.Rows.Count == 0)
                {
                    MessageBoxApp.Show("无有效授权信息！");
                    Application.Exit();
                    return;
                }

                EncryptApp encryptApp = new EncryptApp();

                // If reading or decrypting XuLieHao throws, sn stays an empty string and the check
                // below runs with it.
                string sn = "";
                try
                {
                    DES_ des = new DES_("YOUR_DES_KEY");
                    sn = des.Decrypt(dataQY.Rows[0]["XuLieHao"].ToString());
                    des = null;
                }
                catch { }

                // CabcdefghJrhjkfCp receives the company name, the address and the decrypted
                // serial. A false result ends startup.
                if (!encryptApp.CabcdefghJrhjkfCp(dataQY.Rows[0]["QiYeName"].ToString(),
                    dataQY.Rows[0]["Address"].ToString(), sn))
                {
                    MessageBoxApp.Show("注册信息无效！");
                    Application.Exit();
                    return;
                }

                // 版本区分
                VersionCommApp.VisionTypeApp = encryptApp.GetVision();
                if (VersionCommApp.VisionTypeApp == VisionType.StandAlonePOS)
                {
                    LicenseCheck.AlonePos("YOUR_LICENSE_KEY");
                    LicenseCheck.Alone("YOUR_LICENSE_KEY");
                }

                // 软件编码
                CurrentProperty.SoftTypeApp = encryptApp.GetSoft();
                // SoftTypeApp is tested with Contains below. The module table is built from both
                // module codes.
                CurrentProperty.SoftTypeName = VersionApp.GetSoftName(CurrentProperty.SoftTypeApp);
                CurrentProperty.ModuleLicTable = ModuleLicense.GetPermisModule1(encryptApp.GetModuleCode(), encryptApp.GetModuleCode1());
                // 软件注册类型
                if (CurrentProperty.SoftTypeApp.Contains(SoftType.MelvaLio))
                {
                    AppVar.RegType = SystemRegType.Full;
                }
                if (CurrentProperty.SoftTypeApp.Contains(SoftType.MelvaLioPlat))
                {
                    // For example, MelvaLio alone gives Full. MelvaLioPlat alone gives TestMobile
                    // if RegType was still Null. Both together give Full and then TestMobileHM,
                    // because this test then sees Full. With neither, RegType keeps its earlier
                    // value, and startup stops if that value is Null.
                    if (AppVar.RegType == SystemRegType.Null)
                    {
                        AppVar.RegType = SystemRegType.TestMobile;
                    }
                    else
                    {
                        AppVar.RegType = SystemRegType.TestMobileHM;
                    }
                }
                if (AppVar.RegType == SystemRegType.Null)
                {
                    MessageBoxApp.Show("注册信息无效！");
                    Application.Exit();
                    return;
                }

                // A nonzero month count makes this a trial. The expiry is a fixed start date plus
                // mm months, so mm = 12 means one year after that date, and running after the
                // expiry ends startup. Zero skips the check.
                int mm = encryptApp.GetMonths();

                // 试用时间
                if (mm != 0)
                {
                    DateTime e = Convert.ToDateTime("2008-05-01").AddMonths(mm);
                    if (DateTime.Now > e)
                    {
                        MessageBoxApp.Show("系统已过试用期！");
                        Application.Exit();
                        return;
                    }
                }

                #endregion

            }

            brandEnterprise.Message = Language.GetValue("66");
            Application.DoEvents();
            Thread.Sleep(100);

            // LicenseCheck receives the same connection settings before License3 runs. Any nonzero
            // result ends startup.
            LicenseCheck.CurrentDataBase = dataBaseData;
            if (LicenseCheck.License3() != 0)
            {
                MessageBoxApp.Show("请插入加密锁或开启网络授权程序！");
                Application.Exit();
                return;
            }

            #endregion

            brandEnterprise.Message = "初始化完成，正在启动...";
            Application.DoEvents();
            Thread.Sleep(100);

            #region 程序保护

            try
            {
                // If starting the protection fails, the error is ignored and the application still
                // runs.
                ProtectApp.OpenProtectSync("MelvaLio");
            }
            catch
            {

            }

            #endregion

            // Main does not close the splash; it is handed on through AppVar.SplashForm.
            AppVar.SplashForm = brandEnterprise;

            // Application.Run blocks until the main form's message loop ends, so the protection is
            // closed only on exit.
            Application.Run(new AppMainForm());

            #region 关闭程序保护

            ProtectApp.CloseProtectSync("MelvaLio");

            #endregion

        }

    }
}
