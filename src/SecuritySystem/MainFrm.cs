using System;
using System.Collections.Generic;
using System.IO;
using System.Media;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Drawing;

namespace SecuritySystem
{
    /// <summary>
    /// Main Form class.
    /// </summary>
    public partial class MainFrm : Form
    {
        Plan plan;
        ParallelPort lptPortOne, lptPortTwo;
        string savePlanFileName;

        #region Initialize Class

        /// <summary>
        /// Initialize MainFrm class.
        /// </summary>
        public MainFrm()
        {
            // The port choice is offered only when neither port is enabled. If it is cancelled,
            // both port fields stay null.
            if (Settings.LPTOneIsInUse == false && 
                Settings.LPTTwoIsInUse == false)
            {
                //Open choise when both LPT ports are not used
                LPTPortsSettings setFrm = new LPTPortsSettings();
                DialogResult result = setFrm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    setFrm.ApplyNewSettings();
                }
            }
            
            if (Settings.LPTOneIsInUse == true)
            {
                try
                {
                    // The field is assigned before Open, so a port already in use leaves a
                    // non-null object that was never opened. The exception is swallowed, so the
                    // form still starts.
                    lptPortOne = new ParallelPort(ParallelPort.Ports.LPT1);                                      
                    lptPortOne.Open(); 
                    lptPortOne.Mode = ParallelPort.Modes.Read;
                }
                catch (LPTPortAlreadyInUseException) {}
            }

            if (Settings.LPTTwoIsInUse == true)
            {
                try
                {
                    lptPortTwo = new ParallelPort(ParallelPort.Ports.LPT2);                                        
                    lptPortTwo.Open(); 
                    lptPortTwo.Mode = ParallelPort.Modes.Read;
                }
                catch (LPTPortAlreadyInUseException) { }
            }

            //Read the window's settings first: InitializeComponent raises Resize,
            //which saves over them.
            Point location = Settings.Location;
            Size size = Settings.Size;
            InitializeComponent();

            //Apply event settings from configuration file.
            Location = location;
            // An empty saved size means none was stored, so the designer size of 605 by 485 stays.
            // The location is applied as read.
            if (!size.IsEmpty) Size = size;
            // The chained assignment sets both the window state and the menu tick from one
            // setting.
            TopMost = alwaysOnTopToolStripMenuItem.Checked = Settings.AlwaysOnTop;
            alarmSoundOnToolStripMenuItem.Checked = Settings.AlarmSoundOn;
            useLogFileToolStripMenuItem.Checked = Settings.UseLogFile;
            automaticallyScrollToAlarmToolStripMenuItem.Checked = 
                Settings.AutomaticallyScrollToAlarm;
            sendAlarmNotificationByEmailToolStripMenuItem.Checked = 
                Settings.SendAlarmNotificationByEmail;

            // A NotifyIcon is not shown until it has an icon, even though the designer already
            // sets it visible.
            trayIcon.Icon = Properties.Resources.led_gray_icon;
            trayIcon.Text = GetAssemblyInfo.AssemblyTitle;

            mainSplitContainer.Panel1.Select();
            
            // No plan exists yet. Handlers such as picture loading, start and save use plan
            // without a null check, so these items must stay disabled until a plan is created or
            // loaded.
            DisableMenuItems();
        }

        #endregion Initialize Class


        #region Methods

        /// <summary>
        /// Disable menu items in the main menu.
        /// </summary>
        private void DisableMenuItems()
        {
            loadPictureForThisPlanToolStripMenuItem.Enabled = false;
            setEventsLogFileForThisPlanToolStripMenuItem.Enabled = false;
            showEventsLogFileForThisPlanToolStripMenuItem.Enabled = false;
            savePlanToolStripMenuItem.Enabled = false;
            savePlanAsToolStripMenuItem.Enabled = false;
            startToolStripMenuItem.Enabled = false;
            stopToolStripMenuItem.Enabled = false;
            statusTextToolStripStatusLabel.Text = "Plan is not loaded";

            alarmsLabelToolStripStatusLabel.Visible = false;
            alarmsTextToolStripStatusLabel.Visible = false;
        }

