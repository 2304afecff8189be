namespace SecuritySystem
{
    partial class MainFrm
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrm));
            this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.eventsListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addProtectedObjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBar = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newPlanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadPictureForThisPlanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setEventsLogFileForThisPlanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showEventsLogFileForThisPlanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadPlanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.savePlanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.savePlanAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearEventsListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alwaysOnTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmSoundOnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.automaticallyScrollToAlarmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.useLogFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendAlarmNotificationByEmailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lPTPortsSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpTopicsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitWebSiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadPictureForThisPlanOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.loadAlarmSoundForThisPlanOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.loadPlanOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.savePlanSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.setEventsLogOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.trayIconContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showHideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.statusLabelToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusTextToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.alarmsLabelToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.alarmsTextToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.startToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.menuBar.SuspendLayout();
            this.trayIconContextMenuStrip.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mainSplitContainer.Location = new System.Drawing.Point(0, 24);
            this.mainSplitContainer.Name = "mainSplitContainer";
            this.mainSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mainSplitContainer.Panel1
            // 
            this.mainSplitContainer.Panel1.AutoScroll = true;
            // 
            // mainSplitContainer.Panel2
            // 
            this.mainSplitContainer.Panel2.Controls.Add(this.eventsListView);
            this.mainSplitContainer.Panel2.Resize += new System.EventHandler(this.mainSplitContainer_Panel2_Resize);
            this.mainSplitContainer.Size = new System.Drawing.Size(605, 436);
            this.mainSplitContainer.SplitterDistance = 280;
            this.mainSplitContainer.TabIndex = 0;
            // 
            // eventsListView
            // 
            this.eventsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.eventsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eventsListView.FullRowSelect = true;
            this.eventsListView.Location = new System.Drawing.Point(0, 0);
            this.eventsListView.Name = "eventsListView";
            this.eventsListView.Size = new System.Drawing.Size(605, 152);
            this.eventsListView.TabIndex = 0;
            this.eventsListView.UseCompatibleStateImageBehavior = false;
            this.eventsListView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Occurrence Time";
            this.columnHeader1.Width = 122;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Object Name";
            this.columnHeader2.Width = 109;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Object Description";
            this.columnHeader3.Width = 156;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Event Description";
            this.columnHeader4.Width = 138;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "LPT/Pin";
            this.columnHeader5.Width = 76;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addProtectedObjectToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(179, 26);
            // 
            // addProtectedObjectToolStripMenuItem
            // 
            this.addProtectedObjectToolStripMenuItem.Name = "addProtectedObjectToolStripMenuItem";
            this.addProtectedObjectToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.addProtectedObjectToolStripMenuItem.Text = "Add Protected Object";
            // 
            // menuBar
            // 
            this.menuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.eventsToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.startToolStripMenuItem,
            this.stopToolStripMenuItem});
            this.menuBar.Location = new System.Drawing.Point(0, 0);
            this.menuBar.Name = "menuBar";
            this.menuBar.Size = new System.Drawing.Size(605, 24);
            this.menuBar.TabIndex = 5;
            this.menuBar.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newPlanToolStripMenuItem,
            this.loadPictureForThisPlanToolStripMenuItem,
            this.setEventsLogFileForThisPlanToolStripMenuItem,
            this.showEventsLogFileForThisPlanToolStripMenuItem,
            this.loadPlanToolStripMenuItem,
            this.savePlanToolStripMenuItem,
            this.savePlanAsToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // newPlanToolStripMenuItem
            // 
            this.newPlanToolStripMenuItem.Name = "newPlanToolStripMenuItem";
            this.newPlanToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.newPlanToolStripMenuItem.Text = "New Plan";
            this.newPlanToolStripMenuItem.Click += new System.EventHandler(this.newPlanToolStripMenuItem_Click);
            // 
            // loadPictureForThisPlanToolStripMenuItem
            // 
            this.loadPictureForThisPlanToolStripMenuItem.Name = "loadPictureForThisPlanToolStripMenuItem";
            this.loadPictureForThisPlanToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.loadPictureForThisPlanToolStripMenuItem.Text = "Load Picture For This Plan";
            this.loadPictureForThisPlanToolStripMenuItem.Click += new System.EventHandler(this.loadPictureForThisPlanToolStripMenuItem_Click);
            // 
            // setEventsLogFileForThisPlanToolStripMenuItem
            // 
            this.setEventsLogFileForThisPlanToolStripMenuItem.Name = "setEventsLogFileForThisPlanToolStripMenuItem";
            this.setEventsLogFileForThisPlanToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.setEventsLogFileForThisPlanToolStripMenuItem.Text = "Set Events Log File For This Plan";
            this.setEventsLogFileForThisPlanToolStripMenuItem.Click += new System.EventHandler(this.setEventsLogFileForThisPlanToolStripMenuItem_Click);
            // 
            // showEventsLogFileForThisPlanToolStripMenuItem
            // 
            this.showEventsLogFileForThisPlanToolStripMenuItem.Name = "showEventsLogFileForThisPlanToolStripMenuItem";
            this.showEventsLogFileForThisPlanToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.showEventsLogFileForThisPlanToolStripMenuItem.Text = "Show Events Log File For This Plan";
            this.showEventsLogFileForThisPlanToolStripMenuItem.Click += new System.EventHandler(this.showEventsLogFileForThisPlanToolStripMenuItem_Click);
            // 
            // loadPlanToolStripMenuItem
            // 
            this.loadPlanToolStripMenuItem.Name = "loadPlanToolStripMenuItem";
            this.loadPlanToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.loadPlanToolStripMenuItem.Text = "Load Plan";
            this.loadPlanToolStripMenuItem.Click += new System.EventHandler(this.loadPlanToolStripMenuItem_Click);
            // 
            // savePlanToolStripMenuItem
            // 
            this.savePlanToolStripMenuItem.Name = "savePlanToolStripMenuItem";
            this.savePlanToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.savePlanToolStripMenuItem.Text = "Save Plan";
            this.savePlanToolStripMenuItem.Click += new System.EventHandler(this.savePlanToolStripMenuItem_Click);
            // 
            // savePlanAsToolStripMenuItem
            // 
            this.savePlanAsToolStripMenuItem.Name = "savePlanAsToolStripMenuItem";
            this.savePlanAsToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.savePlanAsToolStripMenuItem.Text = "Save Plan As";
            this.savePlanAsToolStripMenuItem.Click += new System.EventHandler(this.savePlanAsToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // eventsToolStripMenuItem
            // 
            this.eventsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearEventsListToolStripMenuItem});
            this.eventsToolStripMenuItem.Name = "eventsToolStripMenuItem";
            this.eventsToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.eventsToolStripMenuItem.Text = "Events";
            // 
            // clearEventsListToolStripMenuItem
            // 
            this.clearEventsListToolStripMenuItem.Name = "clearEventsListToolStripMenuItem";
            this.clearEventsListToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.clearEventsListToolStripMenuItem.Text = "Clear Events List";
            this.clearEventsListToolStripMenuItem.Click += new System.EventHandler(this.clearEventsListToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alwaysOnTopToolStripMenuItem,
            this.alarmSoundOnToolStripMenuItem,
            this.automaticallyScrollToAlarmToolStripMenuItem,
            this.useLogFileToolStripMenuItem,
            this.sendAlarmNotificationByEmailToolStripMenuItem,
            this.toolStripSeparator1,
            this.lPTPortsSettingsToolStripMenuItem,
            this.emailSettingsToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.optionsToolStripMenuItem.Text = "Options";
            // 
            // alwaysOnTopToolStripMenuItem
            // 
            this.alwaysOnTopToolStripMenuItem.Name = "alwaysOnTopToolStripMenuItem";
            this.alwaysOnTopToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.alwaysOnTopToolStripMenuItem.Text = "Always On Top";
            this.alwaysOnTopToolStripMenuItem.Click += new System.EventHandler(this.alwaysOnTopToolStripMenuItem_Click);
            // 
            // alarmSoundOnToolStripMenuItem
            // 
            this.alarmSoundOnToolStripMenuItem.Name = "alarmSoundOnToolStripMenuItem";
            this.alarmSoundOnToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.alarmSoundOnToolStripMenuItem.Text = "Alarm Sound On";
            this.alarmSoundOnToolStripMenuItem.Click += new System.EventHandler(this.alarmSoundOnToolStripMenuItem_Click);
            // 
            // automaticallyScrollToAlarmToolStripMenuItem
            // 
            this.automaticallyScrollToAlarmToolStripMenuItem.Name = "automaticallyScrollToAlarmToolStripMenuItem";
            this.automaticallyScrollToAlarmToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.automaticallyScrollToAlarmToolStripMenuItem.Text = "Automatically Scroll To Alarm";
            this.automaticallyScrollToAlarmToolStripMenuItem.Click += new System.EventHandler(this.automaticallyScrollToAlarmToolStripMenuItem_Click);
            // 
            // useLogFileToolStripMenuItem
            // 
            this.useLogFileToolStripMenuItem.Name = "useLogFileToolStripMenuItem";
            this.useLogFileToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.useLogFileToolStripMenuItem.Text = "Use Log File";
            this.useLogFileToolStripMenuItem.Click += new System.EventHandler(this.useLogFileToolStripMenuItem_Click);
            // 
            // sendAlarmNotificationByEmailToolStripMenuItem
            // 
            this.sendAlarmNotificationByEmailToolStripMenuItem.Name = "sendAlarmNotificationByEmailToolStripMenuItem";
            this.sendAlarmNotificationByEmailToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.sendAlarmNotificationByEmailToolStripMenuItem.Text = "Send Alarm Notification By Email";
            this.sendAlarmNotificationByEmailToolStripMenuItem.Click += new System.EventHandler(this.sendAlarmNotificationByEmailToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(224, 6);
            // 
            // lPTPortsSettingsToolStripMenuItem
            // 
            this.lPTPortsSettingsToolStripMenuItem.Name = "lPTPortsSettingsToolStripMenuItem";
            this.lPTPortsSettingsToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.lPTPortsSettingsToolStripMenuItem.Text = "LPT Ports Settings";
            this.lPTPortsSettingsToolStripMenuItem.Click += new System.EventHandler(this.lPTPortsSettingsToolStripMenuItem_Click);
            // 
            // emailSettingsToolStripMenuItem
            // 
            this.emailSettingsToolStripMenuItem.Name = "emailSettingsToolStripMenuItem";
            this.emailSettingsToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.emailSettingsToolStripMenuItem.Text = "Email Settings";
            this.emailSettingsToolStripMenuItem.Click += new System.EventHandler(this.emailSettingsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpTopicsToolStripMenuItem,
            this.visitWebSiteToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // helpTopicsToolStripMenuItem
            // 
            this.helpTopicsToolStripMenuItem.Name = "helpTopicsToolStripMenuItem";
            this.helpTopicsToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.helpTopicsToolStripMenuItem.Text = "Help Topics";
            this.helpTopicsToolStripMenuItem.Click += new System.EventHandler(this.helpTopicsToolStripMenuItem_Click);
            // 
            // visitWebSiteToolStripMenuItem
            // 
            this.visitWebSiteToolStripMenuItem.Name = "visitWebSiteToolStripMenuItem";
            this.visitWebSiteToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.visitWebSiteToolStripMenuItem.Text = "Visit Web Site";
            this.visitWebSiteToolStripMenuItem.Click += new System.EventHandler(this.visitWebSiteToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // trayIconContextMenuStrip
            // 
            this.trayIconContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showHideToolStripMenuItem,
            this.exitToolStripMenuItem1});
            this.trayIconContextMenuStrip.Name = "trayIconContextMenuStrip";
            this.trayIconContextMenuStrip.Size = new System.Drawing.Size(96, 48);
            // 
            // showHideToolStripMenuItem
            // 
            this.showHideToolStripMenuItem.Name = "showHideToolStripMenuItem";
            this.showHideToolStripMenuItem.Size = new System.Drawing.Size(95, 22);
            this.showHideToolStripMenuItem.Text = "Hide";
            this.showHideToolStripMenuItem.Click += new System.EventHandler(this.showHideToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem1
            // 
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            this.exitToolStripMenuItem1.Size = new System.Drawing.Size(95, 22);
            this.exitToolStripMenuItem1.Text = "Exit";
            this.exitToolStripMenuItem1.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // trayIcon
            // 
            this.trayIcon.ContextMenuStrip = this.trayIconContextMenuStrip;
            this.trayIcon.Visible = true;
            this.trayIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trayIcon_MouseDown);
            // 
            // statusBar
            // 
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabelToolStripStatusLabel,
            this.statusTextToolStripStatusLabel,
            this.alarmsLabelToolStripStatusLabel,
            this.alarmsTextToolStripStatusLabel});
            this.statusBar.Location = new System.Drawing.Point(0, 463);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(605, 22);
            this.statusBar.TabIndex = 7;
            this.statusBar.Text = "statusStrip1";
            // 
            // statusLabelToolStripStatusLabel
            // 
            this.statusLabelToolStripStatusLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusLabelToolStripStatusLabel.Name = "statusLabelToolStripStatusLabel";
            this.statusLabelToolStripStatusLabel.Size = new System.Drawing.Size(47, 17);
            this.statusLabelToolStripStatusLabel.Text = "Status:";
            // 
            // statusTextToolStripStatusLabel
            // 
            this.statusTextToolStripStatusLabel.Name = "statusTextToolStripStatusLabel";
            this.statusTextToolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // alarmsLabelToolStripStatusLabel
            // 
            this.alarmsLabelToolStripStatusLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.alarmsLabelToolStripStatusLabel.Name = "alarmsLabelToolStripStatusLabel";
            this.alarmsLabelToolStripStatusLabel.Size = new System.Drawing.Size(50, 17);
            this.alarmsLabelToolStripStatusLabel.Text = "Alarms:";
            // 
            // alarmsTextToolStripStatusLabel
            // 
            this.alarmsTextToolStripStatusLabel.Name = "alarmsTextToolStripStatusLabel";
            this.alarmsTextToolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // startToolStripMenuItem
            // 
            this.startToolStripMenuItem.Image = global::SecuritySystem.Properties.Resources.play;
            this.startToolStripMenuItem.Name = "startToolStripMenuItem";
            this.startToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.startToolStripMenuItem.Text = "Start";
            this.startToolStripMenuItem.Click += new System.EventHandler(this.startToolStripMenuItem_Click);
            // 
            // stopToolStripMenuItem
            // 
            this.stopToolStripMenuItem.Image = global::SecuritySystem.Properties.Resources.stop;
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.stopToolStripMenuItem.Text = "Stop";
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.stopToolStripMenuItem_Click);
            // 
            // MainFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(605, 485);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.menuBar);
            this.Controls.Add(this.mainSplitContainer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "MainFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "GaltaRex Security System";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainFrm_FormClosed);
            this.Resize += new System.EventHandler(this.MainFrm_Resize);
            this.LocationChanged += new System.EventHandler(this.MainFrm_LocationChanged);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            this.mainSplitContainer.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            this.menuBar.ResumeLayout(false);
            this.menuBar.PerformLayout();
            this.trayIconContextMenuStrip.ResumeLayout(false);
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.SplitContainer mainSplitContainer;
        private System.Windows.Forms.MenuStrip menuBar;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpTopicsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visitWebSiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadPictureForThisPlanToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog loadPictureForThisPlanOpenFileDialog;
        private System.Windows.Forms.ListView eventsListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.OpenFileDialog loadAlarmSoundForThisPlanOpenFileDialog;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addProtectedObjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadPlanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem savePlanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem savePlanAsToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog loadPlanOpenFileDialog;
        private System.Windows.Forms.SaveFileDialog savePlanSaveFileDialog;
        private System.Windows.Forms.ToolStripMenuItem newPlanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eventsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearEventsListToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog setEventsLogOpenFileDialog;
        private System.Windows.Forms.ToolStripMenuItem setEventsLogFileForThisPlanToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip trayIconContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem showHideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem1;
        private System.Windows.Forms.NotifyIcon trayIcon;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmSoundOnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem useLogFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem automaticallyScrollToAlarmToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alwaysOnTopToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showEventsLogFileForThisPlanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendAlarmNotificationByEmailToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem emailSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lPTPortsSettingsToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel statusTextToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel alarmsLabelToolStripStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel alarmsTextToolStripStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem startToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopToolStripMenuItem;
    }
}
