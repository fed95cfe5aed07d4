// Stand-ins for the maker's common and Windows UI libraries: config, language texts, log,
// splash, message box, base form and controls. Only the members the program calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace EldeTix.Common
{
    public static class AppConfigXML
    {
        private static XmlDocument doc;

        /// <summary>Loads the config file; false when it is missing or not XML.</summary>
        public static bool LoadAppXMLFileReader(string path)
        {
            try
            {
                doc = new XmlDocument();
                doc.Load(path.Replace('\\', Path.DirectorySeparatorChar));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string GetReadValue(string key)
        {
            XmlElement e = doc.DocumentElement[key];
            return e == null ? "" : e.InnerText.Trim();
        }
    }

    public enum LanguageKBN { SimplifiedChinese }

    /// <summary>The simplified Chinese texts that the program asks for by number.</summary>
    public static class Language
    {
        private static Dictionary<string, string> texts;

        public static LanguageKBN Type { get; set; }

        public static void InitLanguageXml()
        {
            texts = new Dictionary<string, string>
            {
                { "51", "提示" },
                { "66", "正在检查授权..." },
                { "68", "配置文件 CalnenorAppConfig.xml 不存在或无法读取！" }
            };
        }

        public static string GetValue(string id)
        {
            string text;
            return texts != null && texts.TryGetValue(id, out text) ? text : id;
        }
    }

    public static class LogHelper
    {
        /// <summary>Appends the message and the exception to error.log beside the program.</summary>
        public static void Error(string message, Exception ex)
        {
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "error.log"),
                string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}{2}{3}{2}", DateTime.Now, message, Environment.NewLine, ex));
        }
    }
}

namespace EldeTix.Common.WinUtils
{
    public static class MessageBoxApp
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text, "提示");
        }
    }
}

namespace EldeTix.Cy.CalnenorCyResource.Base
{
    public static class ImageResource
    {
        public static Image SplashImgZongHe()
        {
            Bitmap b = new Bitmap(420, 260);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.SteelBlue);
            }
            return b;
        }
    }
}

namespace EldeTix.Win.UI.Forms
{
    /// <summary>The splash: company, version, computer and a status message.</summary>
    public class TitleForm : Form
    {
        private readonly Label label = new Label { Dock = DockStyle.Bottom, Height = 60, BackColor = Color.Transparent, ForeColor = Color.White };

        public TitleForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 260);
            Controls.Add(label);
        }

        public string AssemblyVersion { get; set; }
        public string CompanyInfos { get; set; }
        public string ComputerName { get; set; }
        private string os = "";
        private string message = "";

        public string Message
        {
            get { return message; }
            set { message = value; label.Text = string.Format("{0} {1}\n{2} {3}\n{4}", CompanyInfos, AssemblyVersion, os, ComputerName, value); }
        }

        public void OpacityShow(bool fade)
        {
            Show();
        }

        public void OSMessage()
        {
            os = Environment.OSVersion.ToString();
        }

        public void ShowMessageBox(string text, string caption)
        {
            MessageBox.Show(this, text, caption);
        }
    }

    /// <summary>Registering a form through ControlsEvent (+=) does nothing here.</summary>
    public class ControlsEvent
    {
        public static ControlsEvent operator +(ControlsEvent events, Form form)
        {
            return events;
        }
    }

    /// <summary>With IsNavigaControl, Enter moves to the next control.</summary>
    public class BaseForm : Form
    {
        public ControlsEvent ControlsEvent { get; set; }
        public bool IsNavigaControl { get; set; }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (IsNavigaControl && keyData == Keys.Enter && !(ActiveControl is Button))
            {
                return SelectNextControl(ActiveControl, true, true, true, true);
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}

namespace EldeTix.Win.UI.Controls
{
    public class TextBoxReadOnly : TextBox { }

    public class NumEditReadOnly : NumericUpDown { }

    public class ComboBoxReadOnly : ComboBox { }

    public class GlassButtonEn : Button { }

    public class XPButton : Button { }

    /// <summary>A horizontal line with a caption.</summary>
    public class LabelLine : Label
    {
        public LabelLine()
        {
            BorderStyle = BorderStyle.Fixed3D;
            Height = 2;
        }
    }
}
