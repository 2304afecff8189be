/*
 * A picture box that shows a plan image and tracks protected objects and the parallel-port input
 * pins they can be wired to. Several WinForms timers run on the UI thread. Each tick scans
 * ProtectedObjectsList for objects in the Alarm state, and the result drives the looping alarm
 * sound, a blinking tray icon, the status bar counts and, when enabled, scrolling each alarmed
 * object into view. Start and Stop switch IsRunning and drive the per-object delay timers.
 * Dragging with the left mouse button scrolls the parent SplitterPanel.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Media;
using System.ComponentModel;
using System.Runtime.Serialization.Formatters.Binary;

namespace SecuritySystem
{	
	public class Plan : PictureBox
	{		
		public ParallelPort LPTPortOne;
		public ParallelPort LPTPortTwo;
		/// <summary>
		/// Order matters: the auto-scroll timer moves each object it shows to the end of this list,
		/// so alarmed objects are visited in turn.
		/// </summary>
		public List<ProtectedObject> ProtectedObjectsList = new List<ProtectedObject>();
		/// <summary>
		/// Filled once by the constructor with 26 pins, 13 per port; plan loading clears and
		/// refills it.
		/// </summary>
		public List<Pin> PinsList = new List<Pin>();
		public ListView EventsListView;
		/// <summary>
		/// Stopped in Dispose so that looping playback does not outlive the control.
		/// </summary>
		private SoundPlayerAPI AlarmSound = new SoundPlayerAPI();
		private NotifyIcon TrayIcon;
		private StatusStrip StatusBar;
		public string EventsLogFile;
		public bool UseLogFile = false;
		public bool SendAlarmNotificationByEmail = false;
		public string EmailSMTP;
		public string EmailFrom;
		public string EmailTo;
		private Timer statusBarTimer;
		/// <summary>
		/// Only shown states depend on this: the tray icon when no alarm is active, and the status
		/// bar text.
		/// </summary>
		public bool IsRunning = false;

		/// <summary>
		/// The pins are built before InitializeComponent, so the pin list is complete before any
		/// timer can tick.
		/// </summary>
		public Plan(ListView eventsListView, NotifyIcon trayIcon, StatusStrip statusBar)
		{
			EventsListView = eventsListView;
			TrayIcon = trayIcon;
			StatusBar = statusBar;
			FillPCPinsList();
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			EventsListView.Items.Clear();
		}
		
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (AlarmSound != null) 
					AlarmSound.Stop();
			if( disposing && (components != null))
				components.Dispose();		
			base.Dispose(disposing);
		}
		#endregion
		
		/// <summary>
		/// Pins 2–13 and 15 of each port, listed in order. The pins are appended, not replaced, so
		/// a second call would duplicate every pin.
		/// </summary>
		private void FillPCPinsList()
		{
			List<Pin.PCPins> pcPins = new List<Pin.PCPins>();
			pcPins.Add(Pin.PCPins.LPT1_Pin02);
			pcPins.Add(Pin.PCPins.LPT1_Pin03);
			pcPins.Add(Pin.PCPins.LPT1_Pin04);
			pcPins.Add(Pin.PCPins.LPT1_Pin05);
			pcPins.Add(Pin.PCPins.LPT1_Pin06);
			pcPins.Add(Pin.PCPins.LPT1_Pin07);
			pcPins.Add(Pin.PCPins.LPT1_Pin08);
			pcPins.Add(Pin.PCPins.LPT1_Pin09);
			pcPins.Add(Pin.PCPins.LPT1_Pin10);
			pcPins.Add(Pin.PCPins.LPT1_Pin11);
			pcPins.Add(Pin.PCPins.LPT1_Pin12);
			pcPins.Add(Pin.PCPins.LPT1_Pin13);
			pcPins.Add(Pin.PCPins.LPT1_Pin15);
			pcPins.Add(Pin.PCPins.LPT2_Pin02);
			pcPins.Add(Pin.PCPins.LPT2_Pin03);
			pcPins.Add(Pin.PCPins.LPT2_Pin04);
			pcPins.Add(Pin.PCPins.LPT2_Pin05);
			pcPins.Add(Pin.PCPins.LPT2_Pin06);
			pcPins.Add(Pin.PCPins.LPT2_Pin07);
			pcPins.Add(Pin.PCPins.LPT2_Pin08);
			pcPins.Add(Pin.PCPins.LPT2_Pin09);
			pcPins.Add(Pin.PCPins.LPT2_Pin10);
			pcPins.Add(Pin.PCPins.LPT2_Pin11);
			pcPins.Add(Pin.PCPins.LPT2_Pin12);
			pcPins.Add(Pin.PCPins.LPT2_Pin13);
			pcPins.Add(Pin.PCPins.LPT2_Pin15);
			foreach (Pin.PCPins pcPin in pcPins)
			{
				PinsList.Add(new Pin(pcPin, this));
			}
		}
		
		#region Component Designer code
		private System.ComponentModel.IContainer components;
		private ContextMenuStrip contextMenuStrip;
		private ToolStripMenuItem addProtectedObjectToolStripMenuItem;
		private Timer alarmSoundTimer;

		/// <summary>
		/// alarmSoundTimer and statusBarTimer start enabled with the default interval. blinkTimer
		/// ticks every 200 ms. scrollControlIntoViewTimer stays disabled until
		/// AutomaticallyScrollToAlarm turns it on, and then ticks every 5 s.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.alarmSoundTimer = new System.Windows.Forms.Timer(this.components);
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addProtectedObjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.blinkTimer = new System.Windows.Forms.Timer(this.components);
			this.scrollControlIntoViewTimer = new System.Windows.Forms.Timer(this.components);
			this.statusBarTimer = new System.Windows.Forms.Timer(this.components);
			this.contextMenuStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// alarmSoundTimer
			// 
			this.alarmSoundTimer.Enabled = true;
			this.alarmSoundTimer.Tick += new System.EventHandler(this.alarmSoundTimer_Tick);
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
			this.addProtectedObjectToolStripMenuItem.Click += new System.EventHandler(this.addProtectedObjectToolStripMenuItem_Click);
			// 
			// blinkTimer
			// 
			this.blinkTimer.Enabled = true;
			this.blinkTimer.Interval = 200;
			this.blinkTimer.Tick += new System.EventHandler(this.blinkTimer_Tick);
			// 
			// scrollControlIntoViewTimer
			// 
			this.scrollControlIntoViewTimer.Interval = 5000;
			this.scrollControlIntoViewTimer.Tick += new System.EventHandler(this.scrollControlIntoViewTimer_Tick);
			// 
			// statusBarTimer
			// 
			this.statusBarTimer.Enabled = true;
			this.statusBarTimer.Tick += new System.EventHandler(this.statusBarTimer_Tick);
			// 
			// Plan
			// 
			this.ContextMenuStrip = this.contextMenuStrip;
			this.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Plan_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Plan_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Plan_MouseUp);
			this.contextMenuStrip.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		
		#region Context Menu
		void addProtectedObjectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The new object is not stored here; only the plan reference is passed to its
			// constructor.
			new ProtectedObject(this);
		}
		#endregion
		
		#region Sound
		public enum SoundStates
		{
			On,
			Off
		}
		public SoundStates SoundState = SoundStates.On;
		/// <summary>
		/// Records whether PlayLooping is active, so repeated ticks neither restart the sound nor
		/// call Stop again.
		/// </summary>
		bool isPlaying = false;
		
		/// <summary>
		/// The sound should play only while SoundState is On and at least one object is in Alarm.
		/// The player is touched only on a change: with one alarmed object, the first tick starts
		/// the loop and later ticks do nothing; when that object leaves Alarm or the sound is
		/// switched Off, the next tick stops it once.
		/// </summary>
		void alarmSoundTimer_Tick(object sender, EventArgs e)
		{
			bool objectIsInAlarm = false;
			foreach (ProtectedObject protectedObject in ProtectedObjectsList)
				if (protectedObject.SecurityState == ProtectedObject.SecurityStates.Alarm)
					objectIsInAlarm = true;
			bool playSound = false;
			if (SoundState == SoundStates.On && objectIsInAlarm == true)
				playSound = true;
			else
				playSound = false;
			
			if (AlarmSound != null)
			{
				if (playSound)
				{
					if (!isPlaying)
					{
						isPlaying = true;
						AlarmSound.PlayLooping();
					}
				}
				else
				{
					if (isPlaying)
					{
						AlarmSound.Stop();
						isPlaying = false;
					}
				}
			}
		}
		#endregion
		
		#region Blinking
		Timer blinkTimer;
		/// <summary>
		/// Flips on every blinkTimer tick, so a full on/off cycle lasts 400 ms. Lighting exposes
		/// it.
		/// </summary>
		bool lighting = false;
		
		public bool Lighting
		{get{return lighting;}}
		
		/// <summary>
		/// During an alarm the tray icon alternates between yellow and gray in step with lighting.
		/// With no alarm it is steadily yellow while running and gray while stopped.
		/// </summary>
		void blinkTimer_Tick(object sender, EventArgs e)
		{
			lighting = !lighting;
			bool objectIsInAlarm = false;
			foreach (ProtectedObject protectedObject in ProtectedObjectsList)
				if (protectedObject.SecurityState == ProtectedObject.SecurityStates.Alarm)
					objectIsInAlarm = true;
			if (TrayIcon != null)
			{
				if (objectIsInAlarm)
				{
					if (lighting)
						TrayIcon.Icon = Properties.Resources.led_yellow_icon;
					else
						TrayIcon.Icon = Properties.Resources.led_gray_icon;
				}
				else
				{
					if (IsRunning)
						TrayIcon.Icon = Properties.Resources.led_yellow_icon;
					else
						TrayIcon.Icon = Properties.Resources.led_gray_icon;
				}
			}
		}
		#endregion
		
		#region Automatic Scrolling When Alarm
		Timer scrollControlIntoViewTimer;
		
		public bool AutomaticallyScrollToAlarm
		{
			get{return scrollControlIntoViewTimer.Enabled;}
			set{scrollControlIntoViewTimer.Enabled = value;}
		}
		
		/// <summary>
		/// Only the first alarmed object in list order is scrolled into view. It is then moved to
		/// the end of the list, so the next tick picks another one. For A, B, C with A and C
		/// alarmed, the first tick shows A (order B, C, A) and the second shows C (order B, A, C).
		/// The break is needed because the list has just changed, and continuing the foreach would
		/// throw.
		/// </summary>
		void scrollControlIntoViewTimer_Tick(object sender, EventArgs e)
		{
			Control parent = this.Parent;
			if (parent != null && parent is SplitterPanel)
			{
				foreach (ProtectedObject protectedObject in ProtectedObjectsList)
				{
					if (protectedObject.SecurityState == ProtectedObject.SecurityStates.Alarm)
					{
						((SplitterPanel)parent).ScrollControlIntoView(protectedObject);
						ProtectedObjectsList.Remove(protectedObject);
						ProtectedObjectsList.Add(protectedObject);
						break;
					}
				}
			}
		}
		#endregion
		
		#region Scrolling With Left Mouse Button
		private Point mousePreviousPosition;
		private Point scrollPreviousPosition;
		private bool mouseDown = false;
		
		/// <summary>
		/// MousePosition is in screen coordinates, so the drag stays consistent while the plan
		/// itself scrolls. AutoScrollPosition reads back negative offsets, so it is negated to get
		/// a positive scroll distance.
		/// </summary>
		private void Plan_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				mousePreviousPosition = MousePosition;
				Control parent = this.Parent;
				if (parent != null && parent is SplitterPanel)
				{
					scrollPreviousPosition.X = -((SplitterPanel)parent).AutoScrollPosition.X;
					scrollPreviousPosition.Y = -((SplitterPanel)parent).AutoScrollPosition.Y;
				}
				mouseDown = true;
			}
		}

		private void Plan_MouseMove(object sender, MouseEventArgs e)
		{
			if (mouseDown)
			{
				Control parent = this.Parent;
				if (parent != null && parent is SplitterPanel)
				{
					Point scrollPosition = new Point();
					// The content follows the pointer. For example, a drag that starts at scroll X
					// 100 and moves 30 pixels right sets X to 70.
					scrollPosition.X = scrollPreviousPosition.X - (MousePosition.X - mousePreviousPosition.X);
					scrollPosition.Y = scrollPreviousPosition.Y - (MousePosition.Y - mousePreviousPosition.Y);
					((SplitterPanel)parent).AutoScrollPosition = scrollPosition;
				}
			}
		}

		private void Plan_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				mouseDown = false;
		}
		#endregion
		
		#region Start/Stop Functions
		/// <summary>
		/// Each object's sensitivity delay is started before IsRunning becomes true.
		/// </summary>
		public void Start()
		{
			foreach (ProtectedObject protectedObject in ProtectedObjectsList)
				protectedObject.StartSensitivityDelayTimer();
			IsRunning = true;
		}
		
		/// <summary>
		/// Alarm delays are cancelled and every object is forced to NoAlarm. The next timer ticks
		/// then stop the sound and blinking.
		/// </summary>
		public void Stop()
		{
			foreach (ProtectedObject protectedObject in ProtectedObjectsList)
			{
				protectedObject.StopAlarmDelayTimer();
				protectedObject.SecurityState = ProtectedObject.SecurityStates.NoAlarm;
			}
			IsRunning = false;
		}
		#endregion

		#region Status Bar
		/// <summary>
		/// The labels are looked up by name on the StatusBar on every tick. The alarm count is the
		/// number of objects in Alarm right now; for example, 2 of 5 shows "2".
		/// </summary>
		void statusBarTimer_Tick(object sender, EventArgs e)
		{
			ToolStripItem statusTextToolStripStatusLabel = null;
			ToolStripItem alarmsLabelToolStripStatusLabel = null;
			ToolStripItem alarmsTextToolStripStatusLabel = null;
			if (StatusBar.Items.Find("statusTextToolStripStatusLabel", false).Length > 0)
				statusTextToolStripStatusLabel = StatusBar.Items.Find("statusTextToolStripStatusLabel", false)[0];
			if (StatusBar.Items.Find("alarmsLabelToolStripStatusLabel", false).Length > 0)
				alarmsLabelToolStripStatusLabel = StatusBar.Items.Find("alarmsLabelToolStripStatusLabel", false)[0];
			if (StatusBar.Items.Find("alarmsTextToolStripStatusLabel", false).Length > 0)
				alarmsTextToolStripStatusLabel = StatusBar.Items.Find("alarmsTextToolStripStatusLabel", false)[0];
			
			statusTextToolStripStatusLabel.Text = IsRunning ? "Plan is running..." : "Plan is stopped";
			
			int alarmsCount = 0;
			foreach (ProtectedObject protectedObject in ProtectedObjectsList)
				if (protectedObject.SecurityState == ProtectedObject.SecurityStates.Alarm)
					alarmsCount++;
			alarmsTextToolStripStatusLabel.Text = alarmsCount.ToString();
			alarmsLabelToolStripStatusLabel.Visible = true;
			alarmsTextToolStripStatusLabel.Visible = true;
		}
		#endregion
	}
}
