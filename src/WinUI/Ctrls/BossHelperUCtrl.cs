/*
 * Hosts the boss service settings and controls. The constructor builds the designer controls, then
 * sets up their initial state and binds their events. It exposes two events, EventBtnParamsChange
 * and EventBtnServiceChange, which a host form can subscribe to.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using EldeTix.Win.UI.Controls;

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
    }
}
