using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SecuritySystem.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void FirstStartAsksForPortsAndOpensTheTickedOne()
        {
            bool unused = Settings.LPTOneIsInUse;
            Settings.LPTOneIsInUse = false;
            Settings.LPTTwoIsInUse = false;
            MainFrm mainFrm = Ui.OpenMainWindow(f => { Ui.Find<CheckBox>(f, "lptOneCheckBox").Checked = true; Ui.Click(f, "OK"); });
            try
            {
                Assert.True(Settings.LPTOneIsInUse);
                Assert.False(Settings.LPTTwoIsInUse);
                ParallelPort lptPortOne = Ui.Field<ParallelPort>(mainFrm, "lptPortOne");
                Assert.True(lptPortOne.IsOpened);
                Assert.Equal(ParallelPort.Modes.Read, lptPortOne.Mode);
                Assert.Null(Ui.Field<ParallelPort>(mainFrm, "lptPortTwo"));
                Assert.Equal("Plan is not loaded", Ui.Field<ToolStripStatusLabel>(mainFrm, "statusTextToolStripStatusLabel").Text);
            }
            finally
            {
                Ui.CloseMainWindow(mainFrm);
            }
        }
    }
}