        /// <summary>
        /// Enable menu items in the main menu.
        /// </summary>
        private void EnableMenuItems()
        {
            loadPictureForThisPlanToolStripMenuItem.Enabled = true;
            setEventsLogFileForThisPlanToolStripMenuItem.Enabled = true;
            // The else belongs to the inner if. With no plan, the show-log item keeps whatever
            // state it had; with a plan, it is enabled only for a non-empty log path.
            if (plan != null)
                if (plan.EventsLogFile != null && plan.EventsLogFile != "")
                    showEventsLogFileForThisPlanToolStripMenuItem.Enabled = true;
                else
                    showEventsLogFileForThisPlanToolStripMenuItem.Enabled = false;
            savePlanToolStripMenuItem.Enabled = true;
            savePlanAsToolStripMenuItem.Enabled = true;
            startToolStripMenuItem.Enabled = true;
            // Stop stays disabled because a new or loaded plan is not running.
            stopToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Adjust plan window place in the center of the application.
        /// </summary>
        private void AdjustPlanWindowPlace()
        {
            if (plan != null)
            {
                // AutoScrollPosition is zero or negative once the panel scrolls, so adding it
                // turns the centred offset into panel client coordinates. For example, a panel 400
                // high holding a plan 300 high gives a top of 50; a plan 500 high gives
                // Math.Max(0, -50) = 0, so it sits at the top edge and scrolls.
                plan.Top = mainSplitContainer.Panel1.AutoScrollPosition.Y +
                            Math.Max(0, (mainSplitContainer.Panel1.ClientRectangle.Height - 
                            plan.Height) / 2);
                plan.Left = mainSplitContainer.Panel1.AutoScrollPosition.X +
                            Math.Max(0, (mainSplitContainer.Panel1.ClientRectangle.Width -
                            plan.Width) / 2);
            }
        }

        #endregion Methods


        #region Main Menu Event Handlers

        /// <summary>
        /// Event handler. Called by newPlanToolStripMenuItem for Click event.
        /// Creates New Plan.
        /// </summary>
        private void newPlanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Disposing the old plan also removes it from the panel before the new one is added.
            if (plan != null)
                plan.Dispose();
            plan = new Plan(eventsListView, trayIcon, statusBar);
            plan.Name = "plan";
            plan.Location = new System.Drawing.Point(0, 0);
            // Zero size with AutoSize lets the picture box grow to the image once one is loaded.
            plan.Size = new System.Drawing.Size(0, 0);
            plan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            plan.TabIndex = 0;
            plan.TabStop = false;
            // The plan shares the form's port objects. Opening, closing and replacing them stays
            // here, and each replacement is handed to the plan again.
            plan.LPTPortOne = lptPortOne;
            plan.LPTPortTwo = lptPortTwo;
            // A new plan copies the current option settings once. Later changes reach it only
            // through the option handlers, which push them into an existing plan.
            plan.SoundState = Settings.AlarmSoundOn == true ? 
                    Plan.SoundStates.On : Plan.SoundStates.Off;
            plan.UseLogFile = Settings.UseLogFile;
            plan.AutomaticallyScrollToAlarm = Settings.AutomaticallyScrollToAlarm;
            plan.SendAlarmNotificationByEmail = Settings.SendAlarmNotificationByEmail;
            plan.EmailSMTP = Settings.EmailSMTP;
            plan.EmailFrom = Settings.EmailFrom;
            plan.EmailTo = Settings.EmailTo;
            mainSplitContainer.Panel1.Controls.Add(plan);
            // A new plan has no file yet, so the first Save falls through to Save As.
            savePlanFileName = null;
            EnableMenuItems();
        }

