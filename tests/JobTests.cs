/*
 * Builds a fresh SQLite database once, then drives the program's forms, controls and executable,
 * and checks what they show, store, serve or print. Private fields and handlers are reached by
 * name through Get and Call, and each handler is called directly with a null sender. Each test
 * instance starts a timer that answers the modal dialogs the code opens. It records each message
 * box's text in the static Messages list and answers it with the static answer value. The timer
 * also redirects and confirms a Save As dialog and accepts a modal UserVerifyForm. All tests share
 * the database file, the Messages list and SavedSql.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using EldeTix.CalnenorCommDataBase;
using EldeTix.CalnenorMobileUtility;
using EldeTix.Common.DataBase;
using EldeTix.Common.DataEntity.Common;
using EldeTix.MelvaLio;
using EldeTix.MelvaLio.WinUI.Ctrls;
using EldeTix.MelvaLio.WinUI.Forms;
using Mono.Data.Sqlite;
using Xunit;

public class JobTests
{
    static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
    /// <summary>
    /// Never cleared, so it holds the messages of every test run so far in this process, and a
    /// Contains check can match an earlier test's text.
    /// </summary>
    static readonly List<string> Messages = new List<string>();
    /// <summary>
    /// The result given to each message box. MainWindowClearsCacheAndAsksBeforeClosing sets it to
    /// Cancel around one Close call and then back to OK.
    /// </summary>
    static DialogResult answer = DialogResult.OK;
    static readonly string SavedSql = Path.Combine(Path.GetTempPath(), "saved-test.sql");

    /// <summary>
    /// Runs once, before the first test. It deletes MelvaLio.db, creates it empty and runs the
    /// MelvaLio.sql script into it, so every test starts from the script's rows. It then calls
    /// SetDBConfig, after DbConfig has been set.
    /// </summary>
    static JobTests()
    {
        string db = Path.Combine(Dir, "MelvaLio.db");
        File.Delete(db);
        SqliteConnection.CreateFile(db);
        AppProperty.DbConfig = new DalConfig(new DataBaseData { DataBaseName = "MelvaLio.db", ConnectTimeOut = 15 });
        DbHelper.ExecuteNonQuery(AppProperty.DbConfig, File.ReadAllText(Path.Combine(Dir, "MelvaLio.sql")));
        MBDBConfigApp.SetDBConfig();
    }

    // Answers each message box the code shows, and keeps its text.
    public JobTests()
    {
        // xUnit builds a new instance for each test, so each test starts one more timer. Ticks
        // only arrive while a message loop runs, such as inside a modal dialog or message box.
        Timer timer = new Timer { Interval = 200, Enabled = true };
        timer.Tick += delegate
        {
            // Copies the forms into a list first, because setting DialogResult closes a modal
            // form, which takes it out of OpenForms during the loop.
            foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
            {
                // A form whose own class declares a private instance field named msgbox_text is
                // treated as a message box.
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    Messages.Add((string)text.GetValue(form));
                    form.DialogResult = answer;
                }
                else if (form.Text == "Save As") // the file dialog: save to SavedSql
                {
                    // Two passes: the box holding the default name gets the full SavedSql path
                    // before Save is clicked. Only the form's top-level controls are checked.
                    foreach (Control c in form.Controls)
                    {
                        if (c.Text == "MelvaLio.sql") c.Text = SavedSql;
                    }
                    foreach (Control c in form.Controls)
                    {
                        if (c.Text == "Save") ((Button)c).PerformClick();
                    }
                }
                else if (form is UserVerifyForm && form.Modal)
                {
                    form.DialogResult = DialogResult.OK; // the login on Shown
                }
            }
        };
    }

    /// <summary>
    /// GetField with NonPublic finds only fields declared on the runtime type, not private fields
    /// of a base class. A wrong name gives a NullReferenceException and a wrong T gives an
    /// InvalidCastException.
    /// </summary>
    static T Get<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    /// <summary>
    /// An exception thrown by the invoked method arrives wrapped in a TargetInvocationException. A
    /// name with several overloads makes GetMethod throw.
    /// </summary>
    static object Call(object o, string name, params object[] args)
    {
        return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
    }

    /// <summary>
    /// A refused connection or an error status throws a WebException, which the Boss service test
    /// uses to prove the service has stopped.
    /// </summary>
    static string Fetch(string url)
    {
        using (WebClient client = new WebClient { Encoding = System.Text.Encoding.UTF8 })
        {
            return client.DownloadString(url);
        }
    }

    [Fact]
    public void StartWithWrongDatabaseStartsConnectionTool()
    {
        // Copies every file from the test directory, with overwrite so a rerun reuses the folder.
        // It then points the copied config at missing.db so the program cannot open its database.
        string run = Path.Combine(Path.GetTempPath(), "melvalio-start");
        Directory.CreateDirectory(run);
        foreach (string file in Directory.GetFiles(Dir))
        {
            File.Copy(file, Path.Combine(run, Path.GetFileName(file)), true);
        }
        string config = Path.Combine(run, "CalnenorAppConfig.xml");
        File.WriteAllText(config, File.ReadAllText(config).Replace("MelvaLio.db", "missing.db"));
        ProcessStartInfo start = new ProcessStartInfo("mono", "MelvaLio.exe -w") { WorkingDirectory = run, UseShellExecute = false, RedirectStandardOutput = true };
        using (Process process = Process.Start(start))
        {
            // Reads all output before waiting, so a full pipe cannot block the child. ReadToEnd
            // returns only when the child closes stdout, so the 60 s limit applies after that.
            string output = process.StandardOutput.ReadToEnd();
            Assert.True(process.WaitForExit(60000));
            Assert.Contains("CalnenorConDB -F", output);
        }
    }

    [Fact]
    public void RunningInstanceFindsTheOtherMonoProcessNotItsWrapper()
    {
        // RunningInstance is public and static, so it is invoked with no target.
        MethodInfo check = typeof(AppMainForm).Assembly.GetType("EldeTix.MelvaLio.Program").GetMethod("RunningInstance");
        using (Process wrapper = Process.Start(new ProcessStartInfo("timeout", "60 mono MelvaLio.exe") { WorkingDirectory = Dir, UseShellExecute = false }))
        {
            Process other = null;
            // Polls up to 100 times at 100 ms, about 10 s. If nothing is found, other stays null
            // and Kill throws.
            for (int i = 0; i < 100 && other == null; i++)
            {
                System.Threading.Thread.Sleep(100);
                other = (Process)check.Invoke(null, null);
            }
            other.Kill();
            // The found process must be the mono child, not the timeout wrapper. Killing the child
            // lets the wrapper exit well before its 60 s.
            Assert.NotEqual(wrapper.Id, other.Id);
            Assert.True(wrapper.WaitForExit(10000));
        }
    }

    [Fact]
    public void BossServiceServesSyncedRowsSavesParamsAndRefusesUsedPort()
    {
        // Next's upper bound is exclusive, so the port is 20000 to 29999.
        int port = new Random().Next(20000, 30000);
        BossHelperUCtrl ctrl = new BossHelperUCtrl();
        Get<TextBox>(ctrl, "txtServer").Text = "localhost";
        Get<NumericUpDown>(ctrl, "numPort").Value = port;
        ctrl.UpdateParamsSave();
        // A new control must read back the port saved by UpdateParamsSave.
        ctrl = new BossHelperUCtrl();
        Assert.Equal(port, (int)Get<NumericUpDown>(ctrl, "numPort").Value);

        ctrl.SyncOrderIsClose();
        ctrl.ServiceStart();
        string xml = Fetch("http://localhost:" + port + "/");
        Assert.Contains("DD0002", xml);
        Assert.Contains("SH0001", xml); // the start synced all

        // A second service on the same port must fail, show a message naming the port and report
        // ServiceRunning as false.
        BossHelperUCtrl other = new BossHelperUCtrl();
        other.ServiceStart();
        Assert.Contains(Messages, m => m.Contains(port.ToString()));
        Assert.False(other.ServiceRunning);

        ctrl.InitBossService();
        Assert.DoesNotContain("DD0002", Fetch("http://localhost:" + port + "/"));
        ctrl.ServiceStop();
        Assert.Throws<WebException>(() => Fetch("http://localhost:" + port + "/"));
    }

    [Fact]
    public void LoginChecksUserPasswordAndValue()
    {
        // The checks expect user admin with password 123456 and value 8888 in the database built
        // by the static constructor. With the password empty or wrong, DialogResult stays None.
        UserVerifyForm form = new UserVerifyForm();
        form.Show();
        Get<TextBox>(form, "txtUser").Text = "admin";
        Get<TextBox>(form, "txtValue").Text = "8888";
        Call(form, "btnOK_Click", null, EventArgs.Empty);
        Assert.Equal(DialogResult.None, form.DialogResult);
        Get<TextBox>(form, "txtPassword").Text = "wrong";
        Call(form, "btnOK_Click", null, EventArgs.Empty);
        Assert.Equal(DialogResult.None, form.DialogResult);
        Get<TextBox>(form, "txtPassword").Text = "123456";
        Call(form, "btnOK_Click", null, EventArgs.Empty);
        Assert.Equal(DialogResult.OK, form.DialogResult);
    }

    [Fact]
    public void UserListAddsModifiesAndDeletesUsers()
    {
        UserListForm list = new UserListForm();
        list.Show();
        DataGridView grid = Get<DataGridView>(list, "dataGridViewList");
        int before = grid.Rows.Count;
        UserModifyForm add = new UserModifyForm { RowAdd = true };
        foreach (string name in new[] { "txtUserID", "txtUserName", "txtUserValue", "txtPassword" })
        {
            // Each box gets "u" plus its own name, for example "utxtPassword", which the
            // confirmation later matches.
            Get<TextBox>(add, name).Text = "u" + name;
        }
        Call(add, "btnSave_Click", null, EventArgs.Empty);
        Assert.Equal(DialogResult.None, add.DialogResult); // confirmation differs
        Get<TextBox>(add, "txtPassConfirm").Text = "utxtPassword";
        Call(add, "btnSave_Click", null, EventArgs.Empty);
        Call(list, "FillUserInfos");
        // The new user is expected as the last row, at index before, which the modify and delete
        // steps then select.
        Assert.Equal(before + 1, grid.Rows.Count);

        grid.CurrentCell = grid.Rows[before].Cells[0];
        UserModifyForm modify = new UserModifyForm { RowUser = ((DataRowView)grid.CurrentRow.DataBoundItem).Row };
        modify.Show();
        Get<TextBox>(modify, "txtUserName").Text = "改名";
        Call(modify, "btnSave_Click", null, EventArgs.Empty);
        Call(list, "FillUserInfos");
        Assert.Equal("改名", grid.Rows[before].Cells[2].Value);

        grid.CurrentCell = grid.Rows[before].Cells[0];
        // Any message box shown on the way is answered with OK by the timer.
        Call(list, "toolstripbtnDelete_Click", null, EventArgs.Empty);
        Assert.Equal(before, grid.Rows.Count);
    }

    [Fact]
    public void MainWindowClearsCacheAndAsksBeforeClosing()
    {
        AppMainForm main = new AppMainForm();
        Call(main, "btnClearCache_Click", null, EventArgs.Empty);
        Assert.Contains("缓存已清除", Get<RichTextBox>(main, "richTextBoxState").Text);
        main.Show();
        Call(main, "menuClose_Click", null, EventArgs.Empty);
        Assert.False(main.Visible);
        Call(main, "menuShow_Click", null, EventArgs.Empty);
        Assert.True(main.Visible);
        Call(main, "menuRingService_Click", null, EventArgs.Empty);
        Assert.Contains("响铃服务：未开启", Get<RichTextBox>(main, "richTextBoxState").Text);
        Call(main, "menuServerList_Click", null, EventArgs.Empty);
        Assert.Contains(Messages, m => m.Contains("老板助手服务地址"));
        // Close shows its question modally, so the timer answers it with Cancel inside Close.
        // Because Close disposes a form opened with Show unless closing is cancelled, IsDisposed
        // staying false shows the Cancel was honoured.
        answer = DialogResult.Cancel;
        main.Close();
        answer = DialogResult.OK;
        Assert.False(main.IsDisposed);
    }

    [Fact]
    public void DownloadTestSqlSavesTheScript()
    {
        // Deleting first ensures that a file left by an earlier run cannot pass the comparison.
        File.Delete(SavedSql);
        AppMainForm main = new AppMainForm();
        Call(main, "btnDownTestSql_Click", null, EventArgs.Empty);
        Assert.Equal(File.ReadAllText(Path.Combine(Dir, "MelvaLio.sql")), File.ReadAllText(SavedSql));
        Assert.Contains(SavedSql, Get<RichTextBox>(main, "richTextBoxState").Text);
    }

    [Fact]
    public void LinkOpensMobileHelper()
    {
        BossHelperUCtrl ctrl = new BossHelperUCtrl();
        // OnLinkClicked is protected on LinkLabel itself, so Call's non-public lookup finds it.
        // The event args carry a null link.
        Call(Get<LinkLabel>(ctrl, "linkLabelMobileHelp"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
        Assert.Contains(Application.OpenForms.Cast(), f => f is EldeTix.MelvaLio.WinUI.Help.MobileHelper);
    }
}

/// <summary>
/// FormCollection is not generic, so Cast turns it into a typed sequence of forms. The sequence is
/// lazy and reads the live collection while it is enumerated.
/// </summary>
static class FormsExtensions
{
    public static IEnumerable<Form> Cast(this FormCollection forms)
    {
        foreach (Form form in forms)
        {
            yield return form;
        }
    }
}
