/*
 * Runs the main window end to end against simulated port levels. One input level raises an alarm,
 * which is then checked in the events list, the plan's log file, a mail caught by a local SMTP
 * server, the status bar and the plan's sound flag; the alarm is then acknowledged and cleared. A
 * second test builds five protected objects with different trigger levels, activity and delays,
 * and checks which of them alarm as levels change, the plan starts and stops, and one is disabled
 * during its delay. Both tests drive the forms through Ui and close the window in finally, so
 * later tests do not find an open port.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SecuritySystem.Tests
{
    public class MonitoringTests
    {
        /// <summary>
        /// A small SMTP server on 127.0.0.1:25 that keeps the data of each mail.
        /// </summary>
        sealed class SmtpListener : IDisposable
        {
            /// <summary>
            /// Binding port 25 on loopback lets mail sent to host localhost reach this listener; if
            /// the port is taken, Start throws.
            /// </summary>
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
            /// <summary>
            /// Filled by the serving thread and read by the test thread, so both sides lock on the
            /// list itself.
            /// </summary>
            public readonly List<string> Mails = new List<string>();

            public SmtpListener()
            {
                listener.Start();
                // A background thread serves clients so the test thread can keep pumping the
                // message loop; it cannot keep the test process alive.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            void Serve()
            {
                try
                {
                    // Clients are served one at a time, and each session runs until QUIT or until
                    // the client closes the stream.
                    while (true)
                        using (TcpClient client = listener.AcceptTcpClient())
                        {
                            var reader = new StreamReader(client.GetStream());
                            var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                            writer.WriteLine("220 localhost");
                            string line;
                            while ((line = reader.ReadLine()) != null && !line.StartsWith("QUIT"))
                            {
                                // Every command except DATA gets 250, so HELO, MAIL FROM and RCPT
                                // TO all pass without checks.
                                if (!line.StartsWith("DATA"))
                                {
                                    writer.WriteLine("250 OK");
                                    continue;
                                }
                                writer.WriteLine("354 Go on");
                                var mail = new StringBuilder();
                                // Body lines are gathered up to the lone dot that ends SMTP data;
                                // the dot itself is not kept.
                                while ((line = reader.ReadLine()) != ".")
                                    mail.AppendLine(line);
                                lock (Mails)
                                    Mails.Add(mail.ToString());
                                writer.WriteLine("250 Kept");
                            }
                            writer.WriteLine("221 Bye");
                        }
                }
                catch (SocketException) { }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
            }

            public void Dispose()
            {
                // Stopping the listener makes a blocked AcceptTcpClient throw, and the catches in
                // Serve turn that into the end of the serving thread.
                listener.Stop();
            }
        }

        /// <summary>
        /// Joins the two status bar labels with a space; for example, "Plan is running..." and "1"
        /// give "Plan is running... 1".
        /// </summary>
        static string Status(MainFrm mainFrm)
        {
            return Ui.Field<ToolStripStatusLabel>(mainFrm, "statusTextToolStripStatusLabel").Text + " " +
                   Ui.Field<ToolStripStatusLabel>(mainFrm, "alarmsTextToolStripStatusLabel").Text;
        }

        [Fact]
        public void AnAlarmIsListedLoggedMailedSoundedAndAcknowledged()
        {
            // The log goes to a fixed temp path, which is deleted first so that the later
            // single-line check sees only this run's alarm.
            string log = Path.Combine(Path.GetTempPath(), "alarms.log");
            File.Delete(log);
            bool unused = Settings.UseLogFile;
            // These settings are global; the finally block turns email notification back off.
            Settings.UseLogFile = true;
            Settings.SendAlarmNotificationByEmail = true;
            Settings.AlarmSoundOn = true;
            MainFrm mainFrm = Ui.OpenMainWindow();
            // The SMTP server starts after the window opens and is disposed in finally so that
            // port 25 is free again.
            SmtpListener smtp = new SmtpListener();
            try
            {
                Ui.Answer(() => Ui.Menu(mainFrm, "Options", "Email Settings"), f =>
                {
                    Ui.Find<TextBox>(f, "smtpTextBox").Text = "localhost";
                    Ui.Find<TextBox>(f, "fromTextBox").Text = "plan@localhost";
                    Ui.Find<TextBox>(f, "toTextBox").Text = "guard@localhost";
                    Ui.Click(f, "OK");
                });
                // Pressing OK in the dialog writes the three fields into Settings.
                Assert.Equal("localhost plan@localhost guard@localhost", Settings.EmailSMTP + " " + Settings.EmailFrom + " " + Settings.EmailTo);
                Plan plan = Ui.NewPlan(mainFrm);
                Ui.Answer(() => Ui.Menu(mainFrm, "File", "Set Events Log File For This Plan"), Ui.ChooseFile(log));
                // Answer returns the caption and message text of each dialog it met; here the only
                // one is the warning about the empty log.
                var seen = Ui.Answer(() => Ui.Menu(mainFrm, "File", "Show Events Log File For This Plan"), f => f.Close());
                Assert.Equal("Warning: Log file was not created because there were no alarms.", seen.Single());
                // The plan's first context menu item opens a dialog whose name field becomes Door;
                // the single object it creates is used below.
                Ui.Answer(() => plan.ContextMenuStrip.Items[0].PerformClick(), f => { Ui.Find<TextBox>(f, "objectNameTextBox").Text = "Door"; Ui.Click(f, "OK"); });
                ProtectedObject door = plan.ProtectedObjectsList.Single();

                Ui.Menu(mainFrm, "Start");
                // Sets address 888 to 254; the test expects this to raise the door's alarm on
                // LPT1_Pin02.
                Ui.Inputs("888 254");
                ListView events = Ui.Field<ListView>(mainFrm, "eventsListView");
                // The test waits up to five seconds for the mail, then pumps 300 ms more so the
                // list, log and status can update before they are read.
                Assert.True(Ui.Pump(5000, () => { lock (smtp.Mails) return smtp.Mails.Count > 0; }));
                Ui.Pump(300);
                // In the single event row, subitem 4 holds the pin and subitem 1 holds the object
                // name.
                Assert.Equal("LPT1_Pin02", events.Items.Cast<ListViewItem>().Single().SubItems[4].Text);
                Assert.Equal("Door", events.Items[0].SubItems[1].Text);
                Assert.Contains("LPT/Pin: LPT1_Pin02", File.ReadAllLines(log).Single());
                Assert.Contains("LPT1_Pin02", smtp.Mails.Single());
                // The number after the status text goes from 1 here to 0 after the acknowledgement
                // below.
                Assert.Equal("Plan is running... 1", Status(mainFrm));
                // Reads the plan's private isPlaying flag to show that the alarm sound is running
                // while the alarm is unacknowledged.
                Assert.True(Ui.Field<bool>(plan, "isPlaying"));

                // Before the door is acknowledged, the levels go back to the empty input set used
                // when the window opened.
                Ui.Inputs("");
                Ui.MarkerMenu(door, "Acknowledge").PerformClick();
                Ui.Pump(300);
                Assert.Equal(ProtectedObject.SecurityStates.NoAlarm, door.SecurityState);
                Assert.False(Ui.Field<bool>(plan, "isPlaying"));
                Assert.Equal("Plan is running... 0", Status(mainFrm));

                Ui.Menu(mainFrm, "Stop");
                // The status is polled for up to a second instead of being read right after Stop.
                Assert.True(Ui.Pump(1000, () => Status(mainFrm) == "Plan is stopped 0"));
                Ui.Menu(mainFrm, "Events", "Clear Events List");
                Assert.Empty(events.Items);
            }
            finally
            {
                smtp.Dispose();
                Ui.CloseMainWindow(mainFrm);
                Settings.SendAlarmNotificationByEmail = false;
            }
        }

        [Fact]
        public void AlarmsFollowTriggerLevelActivityRunningAndSensitivityDelay()
        {
            MainFrm mainFrm = Ui.OpenMainWindow();
            try
            {
                Plan plan = Ui.NewPlan(mainFrm);
                // Builds an object directly on the plan, skipping the dialogs; it takes a pin, the
                // level that counts as an event, enabled or disabled, and an alarm delay.
                Func<Pin.PCPins, ProtectedObject.EventStates, ProtectedObject.ActivityStates, int, ProtectedObject> add =
                    (pin, eventState, activityState, delay) => new ProtectedObject(plan, pin.ToString(), "", "", new Pin(pin, plan), eventState, activityState, delay, Point.Empty);
                ProtectedObject onHi = add(Pin.PCPins.LPT1_Pin02, ProtectedObject.EventStates.DisconnectedOr5V, ProtectedObject.ActivityStates.Enabled, 0);
                ProtectedObject onLo = add(Pin.PCPins.LPT1_Pin03, ProtectedObject.EventStates.ConnectedOr0V, ProtectedObject.ActivityStates.Enabled, 0);
                ProtectedObject disabled = add(Pin.PCPins.LPT1_Pin04, ProtectedObject.EventStates.ConnectedOr0V, ProtectedObject.ActivityStates.Disabled, 0);
                ProtectedObject delayed = add(Pin.PCPins.LPT1_Pin05, ProtectedObject.EventStates.ConnectedOr0V, ProtectedObject.ActivityStates.Enabled, 2);
                ProtectedObject disabledInItsDelay = add(Pin.PCPins.LPT1_Pin06, ProtectedObject.EventStates.ConnectedOr0V, ProtectedObject.ActivityStates.Enabled, 2);

                // All bits of address 888 are 0 before Start; no object may alarm while the plan
                // is not running.
                Ui.Inputs("888 0");
                Ui.Pump(500);
                Assert.All(plan.ProtectedObjectsList, o => Assert.Equal(ProtectedObject.SecurityStates.NoAlarm, o.SecurityState));

                // After Start, only onLo matches level 0 while enabled with no delay: onHi waits
                // for a high level, disabled is off, and the two delayed objects are still within
                // their delay.
                Ui.Menu(mainFrm, "Start");
                Ui.Pump(1000);
                Assert.Equal(ProtectedObject.SecurityStates.Alarm, onLo.SecurityState);
                Assert.Equal(ProtectedObject.SecurityStates.NoAlarm, onHi.SecurityState);
                Assert.Equal(ProtectedObject.SecurityStates.NoAlarm, disabled.SecurityState);
                Assert.Equal(ProtectedObject.SecurityStates.NoAlarm, delayed.SecurityState);
                // Once disabledInItsDelay's delay timer is running, disabling it must cancel the
                // pending alarm, while delayed, which has the same delay, still reaches Alarm.
                Assert.True(Ui.Pump(4000, () => Ui.Field<System.Windows.Forms.Timer>(disabledInItsDelay, "alarmDelayTimer").Enabled));
                Ui.MarkerMenu(disabledInItsDelay, "Disable").PerformClick();
                Assert.True(Ui.Pump(6000, () => delayed.SecurityState == ProtectedObject.SecurityStates.Alarm));
                Ui.Pump(300);
                Assert.Equal(ProtectedObject.SecurityStates.NoAlarm, disabledInItsDelay.SecurityState);

                // All bits set to 1 meet onHi's level, and disabled still never alarms.
                Ui.Inputs("888 255");
                Assert.True(Ui.Pump(1000, () => onHi.SecurityState == ProtectedObject.SecurityStates.Alarm));
                Assert.Equal(ProtectedObject.SecurityStates.NoAlarm, disabled.SecurityState);
                Ui.Menu(mainFrm, "Stop");
                // Stop returns every object to NoAlarm, including those still in alarm.
                Assert.All(plan.ProtectedObjectsList, o => Assert.Equal(ProtectedObject.SecurityStates.NoAlarm, o.SecurityState));
            }
            finally
            {
                Ui.CloseMainWindow(mainFrm);
            }
        }
    }
}
