/*
 * Draws a small draggable marker on a Plan for one monitored object tied to a Pin, and raises that
 * object's alarm. One constructor places a new marker at the mouse cursor and keeps it only if the
 * edit dialog returns OK; the other restores a marker from stored values. eventTimer polls the
 * pin, and when its potential matches the trigger level in EventState it starts alarmDelayTimer.
 * When that delay runs out, EventOccured switches to Alarm, adds a row to the plan's event list,
 * and may also append to a log file and send an email. Paint picks an LED image from pin use,
 * activity, alarm state and the plan's Lighting flag, and animationTimer repaints whenever
 * Lighting changes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Net.Mail;

namespace SecuritySystem
{
	public class ProtectedObject : UserControl
	{
		/// <summary>
		/// Converts the screen cursor position to plan coordinates and centres the marker on it.
		/// For example, a cursor at (500, 300) over a plan whose origin is at (400, 200) gives (90,
		/// 90). The clamps keep the whole 20x20 marker inside the plan.
		/// </summary>
		public ProtectedObject(Plan plan)
		{
			InitializeComponent();
			this.Plan = plan;
			this.BackColor = Color.Cyan;
			this.BorderStyle = BorderStyle.FixedSingle;
			this.Cursor = Cursors.Hand;
			this.Size = new Size(20, 20);
			Point location = new Point();
			location.X = Cursor.Position.X - plan.PointToScreen(new Point(0, 0)).X - this.Width / 2;
			location.Y = Cursor.Position.Y - plan.PointToScreen(new Point(0, 0)).Y - this.Height / 2;
			if (location.X < 0)
				location.X = 0;
			if (location.Y < 0)
				location.Y = 0;
			if (location.X > plan.Width - this.Width)
				location.X = plan.Width - this.Width;
			if (location.Y > plan.Height - this.Height)
				location.Y = plan.Height - this.Height;
			this.Location = location;
			// The marker joins the plan and its list before the dialog opens, so a cancelled
			// dialog must undo both steps.
			plan.Controls.Add(this);
			this.BringToFront();
			plan.ProtectedObjectsList.Add(this);
			ProtectedObjectEdit protectedObjectEdit = new ProtectedObjectEdit(this);
			// The menu text offers the action opposite to the current ActivityState;
			// enableDisableToolStripMenuItem_Click switches on this text, so the two must stay in
			// step.
			switch (this.ActivityState)
			{
				case ActivityStates.Enabled:
					enableDisableToolStripMenuItem.Text = "Disable";
					break;
				case ActivityStates.Disabled:
					enableDisableToolStripMenuItem.Text = "Enable";
					break;
			}
			// Only OK keeps the marker: it clears any alarm and then applies the dialog's
			// settings.
			DialogResult result = protectedObjectEdit.ShowDialog();
			if (result == DialogResult.OK)
			{
				this.SecurityState = SecurityStates.NoAlarm;
				protectedObjectEdit.ApplyNewSettings();
				return;
			}
			// A cancelled dialog drops the marker from the list, and Dispose also detaches it from
			// the plan's controls.
			plan.ProtectedObjectsList.Remove(this);
			this.Dispose();
			return;
		}

		/// <summary>
		/// Rebuilds a marker from stored values with no dialog and no clamping of the location, and
		/// SecurityState keeps its NoAlarm default.
		/// </summary>
		public ProtectedObject(Plan plan, string objectName, string objectDescription, string eventDescription, Pin currentPin, EventStates eventState, ActivityStates activityState, int timeDelay, Point location)
		{
			InitializeComponent();
			this.Plan = plan;
			this.BackColor = Color.Cyan;
			this.BorderStyle = BorderStyle.FixedSingle;
			this.Cursor = Cursors.Hand;
			this.Size = new Size(20, 20);
			this.ObjectName = objectName;
			this.ObjectDescription = objectDescription;
			this.EventDescription = eventDescription;
			this.CurrentPin = currentPin;
			this.EventState = eventState;
			this.ActivityState = activityState;
			switch (this.ActivityState)
			{
				case ActivityStates.Enabled:
					enableDisableToolStripMenuItem.Text = "Disable";
					break;
				case ActivityStates.Disabled:
					enableDisableToolStripMenuItem.Text = "Enable";
					break;
			}
			this.TimeDelay = timeDelay;
			this.Location = location;
			plan.Controls.Add(this);
			this.BringToFront();
			plan.ProtectedObjectsList.Add(this);
		}


		#region Enums


		public enum ActivityStates
		{
			Enabled,
			Disabled
		}


		/// <summary>
		/// Selects the trigger level checked by eventTimer_Tick: ConnectedOr0V fires on a Lo
		/// potential and DisconnectedOr5V on a Hi potential.
		/// </summary>
		public enum EventStates
		{
			DisconnectedOr5V,
			ConnectedOr0V
		}


		public enum SecurityStates
		{
			Alarm,
			NoAlarm
		}


		#endregion


		#region Fields


		public Plan Plan;
		public string ObjectName;
		public string ObjectDescription;
		public string EventDescription;
		public Pin CurrentPin;

		public EventStates EventState = EventStates.ConnectedOr0V;
		public ActivityStates ActivityState;
		public SecurityStates SecurityState = SecurityStates.NoAlarm;

		public int TimeDelay;

		/// <summary>
		/// Screen mouse position and marker location taken at the left-button press; MouseMove adds
		/// the mouse's movement since then to the stored location.
		/// </summary>
		private Point mousePreviousPosition;
		private Point controlPreviousPosition;

		private bool mouseDown;
		/// <summary>
		/// Last Lighting value seen, so that animationTimer repaints only on a change and not on
		/// every 10 ms tick.
		/// </summary>
		private bool lightingPrevious = true;


		#endregion


		#region Event Handlers


		private IContainer components;
		private ContextMenuStrip contextMenuStrip;
		private ToolStripMenuItem editToolStripMenuItem;
		private ToolStripMenuItem removeToolStripMenuItem;
		private ToolStripMenuItem acknowledgeToolStripMenuItem;
		private Timer animationTimer;
		private Timer eventTimer;
		private ToolTip protectedObjectToolTip;
		private ToolStripMenuItem enableDisableToolStripMenuItem;
		private Timer sensitivityDelayTimer;
		private Timer alarmDelayTimer;


		private void animationTimer_Tick(object sender, EventArgs e)
		{
			if (this.lightingPrevious != this.Plan.Lighting)
			{
				this.Refresh();
				this.lightingPrevious = this.Plan.Lighting;
			}
		}


		/// <summary>
		/// Yellow or aqua, chosen by EventState, appears only when the pin is in use, the object is
		/// enabled, there is no alarm and the plan's Lighting is on; an alarm or Lighting off gives
		/// gray. A marker with no pin, or with a pin not in use, shows light gray, and the disabled
		/// variant is used when it is disabled.
		/// </summary>
		private void ProtectedObject_Paint(object sender, PaintEventArgs e)
		{
			Image image = null;
			if (this.CurrentPin != null)
			{
				if (this.CurrentPin.UseState == Pin.UseStates.InUse)
				{
					if (this.ActivityState == ActivityStates.Enabled)
					{
						if ((this.SecurityState == SecurityStates.NoAlarm) && this.Plan.Lighting)
						{
							switch (this.EventState)
							{
								case EventStates.ConnectedOr0V:
									image = Properties.Resources.led_yellow;
									break;
								case EventStates.DisconnectedOr5V:
									image = Properties.Resources.led_aqua;
									break;
							}
						}
						else
							image = Properties.Resources.led_gray;
					}
					else
						image = Properties.Resources.led_gray_disabled;
				}
				else
				{
					if (this.ActivityState == ActivityStates.Enabled)
						image = Properties.Resources.led_light_gray;
					else
						image = Properties.Resources.led_light_gray_disabled;
				}
			}
			else
				image = Properties.Resources.led_light_gray;
			e.Graphics.DrawImage(image, 0, 0);
		}


		private void ProtectedObject_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				mousePreviousPosition = Control.MousePosition;
				controlPreviousPosition = this.Location;
				mouseDown = true;
				this.Cursor = Cursors.SizeAll;
				this.BringToFront();
			}
		}


		/// <summary>
		/// The new location is worked out in screen coordinates. For example, a press at (500, 300)
		/// with the marker at (90, 90), followed by a move to (530, 310), places it at (120, 100)
		/// before clamping to the plan's edges.
		/// </summary>
		private void ProtectedObject_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.mouseDown)
			{
				Point newControlLocationPoint = new Point();
				newControlLocationPoint.X = Control.MousePosition.X - this.mousePreviousPosition.X + this.controlPreviousPosition.X;
				newControlLocationPoint.Y = Control.MousePosition.Y - this.mousePreviousPosition.Y + this.controlPreviousPosition.Y;
				if (newControlLocationPoint.X < 0)
					newControlLocationPoint.X = 0;
				if (newControlLocationPoint.Y < 0)
					newControlLocationPoint.Y = 0;
				if (newControlLocationPoint.X > this.Plan.Width - this.Width)
					newControlLocationPoint.X = this.Plan.Width - this.Width;
				if (newControlLocationPoint.Y > this.Plan.Height - this.Height)
					newControlLocationPoint.Y = this.Plan.Height - this.Height;
				this.Location = newControlLocationPoint;
			}
		}


		/// <summary>
		/// Ends the drag and moves focus to the plan's parent.
		/// </summary>
		private void ProtectedObject_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				mouseDown = false;
				this.Cursor = Cursors.Hand;
				if (this.Plan.Parent != null)
					this.Plan.Parent.Select();
			}
		}

		/// <summary>
		/// The interval is TimeDelay seconds plus 1 ms, so a delay of 0 still gives a valid
		/// interval of 1 ms, and 5 gives 5001 ms. Stop and then Start restarts the full count.
		/// While this timer runs, eventTimer_Tick starts no alarm delay, and its tick stops it, so
		/// it fires only once.
		/// </summary>
		public void StartSensitivityDelayTimer()
		{
			this.sensitivityDelayTimer.Interval = this.TimeDelay * 1000 + 1;
			this.sensitivityDelayTimer.Stop();
			this.sensitivityDelayTimer.Start();
		}


		private void sensitivityDelayTimer_Tick(object sender, EventArgs e)
		{
			this.sensitivityDelayTimer.Stop();
		}


		/// <summary>
		/// Uses the same interval rule; if this one-shot delay is stopped before it elapses, no
		/// event is recorded.
		/// </summary>
		private void StartAlarmDelayTimer()
		{
			this.alarmDelayTimer.Interval = this.TimeDelay * 1000 + 1;
			this.alarmDelayTimer.Stop();
			this.alarmDelayTimer.Start();
		}


		public void StopAlarmDelayTimer()
		{
			this.alarmDelayTimer.Stop();
		}


		/// <summary>
		/// The pin is not read again here, so the event is recorded even if the potential changed
		/// back during the delay.
		/// </summary>
		private void alarmDelayTimer_Tick(object sender, EventArgs e)
		{
			this.EventOccured();
			this.alarmDelayTimer.Stop();
		}


		/// <summary>
		/// Arms the alarm delay only when the pin is in use and at the trigger level, the object is
		/// enabled, the plan is running, neither delay timer is running and there is no alarm yet.
		/// </summary>
		private void eventTimer_Tick(object sender, EventArgs e)
		{
			if ((this.CurrentPin != null) && (this.CurrentPin.UseState == Pin.UseStates.InUse))
			{
				switch (this.EventState)
				{
					case EventStates.ConnectedOr0V:
						if (this.CurrentPin.Potential == ParallelPort.Potentials.Lo && this.ActivityState == ActivityStates.Enabled && this.Plan.IsRunning && !this.sensitivityDelayTimer.Enabled && ! this.alarmDelayTimer.Enabled && this.SecurityState == SecurityStates.NoAlarm)
							this.StartAlarmDelayTimer();
						break;
					case EventStates.DisconnectedOr5V:
						if (this.CurrentPin.Potential == ParallelPort.Potentials.Hi && this.ActivityState == ActivityStates.Enabled && this.Plan.IsRunning && !this.sensitivityDelayTimer.Enabled && !this.alarmDelayTimer.Enabled && this.SecurityState == SecurityStates.NoAlarm)
							this.StartAlarmDelayTimer();
						break;
				}
			}
		}

		/// <summary>
		/// Setting Alarm first stops eventTimer from arming again until the alarm is cleared by
		/// Acknowledge, Disable or an accepted Edit. The new row is made the top visible item of
		/// the plan's event list.
		/// </summary>
		private void EventOccured()
		{
			this.SecurityState = SecurityStates.Alarm;
			string[] subItems = { DateTime.Now.ToString(), this.ObjectName, this.ObjectDescription, this.EventDescription, this.CurrentPin.PCPin.ToString() };
			ListViewItem listViewItem = new ListViewItem(subItems);
			this.Plan.EventsListView.Items.Add(listViewItem);
			this.Plan.EventsListView.TopItem = listViewItem;
			// The log is written only when a path is set and UseLogFile is on; FileMode.Append
			// creates the file if it does not exist.
			if (this.Plan.EventsLogFile != null && this.Plan.EventsLogFile != "" && this.Plan.UseLogFile)
			{
				StreamWriter streamWriter = new StreamWriter(new FileStream(this.Plan.EventsLogFile, FileMode.Append));
				streamWriter.WriteLine("Occurrence Time: " + DateTime.Now.ToString() + " | Object Name: " + this.ObjectName + " | Object Description: " + this.ObjectDescription + " | Event Description: " + this.EventDescription + " | LPT/Pin: " + this.CurrentPin.PCPin.ToString());
				streamWriter.Flush();
				streamWriter.Close();
			}

			// Any failure to build or send the mail is ignored, and the alarm stays recorded.
			if (this.Plan.SendAlarmNotificationByEmail)
			{
				try
				{
					string from = this.Plan.EmailFrom;
					string to = this.Plan.EmailTo;
					string subject = "GaltaRex Security System Alarm Notification";
					string content = "Occurrence Time: " + DateTime.Now.ToString() + "\nObject Name: " + this.ObjectName + "\nObject Description: " + this.ObjectDescription + "\nEvent Description: " + this.EventDescription + "\nLPT/Pin: " + this.CurrentPin.PCPin.ToString();
					MailMessage message = new MailMessage(from, to, subject, content);
					SmtpClient client = new SmtpClient(this.Plan.EmailSMTP);
					client.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;
					client.Send(message);
				}
				catch (Exception)
				{
				}
			}
		}


		/// <summary>
		/// Going back to NoAlarm lets eventTimer arm the alarm delay again.
		/// </summary>
		private void acknowledgeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.SecurityState = SecurityStates.NoAlarm;
		}


		private void enableDisableToolStripMenuItem_Click(object sender, EventArgs e)
		{
			switch (enableDisableToolStripMenuItem.Text)
			{
				case "Enable":
					enableDisableToolStripMenuItem.Text = "Disable";
					this.ActivityState = ActivityStates.Enabled;
					break;
				// Disabling also clears a pending alarm and stops its delay.
				case "Disable":
					enableDisableToolStripMenuItem.Text = "Enable";
					this.ActivityState = ActivityStates.Disabled;
					this.SecurityState = SecurityStates.NoAlarm;
					this.StopAlarmDelayTimer();
					break;
			}
		}


		/// <summary>
		/// Works like the creation dialog, but a cancel leaves the marker in place.
		/// </summary>
		private void editToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ProtectedObjectEdit protectedObjectEdit = new ProtectedObjectEdit(this);
			DialogResult result = protectedObjectEdit.ShowDialog();
			if (result == DialogResult.OK)
			{
				this.SecurityState = SecurityStates.NoAlarm;
				protectedObjectEdit.ApplyNewSettings();
			}
		}


		/// <summary>
		/// Returns the pin to the plan's PinsList, then takes the marker out of the object list and
		/// off the plan.
		/// </summary>
		private void removeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Plan.PinsList.Add(this.CurrentPin);
			this.Plan.ProtectedObjectsList.Remove(this);
			this.Dispose();
		}


		private void ProtectedObject_MouseHover(object sender, EventArgs e)
		{
			// The ?. operator leaves the LPT/Pin part empty when no pin is assigned.
			protectedObjectToolTip.SetToolTip(this, "Object name: " + this.ObjectName + "\nObject description: " + this.ObjectDescription + "\nEvent description: " + this.EventDescription + "\nLPT/Pin: " + this.CurrentPin?.PCPin);
		}


		#endregion


		#region Dispose


		/// <summary>
		/// The components container owns the timers, tooltip and context menu, so disposing the
		/// marker stops its timers.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// animationTimer (10 ms) and eventTimer (default 100 ms) run from construction, while both
		/// delay timers stay off until they are started.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.acknowledgeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.enableDisableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.animationTimer = new System.Windows.Forms.Timer(this.components);
			this.eventTimer = new System.Windows.Forms.Timer(this.components);
			this.protectedObjectToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.sensitivityDelayTimer = new System.Windows.Forms.Timer(this.components);
			this.alarmDelayTimer = new System.Windows.Forms.Timer(this.components);
			this.contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.acknowledgeToolStripMenuItem,
            this.enableDisableToolStripMenuItem,
            this.editToolStripMenuItem,
            this.removeToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(138, 92);
			// 
			// acknowledgeToolStripMenuItem
			// 
			this.acknowledgeToolStripMenuItem.Name = "acknowledgeToolStripMenuItem";
			this.acknowledgeToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
			this.acknowledgeToolStripMenuItem.Text = "Acknowledge";
			this.acknowledgeToolStripMenuItem.Click += new System.EventHandler(this.acknowledgeToolStripMenuItem_Click);
			// 
			// enableDisableToolStripMenuItem
			// 
			this.enableDisableToolStripMenuItem.Name = "enableDisableToolStripMenuItem";
			this.enableDisableToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
			this.enableDisableToolStripMenuItem.Click += new System.EventHandler(this.enableDisableToolStripMenuItem_Click);
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
			this.editToolStripMenuItem.Text = "Edit";
			this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
			// 
			// removeToolStripMenuItem
			// 
			this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
			this.removeToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
			this.removeToolStripMenuItem.Text = "Remove";
			this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
			// 
			// animationTimer
			// 
			this.animationTimer.Enabled = true;
			this.animationTimer.Interval = 10;
			this.animationTimer.Tick += new System.EventHandler(this.animationTimer_Tick);
			// 
			// eventTimer
			// 
			this.eventTimer.Enabled = true;
			this.eventTimer.Tick += new System.EventHandler(this.eventTimer_Tick);
			// 
			// protectedObjectToolTip
			// 
			this.protectedObjectToolTip.IsBalloon = true;
			this.protectedObjectToolTip.ToolTipTitle = "Protected Object Details";
			// 
			// sensitivityDelayTimer
			// 
			this.sensitivityDelayTimer.Tick += new System.EventHandler(this.sensitivityDelayTimer_Tick);
			// 
			// alarmDelayTimer
			// 
			this.alarmDelayTimer.Tick += new System.EventHandler(this.alarmDelayTimer_Tick);
			// 
			// ProtectedObject
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Cyan;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ContextMenuStrip = this.contextMenuStrip;
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.DoubleBuffered = true;
			this.Name = "ProtectedObject";
			this.Size = new System.Drawing.Size(20, 20);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProtectedObject_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ProtectedObject_MouseMove);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ProtectedObject_Paint);
			this.MouseHover += new System.EventHandler(this.ProtectedObject_MouseHover);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ProtectedObject_MouseUp);
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
