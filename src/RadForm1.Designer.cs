using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DownWeight
{
    partial class RadForm1
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            GridViewTextBoxColumn gridViewTextBoxColumn1 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn2 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn3 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn4 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn5 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn6 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn7 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn8 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn9 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn10 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn11 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn12 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn13 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn14 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn15 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn16 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn17 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn18 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn19 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn20 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn21 = new GridViewTextBoxColumn();
            GridViewImageColumn gridViewImageColumn1 = new GridViewImageColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn22 = new GridViewTextBoxColumn();
            this.panel1 = new Panel();
            this.radLabel1 = new RadLabel();
            this.radtxt = new RadTextBox();
            this.radbtnAcl = new RadButton();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.webBrowser3 = new WebBrowser();
            this.panel2 = new Panel();
            this.lblstate = new Label();
            this.linkLabel1 = new LinkLabel();
            this.panel3 = new Panel();
            this.radtab = new RadTabStrip();
            this.tabItem1 = new TabItem();
            this.dgvAllBB = new RadGridView();
            this.tabItem2 = new TabItem();
            this.dgvJQBB = new RadGridView();
            this.tabItem3 = new TabItem();
            this.dgvYXJQBB = new RadGridView();
            this.radComboBox1 = new RadComboBox();
            this.radComboBoxItem1 = new RadComboBoxItem();
            this.radComboBoxItem2 = new RadComboBoxItem();
            this.radComboBoxItem3 = new RadComboBoxItem();
            this.tabItem4 = new TabItem();
            this.gv_Soft = new RadGridView();
            this.tabItem5 = new TabItem();
            this.webBrowser1 = new WebBrowser();
            this.tabItem6 = new TabItem();
            this.webBrowser2 = new WebBrowser();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.radtab.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radLabel1);
            this.panel1.Controls.Add(this.radtxt);
            this.panel1.Controls.Add(this.radbtnAcl);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.webBrowser3);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(900, 70);
            // 
            // radLabel1
            // 
            this.radLabel1.AutoSize = true;
            this.radLabel1.Location = new Point(12, 15);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Text = "掌柜名称：";
            // 
            // radtxt
            // 
            this.radtxt.Location = new Point(90, 12);
            this.radtxt.Name = "radtxt";
            this.radtxt.Size = new Size(200, 22);
            // 
            // radbtnAcl
            // 
            this.radbtnAcl.Location = new Point(300, 10);
            this.radbtnAcl.Name = "radbtnAcl";
            this.radbtnAcl.Size = new Size(90, 26);
            this.radbtnAcl.Text = "探测分析";
            this.radbtnAcl.Click += new System.EventHandler(this.radbtnAcl_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(420, 15);
            this.label1.Name = "label1";
            this.label1.Text = "默认浏览器：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(510, 15);
            this.label2.Name = "label2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 45);
            this.label3.Name = "label3";
            this.label3.Text = "输入掌柜名称，点击探测分析；双击一行可打开它的网页。";
            // 
            // webBrowser3
            // 
            this.webBrowser3.Location = new Point(0, 0);
            this.webBrowser3.Name = "webBrowser3";
            this.webBrowser3.Size = new Size(1, 1);
            this.webBrowser3.Visible = false;
            this.webBrowser3.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser3_DocumentCompleted);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblstate);
            this.panel2.Controls.Add(this.linkLabel1);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(900, 26);
            // 
            // lblstate
            // 
            this.lblstate.AutoSize = true;
            this.lblstate.Location = new Point(12, 6);
            this.lblstate.Name = "lblstate";
            this.lblstate.Text = "就绪";
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new Point(770, 6);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Tag = "http://www.veltevel.com";
            this.linkLabel1.Text = "www.veltevel.com";
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.radtab);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Name = "panel3";
            // 
            // radtab
            // 
            this.radtab.Controls.Add(this.tabItem1);
            this.radtab.Controls.Add(this.tabItem2);
            this.radtab.Controls.Add(this.tabItem3);
            this.radtab.Controls.Add(this.tabItem4);
            this.radtab.Controls.Add(this.tabItem5);
            this.radtab.Controls.Add(this.tabItem6);
            this.radtab.Dock = DockStyle.Fill;
            this.radtab.Name = "radtab";
            // 
            // tabItem1
            // 
            this.tabItem1.Controls.Add(this.dgvAllBB);
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.Text = "店铺所有宝贝";
            // 
            // dgvAllBB
            // 
            gridViewTextBoxColumn1.FieldName = "bbNum";
            gridViewTextBoxColumn1.HeaderText = "序号";
            gridViewTextBoxColumn1.UniqueName = "column1";
            gridViewTextBoxColumn2.FieldName = "bbName";
            gridViewTextBoxColumn2.HeaderText = "宝贝名称";
            gridViewTextBoxColumn2.UniqueName = "column2";
            gridViewTextBoxColumn3.FieldName = "bbSale";
            gridViewTextBoxColumn3.HeaderText = "销量";
            gridViewTextBoxColumn3.UniqueName = "column3";
            gridViewTextBoxColumn4.FieldName = "bbPrice";
            gridViewTextBoxColumn4.HeaderText = "价格";
            gridViewTextBoxColumn4.UniqueName = "column4";
            gridViewTextBoxColumn5.FieldName = "url";
            gridViewTextBoxColumn5.HeaderText = "宝贝链接";
            gridViewTextBoxColumn5.UniqueName = "column5";
            this.dgvAllBB.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.dgvAllBB.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn2);
            this.dgvAllBB.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn3);
            this.dgvAllBB.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn4);
            this.dgvAllBB.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn5);
            this.dgvAllBB.Dock = DockStyle.Fill;
            this.dgvAllBB.Name = "dgvAllBB";
            this.dgvAllBB.CellDoubleClick += new GridViewCellEventHandler(this.dgvAllBB_CellDoubleClick);
            this.dgvAllBB.CellFormatting += new CellFormattingEventHandler(this.dgvHj_CellFormatting);
            // 
            // tabItem2
            // 
            this.tabItem2.Controls.Add(this.dgvJQBB);
            this.tabItem2.Name = "tabItem2";
            this.tabItem2.Text = "降权宝贝";
            // 
            // dgvJQBB
            // 
            gridViewTextBoxColumn6.HeaderText = "序号";
            gridViewTextBoxColumn6.UniqueName = "column1";
            gridViewTextBoxColumn7.HeaderText = "宝贝名称";
            gridViewTextBoxColumn7.UniqueName = "column2";
            gridViewTextBoxColumn8.HeaderText = "销量";
            gridViewTextBoxColumn8.UniqueName = "column3";
            gridViewTextBoxColumn9.HeaderText = "价格";
            gridViewTextBoxColumn9.UniqueName = "column4";
            gridViewTextBoxColumn10.HeaderText = "宝贝链接";
            gridViewTextBoxColumn10.UniqueName = "column5";
            this.dgvJQBB.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn6);
            this.dgvJQBB.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn7);
            this.dgvJQBB.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn8);
            this.dgvJQBB.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn9);
            this.dgvJQBB.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn10);
            this.dgvJQBB.Dock = DockStyle.Fill;
            this.dgvJQBB.Name = "dgvJQBB";
            this.dgvJQBB.CellDoubleClick += new GridViewCellEventHandler(this.dgvJQBB_CellDoubleClick);
            this.dgvJQBB.CellFormatting += new CellFormattingEventHandler(this.dgvHj_CellFormatting);
            // 
            // tabItem3
            // 
            this.tabItem3.Controls.Add(this.dgvYXJQBB);
            this.tabItem3.Controls.Add(this.radComboBox1);
            this.tabItem3.Name = "tabItem3";
            this.tabItem3.Text = "隐形降权分析";
            // 
            // dgvYXJQBB
            // 
            gridViewTextBoxColumn11.FieldName = "bbNum";
            gridViewTextBoxColumn11.HeaderText = "序号";
            gridViewTextBoxColumn11.UniqueName = "column1";
            gridViewTextBoxColumn12.FieldName = "bbName";
            gridViewTextBoxColumn12.HeaderText = "宝贝名称";
            gridViewTextBoxColumn12.UniqueName = "column2";
            gridViewTextBoxColumn13.FieldName = "bbSale";
            gridViewTextBoxColumn13.HeaderText = "销量";
            gridViewTextBoxColumn13.UniqueName = "column3";
            gridViewTextBoxColumn14.FieldName = "bbPrice";
            gridViewTextBoxColumn14.HeaderText = "价格";
            gridViewTextBoxColumn14.UniqueName = "column4";
            gridViewTextBoxColumn15.FieldName = "tag";
            gridViewTextBoxColumn15.HeaderText = "销量排名";
            gridViewTextBoxColumn15.UniqueName = "column5";
            gridViewTextBoxColumn16.FieldName = "bbID";
            gridViewTextBoxColumn16.HeaderText = "搜索排名";
            gridViewTextBoxColumn16.UniqueName = "column6";
            gridViewTextBoxColumn17.FieldName = "CZ";
            gridViewTextBoxColumn17.HeaderText = "排名差";
            gridViewTextBoxColumn17.UniqueName = "column7";
            gridViewTextBoxColumn18.FieldName = "result";
            gridViewTextBoxColumn18.HeaderText = "结果";
            gridViewTextBoxColumn18.UniqueName = "column8";
            gridViewTextBoxColumn19.FieldName = "url";
            gridViewTextBoxColumn19.HeaderText = "宝贝链接";
            gridViewTextBoxColumn19.UniqueName = "column9";
            this.dgvYXJQBB.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn11);
            this.dgvYXJQBB.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn12);
            this.dgvYXJQBB.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn13);
            this.dgvYXJQBB.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn14);
            this.dgvYXJQBB.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn15);
            this.dgvYXJQBB.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn16);
            this.dgvYXJQBB.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn17);
            this.dgvYXJQBB.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn18);
            this.dgvYXJQBB.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn19);
            this.dgvYXJQBB.Dock = DockStyle.Fill;
            this.dgvYXJQBB.Name = "dgvYXJQBB";
            this.dgvYXJQBB.CellDoubleClick += new GridViewCellEventHandler(this.dgvYXJQBB_CellDoubleClick);
            this.dgvYXJQBB.CellFormatting += new CellFormattingEventHandler(this.dgvHj_CellFormatting);
            // 
            // radComboBox1
            // 
            this.radComboBoxItem1.Text = "按载入顺序";
            this.radComboBoxItem2.Text = "按排名差从大到小";
            this.radComboBoxItem3.Text = "按排名差从小到大";
            this.radComboBox1.Dock = DockStyle.Top;
            this.radComboBox1.Items.AddRange(new object[] { this.radComboBoxItem1, this.radComboBoxItem2, this.radComboBoxItem3 });
            this.radComboBox1.Name = "radComboBox1";
            this.radComboBox1.SelectedIndexChanged += new System.EventHandler(this.radComboBox1_SelectedIndexChanged);
            // 
            // tabItem4
            // 
            this.tabItem4.Controls.Add(this.gv_Soft);
            this.tabItem4.Name = "tabItem4";
            this.tabItem4.Text = "相关软件";
            // 
            // gv_Soft
            // 
            gridViewTextBoxColumn20.HeaderText = "序号";
            gridViewTextBoxColumn20.UniqueName = "column1";
            gridViewImageColumn1.HeaderText = "图片";
            gridViewImageColumn1.UniqueName = "column2";
            gridViewTextBoxColumn21.HeaderText = "软件介绍";
            gridViewTextBoxColumn21.UniqueName = "column3";
            gridViewTextBoxColumn22.HeaderText = "链接";
            gridViewTextBoxColumn22.UniqueName = "column4";
            this.gv_Soft.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn20);
            this.gv_Soft.MasterGridViewTemplate.Columns.Add(gridViewImageColumn1);
            this.gv_Soft.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn21);
            this.gv_Soft.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn22);
            this.gv_Soft.Dock = DockStyle.Fill;
            this.gv_Soft.Name = "gv_Soft";
            this.gv_Soft.CellFormatting += new CellFormattingEventHandler(this.dgvHj_CellFormatting);
            // 
            // tabItem5
            // 
            this.tabItem5.Controls.Add(this.webBrowser1);
            this.tabItem5.Name = "tabItem5";
            this.tabItem5.Text = "浏览器一";
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Name = "webBrowser1";
            // 
            // tabItem6
            // 
            this.tabItem6.Controls.Add(this.webBrowser2);
            this.tabItem6.Name = "tabItem6";
            this.tabItem6.Text = "浏览器二";
            // 
            // webBrowser2
            // 
            this.webBrowser2.Dock = DockStyle.Fill;
            this.webBrowser2.Name = "webBrowser2";
            // 
            // RadForm1
            // 
            this.ClientSize = new Size(900, 620);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "RadForm1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "店铺宝贝降权探测";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.radtab.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
