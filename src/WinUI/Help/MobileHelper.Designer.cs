using System.Drawing;
using System.Windows.Forms;
using EldeTix.MelvaLio.Properties;
using static EldeTix.MelvaLio.WinUI.UiLayout;

namespace EldeTix.MelvaLio.WinUI.Help
{
    public partial class MobileHelper
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = Put(this, new Panel { Dock = DockStyle.Fill, BackColor = Color.White }, "", 0, 0, 0);
            this.pictureBox1 = Put(panel1, new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.CenterImage, Image = Resources.BossHelper }, "", 0, 0, 0);
            this.Text = "手机端使用帮助";
            this.ClientSize = new Size(480, 360);
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
