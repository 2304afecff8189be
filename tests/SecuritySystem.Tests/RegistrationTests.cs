/*
 * Tests the trial and registration dialogs of RegistrationCore under a registry name of their own,
 * which Dispose removes after each test. A trial's start date is kept in a registry value encoded
 * as a GUID string; SetStartDate writes that value to make a trial look started on a chosen day.
 * The tests answer the Try/Buy form and its child dialogs through Ui.Answer, then check the chosen
 * state, the days shown and the captions of the dialogs met.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Registration;
using Xunit;

namespace SecuritySystem.Tests
{
    public class RegistrationTests : IDisposable
    {
        /// <summary>
        /// Differs from Ui.TrialName so that these keys never mix with the main window's trial.
        /// </summary>
        const string Name = "SecuritySystem.Tests registration";
        const string TryBuyFormText = "Unregistered Version";

        /// <summary>
        /// xUnit creates a new instance for each test and disposes it afterwards, so each test
        /// starts with no trial keys.
        /// </summary>
        public void Dispose()
        {
            Ui.RemoveTrial(Name);
        }

        static string Days(Form tryBuyForm)
        {
            return Ui.Find<GroupBox>(tryBuyForm, "daysGroupBox").Text;
        }

        /// <summary>
        /// Writes the date, as a GUID string, into the ClassID value that RegistrationCore reads as
        /// the trial start, creating the keys as needed.
        /// </summary>
        static void SetStartDate(DateTime date)
        {
            Registry.ClassesRoot.CreateSubKey(@"Interface\" + RegistrationCore.StringToGuidString(Name) + @"\ProxyStubClsid")
                .SetValue("ClassID", RegistrationCore.DateToGuidString(date));
        }

        [Fact]
        public void FreshTrialShowsFourteenDaysAndTryPassesWhileExitEnds()
        {
            RegistrationCore core = new RegistrationCore(Name, 14, "");
            RegistrationCore.SelectorStates state = RegistrationCore.SelectorStates.Exit;
            string days = null;
            Ui.Answer(() => state = core.PassOrExit(), f => { days = Days(f); Ui.Click(f, "Try"); });
            Assert.Equal("14 Days Left", days);
            Assert.Equal(RegistrationCore.SelectorStates.Pass, state);

            Ui.Answer(() => state = core.PassOrExit(), f => Ui.Click(f, "Exit"));
            Assert.Equal(RegistrationCore.SelectorStates.Exit, state);
            // State is set to Pass first, so the assertion shows that closing the form, not the
            // earlier value, gave Exit.
            state = RegistrationCore.SelectorStates.Pass;
            Ui.Answer(() => state = core.PassOrExit(), f => f.Close());
            Assert.Equal(RegistrationCore.SelectorStates.Exit, state);
        }

        [Fact]
        public void ExpiredTrialDisablesTryAndStaysExpired()
        {
            // The trial started 15 days ago and lasts 14 days, so Try is disabled, the bar is full
            // at 14 and 0 days remain.
            SetStartDate(DateTime.Today.AddDays(-15));
            RegistrationCore.SelectorStates state = RegistrationCore.SelectorStates.Pass;
            bool tryEnabled = true;
            int bar = 0;
            string days = null;
            Ui.Answer(() => state = new RegistrationCore(Name, 14, "").PassOrExit(), f =>
            {
                tryEnabled = Ui.ButtonOf(f, "Try").Enabled;
                bar = Ui.Find<ProgressBar>(f, "daysProgressBar").Value;
                days = Days(f);
                Ui.Click(f, "Exit");
            });
            Assert.False(tryEnabled);
            Assert.Equal(14, bar);
            Assert.Equal("0 Days Left", days);
            Assert.Equal(RegistrationCore.SelectorStates.Exit, state);

            // Moving the start date back to today still shows 0 days, so an expired trial does not
            // come back.
            SetStartDate(DateTime.Today);
            Ui.Answer(() => new RegistrationCore(Name, 14, "").PassOrExit(), f => { days = Days(f); Ui.Click(f, "Exit"); });
            Assert.Equal("0 Days Left", days);
        }

        [Fact]
        public void BuyReadsTheOrderAddressAndWarnsWithoutOne()
        {
            string pad = Path.Combine(Path.GetTempPath(), "pad.xml");
            string padWithoutOrder = Path.Combine(Path.GetTempPath(), "pad-without-order.xml");
            File.WriteAllText(pad, "<XML_DIZ_INFO><Web_Info><Application_URLs><Application_Order_URL>http://127.0.0.1/order</Application_Order_URL></Application_URLs></Web_Info></XML_DIZ_INFO>");
            File.WriteAllText(padWithoutOrder, "<XML_DIZ_INFO><Web_Info /></XML_DIZ_INFO>");
            // The core's own pad file has no order address, so Buy warns about the Internet
            // connection.
            RegistrationCore core = new RegistrationCore(Name, 14, padWithoutOrder);
            Assert.Equal("http://127.0.0.1/order", core.GetOrderInfo(pad));
            Assert.Equal("", core.GetOrderInfo(padWithoutOrder));
            Assert.Equal("", core.GetOrderInfo(Path.Combine(Path.GetTempPath(), "no-such-pad.xml")));

            RegistrationCore.SelectorStates state = RegistrationCore.SelectorStates.Pass;
            // After the warning closes, the Try/Buy form is again the top modal dialog and takes
            // the next step, Exit.
            var seen = Ui.Answer(() => state = core.PassOrExit(), f => Ui.Click(f, "Buy"), f => f.Close(), f => Ui.Click(f, "Exit"));
            Assert.Equal(new[] { TryBuyFormText, "Warning: Please check the Internet connection!", TryBuyFormText }, seen);
            Assert.Equal(RegistrationCore.SelectorStates.Exit, state);
        }

        [Fact]
        public void RegisterRefusesAnEmptyAndAWrongKeyAndWritesNothing()
        {
            // The steps in order open Register, submit an empty key, close the warning, submit a
            // wrong key, close the error, cancel and exit; the Register dialog is listed again
            // each time a message box over it closes.
            var seen = Ui.Answer(() => new RegistrationCore(Name, 14, "").PassOrExit(),
                f => Ui.Click(f, "Register"),
                f => Ui.Click(f, "Register"),
                f => f.Close(),
                f => { Ui.Find<TextBox>(f, "keyTextBox").Text = "not the key"; Ui.Click(f, "Register"); },
                f => f.Close(),
                f => Ui.Click(f, "Cancel"),
                f => Ui.Click(f, "Exit"));
            Assert.Equal(new[] { TryBuyFormText, "Register", "Warning: Please enter the registration key.", "Register",
                                 "Error: The registration key is wrong.", "Register", TryBuyFormText }, seen);
            // Neither refused key may leave a TypeLib key under the program's GUID.
            Assert.Null(Registry.ClassesRoot.OpenSubKey(@"Interface\" + RegistrationCore.StringToGuidString(Name) + @"\TypeLib"));
        }

        [Fact]
        public void GuidStringsCarryDatesAndTellNamesApart()
        {
            DateTime date = new DateTime(2026, 12, 31);
            // A date survives the trip to a GUID string and back; a name's GUID string is the same
            // each time, differs for another name, and parses as a Guid.
            Assert.Equal(date, RegistrationCore.GuidStringToDate(RegistrationCore.DateToGuidString(date)));
            Assert.Equal(RegistrationCore.StringToGuidString(Name), RegistrationCore.StringToGuidString(Name));
            Assert.NotEqual(RegistrationCore.StringToGuidString(Name), RegistrationCore.StringToGuidString(Name + "2"));
            Guid guid;
            Assert.True(Guid.TryParse(RegistrationCore.StringToGuidString(Name), out guid));
        }
    }
}
