// Stand-in for the maker's database library: SQL Server is not to be had, so DbHelper runs the
// program's SQL on a SQLite file (Mono.Data.Sqlite) named by DataBaseName, beside the program.
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using EldeTix.Common.DataBase;
using EldeTix.Common.DataEntity.Common;

namespace EldeTix.Common.DataEntity.Common
{
    public enum DataBaseTypes { SQLServer, Jet40 }

    public class DataBaseData
    {
        public DataBaseTypes DataBaseType { get; set; }
        public string DataBaseServer { get; set; }
        public string DataBaseName { get; set; }
        public string DataBaseUserID { get; set; }
        public string DataBasePassword { get; set; }
        public string ApplicationName { get; set; }
        public int ConnectTimeOut { get; set; }
    }
}

namespace EldeTix.CalnenorCommDataBase
{
    public static class AppProperty
    {
        public static DalConfig DbConfig { get; set; }
    }
}

namespace EldeTix.Common.DataBase
{
    public class DalConfig
    {
        public DalConfig(DataBaseData data)
        {
            Data = data;
        }

        public DataBaseData Data { get; private set; }

        public string ConnectionString
        {
            get
            {
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Data.DataBaseName);
                return string.Format("Data Source={0};FailIfMissing=True;Default Timeout={1}", file, Data.ConnectTimeOut);
            }
        }
    }

    public static class DbHelper
    {
        /// <summary>True when the database file opens. autoConfig ("-w") changes nothing here.</summary>
        public static bool ConnectionTest(DalConfig config, bool autoConfig)
        {
            try
            {
                using (SqliteConnection con = new SqliteConnection(config.ConnectionString))
                {
                    con.Open();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static DataTable ExecuteQuery(DalConfig config, string sql, params SqlParameter[] parameters)
        {
            using (SqliteConnection con = new SqliteConnection(config.ConnectionString))
            using (SqliteCommand cmd = Command(con, sql, parameters))
            {
                DataTable table = new DataTable();
                new SqliteDataAdapter(cmd).Fill(table);
                return table;
            }
        }

        public static int ExecuteNonQuery(DalConfig config, string sql, params SqlParameter[] parameters)
        {
            using (SqliteConnection con = new SqliteConnection(config.ConnectionString))
            using (SqliteCommand cmd = Command(con, sql, parameters))
            {
                con.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        private static SqliteCommand Command(SqliteConnection con, string sql, SqlParameter[] parameters)
        {
            // SQL Server's "select top N ..." is SQLite's "select ... limit N".
            Match top = Regex.Match(sql, @"^\s*select\s+top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (top.Success)
            {
                sql = "select " + top.Groups[2].Value + " limit " + top.Groups[1].Value;
            }
            SqliteCommand cmd = new SqliteCommand(sql, con);
            foreach (SqlParameter p in parameters)
            {
                cmd.Parameters.AddWithValue(p.ParameterName, p.Value);
            }
            return cmd;
        }
    }
}

namespace EldeTix.Win.UI.Forms
{
    /// <summary>Stand-in for the maker's database wizard: server, name, user and password.</summary>
    public class CalnenorDBWizardForm : Form
    {
        private readonly TextBox[] boxes = new TextBox[4];

        public CalnenorDBWizardForm()
        {
            Text = "数据库配置";
            ClientSize = new System.Drawing.Size(300, 170);
            string[] names = { "服务器", "数据库", "用户", "密码" };
            for (int i = 0; i < 4; i++)
            {
                Controls.Add(new Label { Text = names[i], Left = 10, Top = 12 + i * 28, Width = 60 });
                boxes[i] = new TextBox { Left = 80, Top = 10 + i * 28, Width = 200, UseSystemPasswordChar = i == 3 };
                Controls.Add(boxes[i]);
            }
            Button ok = new Button { Text = "确定", Left = 120, Top = 130, DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "取消", Left = 205, Top = 130, DialogResult = DialogResult.Cancel };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public DataBaseData GetDataBaseData
        {
            get
            {
                return new DataBaseData
                {
                    DataBaseServer = boxes[0].Text,
                    DataBaseName = boxes[1].Text,
                    DataBaseUserID = boxes[2].Text,
                    DataBasePassword = boxes[3].Text,
                    ConnectTimeOut = 15
                };
            }
        }
    }
}
