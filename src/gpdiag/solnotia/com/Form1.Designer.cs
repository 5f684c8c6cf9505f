namespace gpdiag.solnotia.com
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewGroup listViewGroup10 = new System.Windows.Forms.ListViewGroup("Computer-specific Group Policy Processing Information", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup11 = new System.Windows.Forms.ListViewGroup("User-Specific Group Policy Processing Information", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup12 = new System.Windows.Forms.ListViewGroup("GPOs Processed by the Computer", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup13 = new System.Windows.Forms.ListViewGroup("GPOs Processing by the User", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup14 = new System.Windows.Forms.ListViewGroup("Computer-Specific Client Side Extension Processing Information", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup15 = new System.Windows.Forms.ListViewGroup("User-Specific Client Side Extension Processing Information", System.Windows.Forms.HorizontalAlignment.Left);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBox_ComputerName = new System.Windows.Forms.ComboBox();
            this.linkLabel_DetailView = new System.Windows.Forms.LinkLabel();
            this.checkBox_Creds = new System.Windows.Forms.CheckBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_GPRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Report = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_RSOPReport = new System.Windows.Forms.ToolStripButton();
            this.button_Browse = new System.Windows.Forms.Button();
            this.linkLabel_WhatisThis = new System.Windows.Forms.LinkLabel();
            this.label_HealthColor = new System.Windows.Forms.Label();
            this.label_Health = new System.Windows.Forms.Label();
            this.button_Connect = new System.Windows.Forms.Button();
            this.label_ComputerName = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.highlightPossibleProblemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createRSOPReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.triggerGPRefreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearConnectionHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupPolicySolutionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.openLicenseFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.contextMenuStrip_Copy = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.webBrowser_SummaryView = new System.Windows.Forms.WebBrowser();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.contextMenuStrip_Copy.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.linkLabel1);
            this.panel1.Controls.Add(this.textBox_ComputerName);
            this.panel1.Controls.Add(this.linkLabel_DetailView);
            this.panel1.Controls.Add(this.checkBox_Creds);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Controls.Add(this.button_Browse);
            this.panel1.Controls.Add(this.linkLabel_WhatisThis);
            this.panel1.Controls.Add(this.label_HealthColor);
            this.panel1.Controls.Add(this.label_Health);
            this.panel1.Controls.Add(this.button_Connect);
            this.panel1.Controls.Add(this.label_ComputerName);
            this.panel1.Controls.Add(this.menuStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(835, 123);
            this.panel1.TabIndex = 0;
            // 
            // textBox_ComputerName
            // 
            this.textBox_ComputerName.FormattingEnabled = true;
            this.textBox_ComputerName.Location = new System.Drawing.Point(15, 58);
            this.textBox_ComputerName.Name = "textBox_ComputerName";
            this.textBox_ComputerName.Size = new System.Drawing.Size(207, 21);
            this.textBox_ComputerName.TabIndex = 11;
            // 
            // linkLabel_DetailView
            // 
            this.linkLabel_DetailView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel_DetailView.AutoSize = true;
            this.linkLabel_DetailView.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel_DetailView.LinkColor = System.Drawing.Color.DarkSlateBlue;
            this.linkLabel_DetailView.Location = new System.Drawing.Point(330, 91);
            this.linkLabel_DetailView.Name = "linkLabel_DetailView";
            this.linkLabel_DetailView.Size = new System.Drawing.Size(157, 20);
            this.linkLabel_DetailView.TabIndex = 10;
            this.linkLabel_DetailView.TabStop = true;
            this.linkLabel_DetailView.Text = "Switch to Detail View";
            this.linkLabel_DetailView.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDetailView_LinkClicked);
            // 
            // checkBox_Creds
            // 
            this.checkBox_Creds.AutoSize = true;
            this.checkBox_Creds.Location = new System.Drawing.Point(15, 95);
            this.checkBox_Creds.Name = "checkBox_Creds";
            this.checkBox_Creds.Size = new System.Drawing.Size(237, 17);
            this.checkBox_Creds.TabIndex = 9;
            this.checkBox_Creds.Text = "&Use Alternate Credentials when Connecting?";
            this.checkBox_Creds.UseVisualStyleBackColor = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_GPRefresh,
            this.toolStripButton_Report,
            this.toolStripButton_RSOPReport});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(831, 25);
            this.toolStrip1.TabIndex = 8;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton_GPRefresh
            // 
            this.toolStripButton_GPRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_GPRefresh.Image = global::gpdiag.Properties.Resources.refresh;
            this.toolStripButton_GPRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_GPRefresh.Name = "toolStripButton_GPRefresh";
            this.toolStripButton_GPRefresh.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_GPRefresh.Text = "Trigger Group Policy Refresh";
            this.toolStripButton_GPRefresh.Click += new System.EventHandler(this.triggerGPRefreshToolStripMenuItem_Click);
            // 
            // toolStripButton_Report
            // 
            this.toolStripButton_Report.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Report.Image = global::gpdiag.Properties.Resources.print;
            this.toolStripButton_Report.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Report.Name = "toolStripButton_Report";
            this.toolStripButton_Report.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Report.Text = "Report on Results";
            this.toolStripButton_Report.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // toolStripButton_RSOPReport
            // 
            this.toolStripButton_RSOPReport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_RSOPReport.Image = global::gpdiag.Properties.Resources.rsopreport;
            this.toolStripButton_RSOPReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_RSOPReport.Name = "toolStripButton_RSOPReport";
            this.toolStripButton_RSOPReport.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_RSOPReport.Text = "Create GPResults Report";
            this.toolStripButton_RSOPReport.Click += new System.EventHandler(this.createRSOPReportToolStripMenuItem_Click);
            // 
            // button_Browse
            // 
            this.button_Browse.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button_Browse.Location = new System.Drawing.Point(261, 54);
            this.button_Browse.Name = "button_Browse";
            this.button_Browse.Size = new System.Drawing.Size(58, 27);
            this.button_Browse.TabIndex = 7;
            this.button_Browse.Text = "Browse";
            this.button_Browse.UseVisualStyleBackColor = true;
            this.button_Browse.Click += new System.EventHandler(this.button_Browse_Click);
            // 
            // linkLabel_WhatisThis
            // 
            this.linkLabel_WhatisThis.AutoSize = true;
            this.linkLabel_WhatisThis.Location = new System.Drawing.Point(569, 61);
            this.linkLabel_WhatisThis.Name = "linkLabel_WhatisThis";
            this.linkLabel_WhatisThis.Size = new System.Drawing.Size(72, 13);
            this.linkLabel_WhatisThis.TabIndex = 6;
            this.linkLabel_WhatisThis.TabStop = true;
            this.linkLabel_WhatisThis.Text = "What is This?";
            this.linkLabel_WhatisThis.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_WhatisThis_LinkClicked);
            // 
            // label_HealthColor
            // 
            this.label_HealthColor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_HealthColor.AutoSize = true;
            this.label_HealthColor.BackColor = System.Drawing.SystemColors.Control;
            this.label_HealthColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_HealthColor.Location = new System.Drawing.Point(740, 61);
            this.label_HealthColor.Name = "label_HealthColor";
            this.label_HealthColor.Size = new System.Drawing.Size(54, 15);
            this.label_HealthColor.TabIndex = 5;
            this.label_HealthColor.Text = "               ";
            // 
            // label_Health
            // 
            this.label_Health.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Health.AutoSize = true;
            this.label_Health.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Health.Location = new System.Drawing.Point(647, 58);
            this.label_Health.Name = "label_Health";
            this.label_Health.Size = new System.Drawing.Size(87, 17);
            this.label_Health.TabIndex = 4;
            this.label_Health.Text = "Health Status:";
            // 
            // button_Connect
            // 
            this.button_Connect.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button_Connect.Location = new System.Drawing.Point(369, 54);
            this.button_Connect.Name = "button_Connect";
            this.button_Connect.Size = new System.Drawing.Size(68, 27);
            this.button_Connect.TabIndex = 2;
            this.button_Connect.Text = "Connect";
            this.button_Connect.UseVisualStyleBackColor = true;
            this.button_Connect.Click += new System.EventHandler(this.button_Connect_Click);
            // 
            // label_ComputerName
            // 
            this.label_ComputerName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_ComputerName.AutoSize = true;
            this.label_ComputerName.Font = new System.Drawing.Font("Arial Black", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ComputerName.Location = new System.Drawing.Point(12, 32);
            this.label_ComputerName.Name = "label_ComputerName";
            this.label_ComputerName.Size = new System.Drawing.Size(172, 18);
            this.label_ComputerName.TabIndex = 0;
            this.label_ComputerName.Text = "Enter Computer Name:";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(831, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.printToolStripMenuItem.Text = "Report on Results";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.highlightPossibleProblemsToolStripMenuItem,
            this.createRSOPReportToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // highlightPossibleProblemsToolStripMenuItem
            // 
            this.highlightPossibleProblemsToolStripMenuItem.Checked = true;
            this.highlightPossibleProblemsToolStripMenuItem.CheckOnClick = true;
            this.highlightPossibleProblemsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.highlightPossibleProblemsToolStripMenuItem.Name = "highlightPossibleProblemsToolStripMenuItem";
            this.highlightPossibleProblemsToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.highlightPossibleProblemsToolStripMenuItem.Text = "Highlight Problem Flags";
            // 
            // createRSOPReportToolStripMenuItem
            // 
            this.createRSOPReportToolStripMenuItem.Name = "createRSOPReportToolStripMenuItem";
            this.createRSOPReportToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.createRSOPReportToolStripMenuItem.Text = "Create GP Results Report";
            this.createRSOPReportToolStripMenuItem.Click += new System.EventHandler(this.createRSOPReportToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.triggerGPRefreshToolStripMenuItem,
            this.clearConnectionHistoryToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // triggerGPRefreshToolStripMenuItem
            // 
            this.triggerGPRefreshToolStripMenuItem.Name = "triggerGPRefreshToolStripMenuItem";
            this.triggerGPRefreshToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.triggerGPRefreshToolStripMenuItem.Text = "Trigger GP Refresh";
            this.triggerGPRefreshToolStripMenuItem.Click += new System.EventHandler(this.triggerGPRefreshToolStripMenuItem_Click);
            // 
            // clearConnectionHistoryToolStripMenuItem
            // 
            this.clearConnectionHistoryToolStripMenuItem.Name = "clearConnectionHistoryToolStripMenuItem";
            this.clearConnectionHistoryToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.clearConnectionHistoryToolStripMenuItem.Text = "Clear Connection History";
            this.clearConnectionHistoryToolStripMenuItem.Click += new System.EventHandler(this.clearConnectionHistoryToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.getHelpToolStripMenuItem,
            this.groupPolicySolutionsToolStripMenuItem,
            this.supportToolStripMenuItem,
            this.toolStripMenuItem1,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // getHelpToolStripMenuItem
            // 
            this.getHelpToolStripMenuItem.Name = "getHelpToolStripMenuItem";
            this.getHelpToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.getHelpToolStripMenuItem.Text = "Contents";
            this.getHelpToolStripMenuItem.Click += new System.EventHandler(this.getHelpToolStripMenuItem_Click);
            // 
            // groupPolicySolutionsToolStripMenuItem
            // 
            this.groupPolicySolutionsToolStripMenuItem.Name = "groupPolicySolutionsToolStripMenuItem";
            this.groupPolicySolutionsToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.groupPolicySolutionsToolStripMenuItem.Text = "Group Policy Solutions";
            this.groupPolicySolutionsToolStripMenuItem.Click += new System.EventHandler(this.groupPolicySolutionsToolStripMenuItem_Click);
            // 
            // supportToolStripMenuItem
            // 
            this.supportToolStripMenuItem.Name = "supportToolStripMenuItem";
            this.supportToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.supportToolStripMenuItem.Text = "Support";
            this.supportToolStripMenuItem.Click += new System.EventHandler(this.supportToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(211, 22);
            this.toolStripMenuItem1.Text = "License Agreement";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.aboutToolStripMenuItem.Text = "About GP Health Reporter";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.listView1, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 120);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 390F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(835, 390);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listView1.ContextMenuStrip = this.contextMenuStrip_Copy;
            this.listView1.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView1.ForeColor = System.Drawing.SystemColors.MenuText;
            this.listView1.FullRowSelect = true;
            listViewGroup10.Header = "Computer-specific Group Policy Processing Information";
            listViewGroup10.Name = "listViewGroupGeneral";
            listViewGroup11.Header = "User-Specific Group Policy Processing Information";
            listViewGroup11.Name = "listViewGroupGeneralUser";
            listViewGroup12.Header = "GPOs Processed by the Computer";
            listViewGroup12.Name = "listViewGroupGPOList";
            listViewGroup13.Header = "GPOs Processing by the User";
            listViewGroup13.Name = "listViewGroupGPOListUser";
            listViewGroup14.Header = "Computer-Specific Client Side Extension Processing Information";
            listViewGroup14.Name = "listViewGroupExtension";
            listViewGroup15.Header = "User-Specific Client Side Extension Processing Information";
            listViewGroup15.Name = "listViewGroupExtensionUser";
            this.listView1.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup10,
            listViewGroup11,
            listViewGroup12,
            listViewGroup13,
            listViewGroup14,
            listViewGroup15});
            this.listView1.Location = new System.Drawing.Point(3, 3);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.ShowItemToolTips = true;
            this.listView1.Size = new System.Drawing.Size(829, 384);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.Visible = false;
            this.listView1.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.listView1_ItemMouseHover);
            this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Item";
            this.columnHeader1.Width = 373;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Status";
            this.columnHeader2.Width = 399;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Flagged";
            this.columnHeader3.Width = 52;
            // 
            // contextMenuStrip_Copy
            // 
            this.contextMenuStrip_Copy.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem});
            this.contextMenuStrip_Copy.Name = "contextMenuStrip_Copy";
            this.contextMenuStrip_Copy.Size = new System.Drawing.Size(103, 26);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(420, 7);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(405, 13);
            this.linkLabel1.TabIndex = 12;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Upgrade your GP Reporting with Northwind Labs\' Group Policy Compliance Manager";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // webBrowser_SummaryView
            // 
            this.webBrowser_SummaryView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser_SummaryView.Location = new System.Drawing.Point(0, 123);
            this.webBrowser_SummaryView.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser_SummaryView.Name = "webBrowser_SummaryView";
            this.webBrowser_SummaryView.Size = new System.Drawing.Size(835, 387);
            this.webBrowser_SummaryView.TabIndex = 2;
            // 
            // Form1
            // 
            this.AcceptButton = this.button_Connect;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(835, 510);
            this.Controls.Add(this.webBrowser_SummaryView);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Northwind Labs/Fabrikam GP Health Reporter 1.9";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.contextMenuStrip_Copy.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion



        #region "internal enumerators"

        enum RModes
        {
            //REFRESH MODE

            Unknown = 0,
            Synchronous = 1,
            Asynchronous = 2
        }
        enum RReasons
        {
            //REFRESH Reasons
            NoNeedForSync = 0,
            FirstPolicyRefresh = 1,
            CSERequiresForeground = 2,
            CSEReturnedError = 3,
            ForcedSyncRefresh = 4,
            SyncPolicy = 5,
            NonCachedCredentials = 6,
            ServerAlwaysSync = 7
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_ComputerName;
        private System.Windows.Forms.Button button_Connect;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        public System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem highlightPossibleProblemsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createRSOPReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem triggerGPRefreshToolStripMenuItem;
        private System.Windows.Forms.Label label_Health;
        private System.Windows.Forms.Label label_HealthColor;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ToolStripMenuItem supportToolStripMenuItem;
        private System.Windows.Forms.LinkLabel linkLabel_WhatisThis;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.OpenFileDialog openLicenseFileDialog;
        private System.Windows.Forms.Button button_Browse;
        private System.Windows.Forms.CheckBox checkBox_Creds;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton_GPRefresh;
        private System.Windows.Forms.ToolStripButton toolStripButton_Report;
        private System.Windows.Forms.ToolStripButton toolStripButton_RSOPReport;
        private System.Windows.Forms.WebBrowser webBrowser_SummaryView;
        private System.Windows.Forms.LinkLabel linkLabel_DetailView;
        private System.Windows.Forms.ComboBox textBox_ComputerName;
        private System.Windows.Forms.ToolStripMenuItem clearConnectionHistoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem groupPolicySolutionsToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Copy;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
