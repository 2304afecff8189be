/*
 * Drives the real main window through the Ui helper. Each test opens the window, works its menus,
 * dialogs and context menus, then checks controls, private fields read by name, Settings and Plan
 * state, and closes the window in finally. Dialog steps are passed to Ui.Answer as callbacks in
 * the order the dialogs appear. The list it returns gives, per dialog, the window title or
 * "caption: text" for a message box. Several tests write Settings, which persist between tests.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace SecuritySystem.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// A step that fills ProtectedObjectEdit and presses OK.
        /// </summary>
        static Action<Form> Edit(string name, int pinIndex)
        {
            // The index follows the combo's order: the current pin first, then the plan's free
            // pins.
            return f =>
            {
                Ui.Find<TextBox>(f, "objectNameTextBox").Text = name;
                Ui.Find<TextBox>(f, "objectDescriptionTextBox").Text = name + " object";
                Ui.Find<TextBox>(f, "eventDescriptionTextBox").Text = name + " event";
                Ui.Find<ComboBox>(f, "pinComboBox").SelectedIndex = pinIndex;
                Ui.Click(f, "OK");
            };
        }

        /// <summary>
        /// A type that no plan holds; it notes when a file read builds one.
        /// </summary>
        [Serializable]
        public class NotAPlanPart : ISerializable
        {
            /// <summary>
            /// Static, so a test can see afterwards whether the deserializing constructor ran.
            /// </summary>
            public static bool Built;
            public NotAPlanPart() { }
            /// <summary>
            /// Only deserialization calls this constructor, so Built turns true only if a file read
            /// rebuilt the object.
            /// </summary>
            protected NotAPlanPart(SerializationInfo info, StreamingContext context) { Built = true; }
            public void GetObjectData(SerializationInfo info, StreamingContext context) { }
        }

        [Fact]
        public void FirstStartAsksForPortsAndTheOptionsSwitchThem()
        {
            bool unused = Settings.LPTOneIsInUse;
            // With both ports off, the window asks for ports at start; the callback given to
            // OpenMainWindow answers that dialog.
            Settings.LPTOneIsInUse = false;
            Settings.LPTTwoIsInUse = false;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\" + GetAssemblyInfo.AssemblyCompany + @"\" + GetAssemblyInfo.AssemblyProduct, true))
            {
                key.DeleteValue("Width", false);
                key.DeleteValue("Height", false);
            }
            // Ticks LPT1 in the port dialog shown at startup.
            MainFrm mainFrm = Ui.OpenMainWindow(f => { Ui.Find<CheckBox>(f, "lptOneCheckBox").Checked = true; Ui.Click(f, "OK"); });
            try
            {
                Assert.True(mainFrm.Width >= mainFrm.MinimumSize.Width && mainFrm.Height >= mainFrm.MinimumSize.Height);
                Assert.True(Settings.LPTOneIsInUse);
                Assert.False(Settings.LPTTwoIsInUse);
                // A ticked port is opened in Read mode; an unticked one leaves its field null.
                ParallelPort lptPortOne = Ui.Field<ParallelPort>(mainFrm, "lptPortOne");
                Assert.True(lptPortOne.IsOpened);
                Assert.Equal(ParallelPort.Modes.Read, lptPortOne.Mode);
                Assert.Null(Ui.Field<ParallelPort>(mainFrm, "lptPortTwo"));
                Assert.Equal("Plan is not loaded", Ui.Field<ToolStripStatusLabel>(mainFrm, "statusTextToolStripStatusLabel").Text);
                Assert.False(Ui.Field<ToolStripMenuItem>(mainFrm, "startToolStripMenuItem").Enabled);

                Ui.Answer(() => Ui.Menu(mainFrm, "Options", "LPT Ports Settings"), f => { Ui.Find<CheckBox>(f, "lptTwoCheckBox").Checked = true; Ui.Click(f, "OK"); });
                Assert.True(Ui.Field<ParallelPort>(mainFrm, "lptPortTwo").IsOpened);
                // A plan made now shows below that its ports follow a later change of options.
                Plan plan = Ui.NewPlan(mainFrm);
                Ui.Answer(() => Ui.Menu(mainFrm, "Options", "LPT Ports Settings"), f =>
                {
                    Assert.True(Ui.Find<CheckBox>(f, "lptOneCheckBox").Checked);
                    Ui.Find<CheckBox>(f, "lptOneCheckBox").Checked = false;
                    Ui.Find<CheckBox>(f, "lptTwoCheckBox").Checked = true;
                    Ui.Click(f, "OK");
                });
                Assert.False(Settings.LPTOneIsInUse);
                Assert.True(Settings.LPTTwoIsInUse);
                // The old port is closed rather than reused; the plan drops LPT1 and shares the
                // window's LPT2 object.
                Assert.False(lptPortOne.IsOpened);
                Assert.Null(plan.LPTPortOne);
                Assert.True(plan.LPTPortTwo.IsOpened);
                Assert.Same(plan.LPTPortTwo, Ui.Field<ParallelPort>(mainFrm, "lptPortTwo"));
            }
            finally
            {
                Ui.CloseMainWindow(mainFrm);
                // Turns LPT1 back on, since later tests pick LPT1 pins.
                Settings.LPTOneIsInUse = true;
                Settings.LPTTwoIsInUse = false;
            }
        }

        [Fact]
        public void WindowAndOptionStateComeFromSettingsAndGoBack()
        {
            bool unused = Settings.AlwaysOnTop;
            // These values must reach the window when it opens.
            Settings.Location = new Point(40, 30);
            Settings.Size = new Size(640, 480);
            Settings.AlwaysOnTop = false;
            Settings.AlarmSoundOn = false;
            Settings.UseLogFile = false;
            MainFrm mainFrm = Ui.OpenMainWindow();
            try
            {
                Assert.Equal(new Point(40, 30), mainFrm.Location);
                Assert.Equal(new Size(640, 480), mainFrm.Size);
                Assert.False(mainFrm.TopMost);
                Assert.False(Ui.Field<ToolStripMenuItem>(mainFrm, "alarmSoundOnToolStripMenuItem").Checked);
                Plan plan = Ui.NewPlan(mainFrm);
                Assert.Equal(Plan.SoundStates.Off, plan.SoundState);
                Assert.False(plan.UseLogFile);

                // Clicking flips the item, so it is Checked here, and the change reaches TopMost
                // and Settings at once.
                Assert.True(Ui.Menu(mainFrm, "Options", "Always On Top").Checked);
                Assert.True(mainFrm.TopMost);
                Assert.True(Settings.AlwaysOnTop);
                Ui.Menu(mainFrm, "Options", "Use Log File");
                Assert.True(plan.UseLogFile);
                Assert.True(Settings.UseLogFile);
                // Moving and resizing reach Settings without closing the window.
                mainFrm.Location = new Point(60, 50);
                mainFrm.Size = new Size(700, 520);
                Assert.Equal(new Point(60, 50), Settings.Location);
                Assert.Equal(new Size(700, 520), Settings.Size);
            }
            finally
            {
                Ui.CloseMainWindow(mainFrm);
            }
        }

        [Fact]
        public void NewPlanTakesProtectedObjectsThatHoldTheirPins()
        {
            MainFrm mainFrm = Ui.OpenMainWindow();
            try
            {
                Plan plan = Ui.NewPlan(mainFrm);
                // Checked through Pump rather than once, since the status is set after NewPlan
                // returns.
                Assert.True(Ui.Pump(1000, () => Ui.Field<ToolStripStatusLabel>(mainFrm, "statusTextToolStripStatusLabel").Text == "Plan is stopped"));
                Assert.True(Ui.Field<ToolStripMenuItem>(mainFrm, "startToolStripMenuItem").Enabled);
                Assert.Contains(plan, Ui.Field<SplitContainer>(mainFrm, "mainSplitContainer").Panel1.Controls.Cast<Control>());
                // Each assigned pin leaves this list and comes back when it is changed or removed.
                Assert.Equal(26, plan.PinsList.Count);

                // Index 0 is the first free pin, LPT1_Pin02.
                Ui.Answer(() => plan.ContextMenuStrip.Items[0].PerformClick(), Edit("Door", 0));
                ProtectedObject door = plan.ProtectedObjectsList.Single();
                Assert.Equal("Door", door.ObjectName);
                Assert.Equal("Door object", door.ObjectDescription);
                Assert.Equal("Door event", door.EventDescription);
                Assert.Equal(Pin.PCPins.LPT1_Pin02, door.CurrentPin.PCPin);
                Assert.DoesNotContain(plan.PinsList, p => p.PCPin == Pin.PCPins.LPT1_Pin02);

                // On edit, Pin02 is index 0, so index 1 is the first free pin, Pin03; Pin02 goes
                // back to the free list.
                Ui.Answer(() => Ui.MarkerMenu(door, "Edit").PerformClick(), Edit("Door", 1));
                Assert.Equal(Pin.PCPins.LPT1_Pin03, door.CurrentPin.PCPin);
                Assert.Contains(plan.PinsList, p => p.PCPin == Pin.PCPins.LPT1_Pin02);
                Assert.DoesNotContain(plan.PinsList, p => p.PCPin == Pin.PCPins.LPT1_Pin03);

                // Cancelling a new object adds nothing and leaves 25 free pins.
                Ui.Answer(() => plan.ContextMenuStrip.Items[0].PerformClick(), f => Ui.Click(f, "Cancel"));
                Assert.Single(plan.ProtectedObjectsList);
                Assert.Equal(25, plan.PinsList.Count);

                // Removal returns the pin, giving 26 again, and disposes the marker.
                Ui.MarkerMenu(door, "Remove").PerformClick();
                Assert.Empty(plan.ProtectedObjectsList);
                Assert.Equal(26, plan.PinsList.Count);
                Assert.True(door.IsDisposed);

                // With no free pins the combo is empty. OK brings the warning (second dialog
                // seen), that box is closed, and Cancel ends the edit.
                plan.PinsList.Clear();
                var seen = Ui.Answer(() => plan.ContextMenuStrip.Items[0].PerformClick(), f => Ui.Click(f, "OK"), f => f.Close(), f => Ui.Click(f, "Cancel"));
                Assert.Equal("Warning: There is no free pin to choose.", seen[1]);
                Assert.Empty(plan.ProtectedObjectsList);
            }
            finally
            {
                Ui.CloseMainWindow(mainFrm);
            }
        }

        [Fact]
        public void PictureLoadsCentredAndAFileThatIsNoImageIsRefused()
        {
            string picture = Path.Combine(Path.GetTempPath(), "plan-picture.bmp");
            string notAPicture = Path.Combine(Path.GetTempPath(), "not-a-picture.bmp");
            using (Bitmap bitmap = new Bitmap(200, 100))
                bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Bmp);
            File.WriteAllText(notAPicture, "text");
            MainFrm mainFrm = Ui.OpenMainWindow();
            try
            {
                Plan plan = Ui.NewPlan(mainFrm);
                Ui.Answer(() => Ui.Menu(mainFrm, "File", "Load Picture For This Plan"), Ui.ChooseFile(picture));
                Assert.Equal(new Size(200, 100), plan.Size);
                Panel panel = Ui.Field<SplitContainer>(mainFrm, "mainSplitContainer").Panel1;
                // Centred by integer division: with a 600-wide panel, (600 - 200) / 2 = 200.
                Assert.Equal((panel.ClientRectangle.Width - 200) / 2, plan.Left);

                // Text under a .bmp name is refused with an error box, the second dialog after the
                // file chooser.
                var seen = Ui.Answer(() => Ui.Menu(mainFrm, "File", "Load Picture For This Plan"), Ui.ChooseFile(notAPicture), f => f.Close());
                Assert.Equal("Error: Wrong file format.", seen[1]);
            }
            finally
            {
                Ui.CloseMainWindow(mainFrm);
            }
        }

        [Fact]
        public void SavedPlanLoadsBackAndAnotherFileIsRefused()
        {
            string planFile = Path.Combine(Path.GetTempPath(), "saved.pln");
            // Deleting first makes File.Exists below prove that this save wrote the file.
            File.Delete(planFile);
            MainFrm mainFrm = Ui.OpenMainWindow();
            try
            {
                Plan plan = Ui.NewPlan(mainFrm);
                plan.Image = new Bitmap(120, 80);
                plan.EventsLogFile = "events.log";
                // Free pins run Pin02, Pin03, Pin04, Pin05, Pin06, so index 4 is LPT1_Pin06.
                Ui.Answer(() => plan.ContextMenuStrip.Items[0].PerformClick(), Edit("Window", 4));
                ProtectedObject window = plan.ProtectedObjectsList[0];
                window.EventState = ProtectedObject.EventStates.DisconnectedOr5V;
                window.TimeDelay = 7;
                window.Location = new Point(30, 20);
                // Disabled through the marker menu, so the saved file must carry the activity
                // state.
                Ui.MarkerMenu(window, "Disable").PerformClick();
                Ui.Answer(() => Ui.Menu(mainFrm, "File", "Save Plan"), Ui.ChooseFile(planFile));
                Assert.True(File.Exists(planFile));

                Ui.Answer(() => Ui.Menu(mainFrm, "File", "Load Plan"), Ui.ChooseFile(planFile));
                // The load puts a new Plan object into the window's plan field.
                Plan loaded = Ui.Field<Plan>(mainFrm, "plan");
                Assert.NotSame(plan, loaded);
                Assert.Equal(new Size(120, 80), loaded.Image.Size);
                Assert.Equal("events.log", loaded.EventsLogFile);
                ProtectedObject restored = loaded.ProtectedObjectsList.Single();
                Assert.Equal("Window", restored.ObjectName);
                Assert.Equal("Window object", restored.ObjectDescription);
                Assert.Equal("Window event", restored.EventDescription);
                Assert.Equal(Pin.PCPins.LPT1_Pin06, restored.CurrentPin.PCPin);
                Assert.Equal(ProtectedObject.EventStates.DisconnectedOr5V, restored.EventState);
                Assert.Equal(ProtectedObject.ActivityStates.Disabled, restored.ActivityState);
                Assert.Equal(7, restored.TimeDelay);
                Assert.Equal(new Point(30, 20), restored.Location);
                // Compared by PCPin in order, since the loaded plan holds its own Pin objects.
                Assert.Equal(plan.PinsList.Select(p => p.PCPin), loaded.PinsList.Select(p => p.PCPin));

                // The program's assembly file stands for a file that is no plan.
                var seen = Ui.Answer(() => Ui.Menu(mainFrm, "File", "Load Plan"), Ui.ChooseFile(typeof(Plan).Assembly.Location), f => f.Close());
                Assert.Equal("Error: Wrong file format.", seen[1]);
                Assert.Throws<WrongFileTypeException>(() => new PlanSerialization().GetData(loaded));

                string otherFile = Path.Combine(Path.GetTempPath(), "other.pln");
                // A well-formed BinaryFormatter stream of another type; the load must refuse it
                // without building that type.
                using (FileStream stream = File.Create(otherFile))
                    new BinaryFormatter().Serialize(stream, new NotAPlanPart());
                seen = Ui.Answer(() => Ui.Menu(mainFrm, "File", "Load Plan"), Ui.ChooseFile(otherFile), f => f.Close());
                Assert.Equal("Error: Wrong file format.", seen[1]);
                Assert.False(NotAPlanPart.Built);
            }
            finally
            {
                Ui.CloseMainWindow(mainFrm);
            }
        }

        [Fact]
        public void TrayIconHidesAndShowsTheWindowAndFollowsThePlan()
        {
            MainFrm mainFrm = Ui.OpenMainWindow();
            try
            {
                NotifyIcon trayIcon = Ui.Field<NotifyIcon>(mainFrm, "trayIcon");
                // Item 0 hides the window, and its text becomes Show.
                trayIcon.ContextMenuStrip.Items[0].PerformClick();
                Assert.False(mainFrm.Visible);
                Assert.Equal("Show", trayIcon.ContextMenuStrip.Items[0].Text);
                // The private handler is invoked by reflection with a left-button press, which
                // shows the window again.
                typeof(MainFrm).GetMethod("trayIcon_MouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(mainFrm, new object[] { trayIcon, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                Assert.True(mainFrm.Visible);

                Ui.NewPlan(mainFrm);
                Ui.Pump(500);
                // The blue channel at pixel (8,8) tells the icons apart: 100 to 150 after a new
                // plan, 0 to 20 once started.
                Assert.InRange(trayIcon.Icon.ToBitmap().GetPixel(8, 8).B, 100, 150);
                Ui.Menu(mainFrm, "Start");
                Ui.Pump(500);
                Assert.InRange(trayIcon.Icon.ToBitmap().GetPixel(8, 8).B, 0, 20);
            }
            finally
            {
                Ui.CloseMainWindow(mainFrm);
            }
        }

        [Fact]
        public void AboutBoxShowsTheProgramAndTheHelpFileLiesBesideIt()
        {
            MainFrm mainFrm = Ui.OpenMainWindow();
            try
            {
                string[] labels = null;
                var seen = Ui.Answer(() => Ui.Menu(mainFrm, "Help", "About"), f =>
                {
                    labels = f.Controls.OfType<Label>().Select(l => l.Text).ToArray();
                    Ui.Click(f, "OK");
                });
                // The About box is the only dialog seen, titled from AssemblyTitle.
                Assert.Equal("About SecuritySystem", seen.Single());
                Assert.Contains("SecuritySystem", labels);
                Assert.Contains("Version " + typeof(MainFrm).Assembly.GetName().Version, labels);
                // Exactly one file ending in SecuritySystem.chm must sit beside the program's
                // assembly.
                string chm = Directory.GetFiles(Path.GetDirectoryName(typeof(MainFrm).Assembly.Location), "*SecuritySystem.chm").Single();
                // Compiled HTML Help files begin with the signature ITSF.
                Assert.Equal("ITSF", new string(File.ReadAllText(chm).Take(4).ToArray()));
            }
            finally
            {
                Ui.CloseMainWindow(mainFrm);
            }
        }
    }
}
