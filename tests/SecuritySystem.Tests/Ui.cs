using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Registration;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SecuritySystem.Tests
{
    /// <summary>
    /// Drives the program's forms as a user does: answers the dialogs as they open, clicks menus
    /// and buttons, and lets the forms' timers run.
    /// </summary>
    static class Ui
    {
        public const string TrialName = "SecuritySystem.Tests trial";

        /// <summary>
        /// Runs action while each modal dialog that opens gets the next step; a dialog past the
        /// last step is closed. Returns the caption (and a message box's text) of each dialog.
        /// </summary>
        public static List<string> Answer(Action action, params Action<Form>[] steps)
        {
            var seen = new List<string>();
            var queue = new Queue<Action<Form>>(steps);
            Form handled = null;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (form == null || form == handled)
                    return;
                handled = form;
                EventHandler hidden = null;
                hidden = (o, a) => { if (!form.Visible) { handled = null; form.VisibleChanged -= hidden; } };
                form.VisibleChanged += hidden;
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                seen.Add(form.Text + (text != null ? ": " + text.GetValue(form) : ""));
                // Posted, not run in the tick: a timer does not tick again while its handler runs,
                // and a step may open the next dialog.
                Action<Form> step = queue.Count > 0 ? queue.Dequeue() : f => f.Close();
                form.BeginInvoke(step, form);
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return seen;
        }

        /// <summary>
        /// A step that types a path into a file dialog and presses Open or Save.
        /// </summary>
        public static Action<Form> ChooseFile(string path)
        {
            return f =>
            {
                All(f).OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Click(f, All(f).Any(b => b.Text == "Save") ? "Save" : "Open");
            };
        }

        /// <summary>
        /// Sets the levels that the scio stand-in reads, as lines "ADDRESS VALUE".
        /// </summary>
        public static void Inputs(string lines)
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "scio-inputs-tests");
            Environment.SetEnvironmentVariable("SCIO_INPUTS", path);
            // Written beside and renamed over, so the stand-in never reads half a file.
            System.IO.File.WriteAllText(path + ".new", lines);
            if (System.IO.File.Exists(path))
                System.IO.File.Replace(path + ".new", path, null);
            else
                System.IO.File.Move(path + ".new", path);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static Button ButtonOf(Form form, string buttonText)
        {
            return All(form).OfType<Button>().Single(b => b.Text == buttonText);
        }

        public static void Click(Form form, string buttonText)
        {
            ButtonOf(form, buttonText).PerformClick();
        }

        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        /// <summary>
        /// Clicks a menu item of the form's menu bar by its path of texts.
        /// </summary>
        public static ToolStripMenuItem Menu(Form form, params string[] path)
        {
            ToolStripItemCollection items = form.Controls.OfType<MenuStrip>().Single().Items;
            ToolStripMenuItem item = null;
            foreach (string text in path)
            {
                item = items.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
                items = item.DropDownItems;
            }
            item.PerformClick();
            return item;
        }

        /// <summary>
        /// File -> New Plan; returns the plan the window now shows.
        /// </summary>
        public static Plan NewPlan(MainFrm mainFrm)
        {
            Menu(mainFrm, "File", "New Plan");
            return Field<Plan>(mainFrm, "plan");
        }

        /// <summary>
        /// An item of a protected object's (marker's) context menu by its text.
        /// </summary>
        public static ToolStripMenuItem MarkerMenu(ProtectedObject protectedObject, string text)
        {
            return protectedObject.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Lets the message loop run until the condition holds or the time is up.
        /// </summary>
        public static bool Pump(int milliseconds, Func<bool> until = null)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (until != null && until())
                    return true;
                Thread.Sleep(10);
            }
            return until == null;
        }

        /// <summary>
        /// Opens the main window as Program does: through the trial's Try. LPT1 is in use unless
        /// the test has chosen otherwise; steps answer the dialogs the window opens.
        /// </summary>
        public static MainFrm OpenMainWindow(params Action<Form>[] steps)
        {
            if (steps.Length == 0 && !Settings.LPTOneIsInUse)
                Settings.LPTOneIsInUse = true;
            Inputs("");
            RegistrationCore.SelectorStates state = RegistrationCore.SelectorStates.Exit;
            Answer(() => state = new RegistrationCore(TrialName, 14, "").PassOrExit(), f => Click(f, "Try"));
            Assert.Equal(RegistrationCore.SelectorStates.Pass, state);
            MainFrm mainFrm = null;
            Answer(() => mainFrm = new MainFrm(), steps);
            mainFrm.Show();
            Pump(300);
            return mainFrm;
        }

        /// <summary>
        /// Closes the window and its ports, and removes the trial's keys.
        /// </summary>
        public static void CloseMainWindow(MainFrm mainFrm)
        {
            foreach (string port in new[] { "lptPortOne", "lptPortTwo" })
                if (Field<ParallelPort>(mainFrm, port) != null)
                    Field<ParallelPort>(mainFrm, port).Close();
            mainFrm.Dispose();
            RemoveTrial(TrialName);
        }

        public static void RemoveTrial(string programName)
        {
            Registry.ClassesRoot.DeleteSubKeyTree(@"Interface\" + RegistrationCore.StringToGuidString(programName), false);
        }
    }
}