        /// <summary>
        /// Event handler. Called by loadPictureForThisPlanToolStripMenuItem for Click event.
        /// Load Picture For This Plan.
        /// </summary>
        private void loadPictureForThisPlanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            loadPictureForThisPlanOpenFileDialog.Title = "Load Picture For This Plan";
            loadPictureForThisPlanOpenFileDialog.Filter =
                "Image Files(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF";
            loadPictureForThisPlanOpenFileDialog.AddExtension = true;
            loadPictureForThisPlanOpenFileDialog.CheckFileExists = true;
            // Clearing the name stops the previous choice from being offered again.
            loadPictureForThisPlanOpenFileDialog.FileName = "";
            DialogResult result = loadPictureForThisPlanOpenFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                try
                {
                    // Image.FromFile keeps the file open while the image is in use. Any failure,
                    // including a missing file, is reported as a wrong format.
                    plan.Image = Image.FromFile(loadPictureForThisPlanOpenFileDialog.FileName);
                    AdjustPlanWindowPlace();
                }
                catch (Exception)
                {
                    MessageBox.Show("Wrong file format.", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Event handler. Called by setEventsLogFileForThisPlanToolStripMenuItem for Click event.
        /// Set Events Log File For This Plan.
        /// </summary>
        private void setEventsLogFileForThisPlanToolStripMenuItem_Click(
            object sender, EventArgs e)
        {
            setEventsLogOpenFileDialog.Title = "Set Events Log File";
            setEventsLogOpenFileDialog.Filter =
                "Events Log File (*.log)|*.log";
            setEventsLogOpenFileDialog.AddExtension = true;
            // The log file may not exist yet, so the user can name a new one.
            setEventsLogOpenFileDialog.CheckFileExists = false;
            DialogResult result = setEventsLogOpenFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                plan.EventsLogFile = setEventsLogOpenFileDialog.FileName;
                showEventsLogFileForThisPlanToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Event handler. Called by showEventsLogFileForThisPlanToolStripMenuItem for Click event.
        /// Show Events Log File For This Plan.
        /// </summary>
        private void showEventsLogFileForThisPlanToolStripMenuItem_Click(
            object sender, EventArgs e)
        {
            // A missing log file is reported as no alarms rather than as an error.
            if (File.Exists(plan.EventsLogFile) == true)
            {
                // Passing a file path starts the application associated with its extension.
                System.Diagnostics.Process.Start(plan.EventsLogFile);
            }
            else
            {
                MessageBox.Show("Log file was not created because there were no alarms.", 
                    "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }           
        }

        /// <summary>
        /// Event handler. Called by loadPlanToolStripMenuItem for Click event.
        /// Load Plan.
        /// </summary>
        private void loadPlanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            loadPlanOpenFileDialog.Title = "Load Plan";
            loadPlanOpenFileDialog.Filter =
                "Plan Files(*.pln)|*.pln";
            loadPlanOpenFileDialog.AddExtension = true;
            loadPlanOpenFileDialog.CheckFileExists = true;
            loadPlanOpenFileDialog.FileName = "";
            DialogResult result = loadPlanOpenFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                Stream stream = null;
                BinaryFormatter binFormat;
                try
                {
                    // Deserializing happens before the current plan is disposed, so a bad file
                    // leaves the loaded plan untouched. The binder decides which types the stream
                    // may resolve to.
                    stream = File.Open(loadPlanOpenFileDialog.FileName, FileMode.Open);
                    binFormat = new BinaryFormatter();
                    binFormat.Binder = new PlanSerializationBinder();
                    PlanSerialization ps =
                        (PlanSerialization)binFormat.Deserialize(stream);
                    stream.Close();
                    // From here on, a failure lands in the same catch after the old plan has been
                    // replaced.
                    if (plan != null)
                        plan.Dispose();
                    plan = new Plan(eventsListView, trayIcon, statusBar);
                    plan.Name = "plan";
                    plan.Location = new System.Drawing.Point(0, 0);
                    plan.Size = new System.Drawing.Size(0, 0);
                    plan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                    plan.TabIndex = 0;
                    plan.TabStop = false;
                    plan.LPTPortOne = lptPortOne;
                    plan.LPTPortTwo = lptPortTwo;
                    plan.SoundState = Settings.AlarmSoundOn == true ?
                        Plan.SoundStates.On : Plan.SoundStates.Off;
                    plan.UseLogFile = Settings.UseLogFile;
                    plan.AutomaticallyScrollToAlarm = Settings.AutomaticallyScrollToAlarm;
                    plan.SendAlarmNotificationByEmail = Settings.SendAlarmNotificationByEmail;
                    plan.EmailSMTP = Settings.EmailSMTP;
                    plan.EmailFrom = Settings.EmailFrom;
                    plan.EmailTo = Settings.EmailTo;
                    mainSplitContainer.Panel1.Controls.Add(plan);
                    ps.GetData(plan);
                    AdjustPlanWindowPlace();
                    EnableMenuItems();
                    // The save target changes only after the whole load succeeded, so a failed
                    // load keeps the previous target.
                    savePlanFileName = loadPlanOpenFileDialog.FileName;
                }
                catch (Exception)
                {
                    // The stream may already be closed if the failure came after deserializing.
                    // Closing a closed stream again has no effect.
                    if (stream != null)
                        stream.Close();
                    MessageBox.Show("Wrong file format.", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Event handler. Called by savePlanToolStripMenuItem for Click event.
        /// Save Plan.
        /// </summary>
        private void savePlanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A null or empty name routes to Save As so the user picks a path.
            if (savePlanFileName != null && savePlanFileName != "")
            {
                Stream stream;
                BinaryFormatter binFormat;
                PlanSerialization ps = new PlanSerialization();
                ps.SetData(plan);
                // FileMode.Create truncates an existing file before writing.
                stream = File.Open(savePlanFileName, FileMode.Create);
                binFormat = new BinaryFormatter();
                binFormat.Serialize(stream, ps);
                stream.Close();
            }
            else
                SaveFileAs();
        }

        /// <summary>
        /// Event handler. Called by savePlanAsToolStripMenuItem for Click event.
        /// Save Plan As.
        /// </summary>
        private void savePlanAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileAs();
        }

        /// <summary>
        /// Save Plan As procedure.
        /// </summary>
        private void SaveFileAs()
        {
            savePlanSaveFileDialog.Title = "Save Plan As";
            savePlanSaveFileDialog.Filter =
                "Plan Files(*.pln)|*.pln";
            savePlanSaveFileDialog.AddExtension = true;
            savePlanSaveFileDialog.CheckFileExists = false;
            // The current file name is offered; a null name leaves the box empty.
            savePlanSaveFileDialog.FileName = savePlanFileName;
            DialogResult result = savePlanSaveFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                Stream stream;
                BinaryFormatter binFormat;
                PlanSerialization ps = new PlanSerialization();
                ps.SetData(plan);
                stream = File.Open(
                    savePlanSaveFileDialog.FileName, FileMode.Create);
                binFormat = new BinaryFormatter();
                binFormat.Serialize(stream, ps);
                stream.Close();
                // Later Save clicks write to this path without asking.
                savePlanFileName = savePlanSaveFileDialog.FileName;
            }
        }

        /// <summary>
        /// Event handler. Called by exitToolStripMenuItem for Click event.
        /// Exit from the application.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Event handler. Called by clearEventsListToolStripMenuItem for Click event.
        /// Clear Events List.
        /// </summary>
        private void clearEventsListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eventsListView.Items.Clear();
        }

        /// <summary>
        /// Event handler. Called by alarmSoundOnToolStripMenuItem for Click event.
        /// Turn alarm sound on or off.
        /// </summary>
        private void alarmSoundOnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The designer does not set CheckOnClick, so each toggle handler flips its own tick
            // before copying it to Settings.
            alarmSoundOnToolStripMenuItem.Checked = !alarmSoundOnToolStripMenuItem.Checked;
            if (alarmSoundOnToolStripMenuItem.Checked == true)
            {
                Settings.AlarmSoundOn = true;
            }
            else
            {
                Settings.AlarmSoundOn = false;
            }
            if (plan != null)
            {
                plan.SoundState = Settings.AlarmSoundOn == true ?
                    Plan.SoundStates.On : Plan.SoundStates.Off;
            }
        }

        /// <summary>
        /// Event handler. Called by useLogFileToolStripMenuItem for Click event.
        /// Turn using log file on or off.
        /// </summary>
        private void useLogFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            useLogFileToolStripMenuItem.Checked = !useLogFileToolStripMenuItem.Checked;
            if (useLogFileToolStripMenuItem.Checked == true)
            {
                Settings.UseLogFile = true;
            }
            else
            {
                Settings.UseLogFile = false;
            }
            if (plan != null)
            {
                plan.UseLogFile = Settings.UseLogFile;
            }
        }

        /// <summary>
        /// Event handler. Called by automaticallyScrollToAlarmToolStripMenuItem for Click event.
        /// Turn automatic scrolling to alrm on or off.
        /// </summary>
        private void automaticallyScrollToAlarmToolStripMenuItem_Click(object sender, EventArgs e)
        {
            automaticallyScrollToAlarmToolStripMenuItem.Checked =
                !automaticallyScrollToAlarmToolStripMenuItem.Checked;
            if (automaticallyScrollToAlarmToolStripMenuItem.Checked == true)
            {
                Settings.AutomaticallyScrollToAlarm = true;
            }
            else
            {
                Settings.AutomaticallyScrollToAlarm = false;
            }
            if (plan != null)
            {
                plan.AutomaticallyScrollToAlarm = Settings.AutomaticallyScrollToAlarm;
            }
        }

        /// <summary>
        /// Event handler. Called by alwaysOnTopToolStripMenuItem for Click event.
        /// Turn always on top option on or off.
        /// </summary>
        private void alwaysOnTopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            alwaysOnTopToolStripMenuItem.Checked = !alwaysOnTopToolStripMenuItem.Checked;
            if (alwaysOnTopToolStripMenuItem.Checked == true)
            { 
                TopMost = true;
                Settings.AlwaysOnTop = true;
            }
            else
            {
                TopMost = false;
                Settings.AlwaysOnTop = false;
            }
        }

