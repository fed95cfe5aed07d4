/*
 * A plain form holding a panel and a picture box; the constructor only builds them.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace EldeTix.MelvaLio.WinUI.Help
{
    /// <summary>
    /// MobileHelper
    /// </summary>
    public partial class MobileHelper : Form
    {
        private Panel panel1;
        private PictureBox pictureBox1;
        private IContainer components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public MobileHelper()
        {
            InitializeComponent();
        }
    }
}
