using System.Drawing;
using System.Windows.Forms;
using EldeTix.MelvaLio.Properties;

namespace EldeTix.MelvaLio.WinUI.Forms
{
    public partial class UserListForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new ToolStrip();
            this.toolstripbtnAdd = new ToolStripButton("新增", Resources.Add, this.toolstripbtnAdd_Click);
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolstripbtnModify = new ToolStripButton("修改", Resources.Modify, this.toolstripbtnModify_Click);
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolstripbtnDelete = new ToolStripButton("删除", Resources.delete, this.toolstripbtnDelete_Click);
            this.toolstripbtnClose = new ToolStripButton("退出", Resources.Exit2, this.toolstripbtnClose_Click);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { toolstripbtnAdd, toolStripSeparator1, toolstripbtnModify, toolStripSeparator2, toolstripbtnDelete, toolstripbtnClose });
            this.ColumnId = new DataGridViewTextBoxColumn { HeaderText = "序号", DataPropertyName = "Id", Width = 60 };
            this.ColumnUserID = new DataGridViewTextBoxColumn { HeaderText = "用户", DataPropertyName = "UserID" };
            this.ColumnUserName = new DataGridViewTextBoxColumn { HeaderText = "姓名", DataPropertyName = "UserName" };
            this.ColumnUserValue = new DataGridViewTextBoxColumn { HeaderText = "验证值", DataPropertyName = "UserValue" };
            this.dataGridViewList = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false
            };
            this.dataGridViewList.Columns.AddRange(new DataGridViewColumn[] { ColumnId, ColumnUserID, ColumnUserName, ColumnUserValue });
            this.Controls.Add(this.dataGridViewList);
            this.Controls.Add(this.toolStrip1);
            this.ClientSize = new Size(480, 320);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "用户管理";
        }
    }
}