        /// <summary>
        /// Event handler. Called by sendAlarmNotificationByEmailToolStripMenuItem for Click event.
        /// Turn alarm notification by e-mail on or off.
        /// </summary>
        private void sendAlarmNotificationByEmailToolStripMenuItem_Click(
            object sender, EventArgs e)
        {
            sendAlarmNotificationByEmailToolStripMenuItem.Checked = 
                !sendAlarmNotificationByEmailToolStripMenuItem.Checked;
            if (sendAlarmNotificationByEmailToolStripMenuItem.Checked == true)
            {
                Settings.SendAlarmNotificationByEmail = true;
            }
            else
            {
                Settings.SendAlarmNotificationByEmail = false;
            }
            if (plan != null)
            {
                plan.SendAlarmNotificationByEmail = Settings.SendAlarmNotificationByEmail;
            }
        }

        /// <summary>
        /// Event handler. Called by emailSettingsToolStripMenuItem for Click event.
        /// Open email settings form.
        /// </summary>
        private void emailSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EmailSettings settingsFrm = new EmailSettings();
            DialogResult result = settingsFrm.ShowDialog();
            // Settings change only on OK. The plan is refreshed either way, and after Cancel it
            // simply gets the unchanged values.
            if (result == DialogResult.OK)
            {
                settingsFrm.ApplyNewSettings();
            }
            if (plan != null)
            {
                plan.EmailSMTP = Settings.EmailSMTP;
                plan.EmailFrom = Settings.EmailFrom;
                plan.EmailTo = Settings.EmailTo;
            }
        }

        /// <summary>
        /// Event handler. Called by lPTPortsSettingsToolStripMenuItem for Click event.
        /// Open LPT ports settings form.
        /// </summary>
        private void lPTPortsSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LPTPortsSettings setFrm = new LPTPortsSettings();
            DialogResult result = setFrm.ShowDialog();
            if (result == DialogResult.OK)
            {
                setFrm.ApplyNewSettings();
            }
            //If LPT1 port is not in use
            if (lptPortOne == null)
            {
                // A port is opened only when it was off and is now enabled. A port that stays
                // enabled keeps its existing object.
                if (Settings.LPTOneIsInUse == true)
                {
                    try
                    {
                        lptPortOne = new ParallelPort(ParallelPort.Ports.LPT1);                            
                        lptPortOne.Open();  
                        lptPortOne.Mode = ParallelPort.Modes.Read;
                        // The plan gets the same instance the form will later close.
                        if (plan != null)
                            plan.LPTPortOne = lptPortOne;
                    }
                    catch (LPTPortAlreadyInUseException) { }
                }
            }
            else if (Settings.LPTOneIsInUse == false)
            {
                // A port object can exist without being open, because its field is assigned before
                // Open throws LPTPortAlreadyInUseException. That is why only an opened port is
                // closed.
                if (lptPortOne.IsOpened)
                    lptPortOne.Close();
                lptPortOne = null;
                if (plan != null)
                    plan.LPTPortOne = lptPortOne;
            }
            //If LPT2 port is not in use
            if (lptPortTwo == null)
            {
                if (Settings.LPTTwoIsInUse == true)
                {
                    try
                    {
                        lptPortTwo = new ParallelPort(ParallelPort.Ports.LPT2);
                        lptPortTwo.Open();  
                        lptPortTwo.Mode = ParallelPort.Modes.Read;
                        if (plan != null)
                            plan.LPTPortTwo = lptPortTwo;
                    }
                    catch (LPTPortAlreadyInUseException) { }
                }
            }
            else if (Settings.LPTTwoIsInUse == false)
            {
                // As for LPT1, the object may exist unopened.
                if (lptPortTwo.IsOpened)
                    lptPortTwo.Close();
                lptPortTwo = null;
                if (plan != null)
                    plan.LPTPortTwo = lptPortTwo;
            }
        }

        /// <summary>
        /// Event handler. Called by helpTopicsToolStripMenuItem for Click event.
        /// Open help file.
        /// </summary>
        private void helpTopicsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help file is expected beside the executable.
            System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath +
                "\\GaltaRexSecuritySystem.chm");
        }

        /// <summary>
        /// Event handler. Called by visitWebSiteToolStripMenuItem for Click event.
        /// Visit company's web site.
        /// </summary>
        private void visitWebSiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example");
        }

        /// <summary>
        /// Event handler. Called by aboutToolStripMenuItem for Click event.
        /// Open about dialog window.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox aboutfrm = new AboutBox();
            aboutfrm.ShowDialog();
        }

        /// <summary>
        /// Event handler. Called by startToolStripMenuItem for Click event.
        /// Start plan.
        /// </summary>
        private void startToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Start and Stop are enabled as opposites, so a plan cannot be started twice in a row
            // from the menu.
            startToolStripMenuItem.Enabled = false;
            stopToolStripMenuItem.Enabled = true;
            plan.Start();
        }

        /// <summary>
        /// Event handler. Called by stopToolStripMenuItem for Click event.
        /// Stop plan.
        /// </summary>
        private void stopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startToolStripMenuItem.Enabled = true;
            stopToolStripMenuItem.Enabled = false;
            plan.Stop();
        }

        #endregion Main Menu Event Handlers


        #region Form Event Handlers

        /// <summary>
        /// Event handler. Called by MainFrm for Closed event.
        /// MainFrom of the main form has been closed
        /// </summary>
        private void MainFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            GC.Collect();
        }

        /// <summary>
        /// Event handler. Called by MainFrm for LocationChanged event.
        /// Location of the main form has been changed.
        /// </summary>
        private void MainFrm_LocationChanged(object sender, EventArgs e)
        {
            // Only the normal window state is saved, so minimizing or maximizing never overwrites
            // the stored bounds. A minimized window reports an off-screen location.
            if (WindowState == FormWindowState.Normal)
            {
                Settings.Location = Location;
            }
        }

        /// <summary>
        /// Event handler. Called by MainFrm for Resize event.
        /// Size of the main form has been changed.
        /// </summary>
        private void MainFrm_Resize(object sender, EventArgs e)
        {
            // The same rule applies to size. This handler also fires during InitializeComponent,
            // before the saved values are applied.
            if (WindowState == FormWindowState.Normal)
            {
                Settings.Size = Size;
            }
        }

        /// <summary>
        /// Event handler. Called by mainSplitContainer.Panel2 for Resize event.
        /// Size of the mainSplitContainer.Panel2 has been changed.
        /// </summary>
        private void mainSplitContainer_Panel2_Resize(object sender, EventArgs e)
        {
            // Panel2 resizing tracks splitter moves and form resizes that also change Panel1, so
            // the plan is re-centred then.
            AdjustPlanWindowPlace();
        }

        #endregion Form Event Handlers

        #region Notify Icon Event Handlers and Methods
        /// <summary>
        /// Event handler. Called by showHideToolStripMenuItem for Click event.
        /// Show or hide the application.
        /// </summary>
        private void showHideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The item text is the only show/hide state. It must read exactly "Show" or "Hide";
            // the designer starts it at "Hide" because the form opens visible, and any other text
            // does nothing.
            switch (showHideToolStripMenuItem.Text)
            {
                case "Show":
                    {
                        Show();
                        showHideToolStripMenuItem.Text = "Hide";
                        break;
                    }
                case "Hide":
                    {
                        Hide();
                        showHideToolStripMenuItem.Text = "Show";
                        break;
                    }
            }
        }

        /// <summary>
        /// Event handler. Called by trayIcon for MouseDown event.
        /// Mouse button down over tray icon.
        /// </summary>
        private void trayIcon_MouseDown(object sender, MouseEventArgs e)
        {
            // A left click toggles visibility like the menu item. Right click is left to the tray
            // icon's context menu.
            if (e.Button == MouseButtons.Left)
            {
                switch (showHideToolStripMenuItem.Text)
                {
                    case "Show":
                        {
                            Show();
                            showHideToolStripMenuItem.Text = "Hide";
                            break;
                        }
                    case "Hide":
                        {
                            Hide();
                            showHideToolStripMenuItem.Text = "Show";
                            break;
                        }
                }
            }
        }
        #endregion Notify Icon Event Handlers and Methods
    }
}
