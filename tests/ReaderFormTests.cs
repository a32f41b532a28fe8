/*
 * xUnit tests for ReaderForm. They open forms on one shared background STA thread and act on them
 * by setting control text, raising Enter in the card box and clicking buttons. They then poll the
 * status label until an expected text shows. Each touch of a control runs through OnUi, and
 * WaitFor repeats a check every 50 ms until a deadline. One server process is started lazily and
 * kept in a static field, so its records and cards carry over between tests. Records reach the
 * open forms as "<id> <name>" lines written to the server's standard input.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using App.Runtime;

using WebIDWriter.Properties;

using Xunit;

namespace WebIDWriter.Tests
{
    // Drives ReaderForm on one UI thread as a user does, against the hub stand-in of stubs/WebIDServer.
    public sealed class ReaderFormTests
    {
        /// <summary>
        /// Field initializers run before the static constructor body, so the UI thread exists
        /// before any test. It is a background thread, so it does not keep the process alive.
        /// </summary>
        private static readonly SynchronizationContext Ui = StartUiThread();
        private static Process _server;

        static ReaderFormTests()
        {
            // Mono's settings provider reads only the entry assembly's config, here the runner's: take the URL from ours.
            ClientSettingsSection section = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/WebIDWriter.Properties.Settings");
            // ConnectionManager reads Settings.Default.URL when it is created, and StartServer
            // passes the same value to --urls. This keeps the form and the server at one address.
            Settings.Default["URL"] = section.Settings.Get("URL").Value.ValueXml.InnerText;
        }

        [Fact]
        public void StartShowsTitleAndCardTypes()
        {
            ReaderForm form = OpenForm();
            Assert.Equal("WebIDWriter " + typeof(ReaderForm).Assembly.GetName().Version, OnUi(() => form.Text));
            // Index 0 is the empty type and index 6 is "Student". The lookups below pass these
            // indexes.
            Assert.Equal(new[] { "", "Admin", "Employee", "Manager", "Technician", "Security", "Student", "Trainee", "Intern", "Contractor", "Visitor" },
                OnUi(() => ((ComboBox)form.Controls["cardTypeBox"]).Items.Cast<string>().ToArray()));
        }

        [Fact]
        public void LookUpShowsTheCardAndEnablesSave()
        {
            ReaderForm form = ConnectedForm("7 Alice");
            LookUp(form, "C100", 6);
            // C100 is new to the server, so it has no holder. find then reports the name from the
            // latest record line, here Alice.
            WaitFor(() => form.Controls["cbName"].Text == "Alice");
            Assert.Equal("Student", OnUi(() => form.Controls["cardTypeBox"].Text));
            Assert.True(OnUi(() => form.Controls["submitButton"].Enabled && form.Controls["btnClose"].Enabled));
        }

        [Fact]
        public void SaveShowsTheHubStatusInBlue()
        {
            ReaderForm form = SavedCard("7 Alice", "C200");
            // The server sends "*Saved card C200 for Alice". The test expects it shown without the
            // leading mark.
            Assert.Equal("Saved card C200 for Alice", Status(form));
            Assert.Equal(Color.Blue, OnUi(() => form.Controls["label5"].ForeColor));
        }

        [Fact]
        public void CloseCardAsksThenClosesIt()
        {
            ReaderForm form = SavedCard("9 Carol", "C300");
            // Post is used rather than Send because the click opens a modal question box. Send
            // would not return until the box closed, so the test could never click Yes. The box's
            // own message loop still runs the later OnUi calls.
            Ui.Post(state => ((Button)form.Controls["btnClose"]).PerformClick(), null);
            Form confirm = null;
            // The question box is titled with the bare product name. The main form's title has the
            // version appended, so it does not match.
            WaitFor(() => (confirm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "WebIDWriter")) != null);
            Click(confirm, "Yes");
            WaitFor(() => Status(form).StartsWith("Closed card C300 of Carol"));
        }

        [Fact]
        public void WriterStartedBeforeTheHubConnectsWhenItComes()
        {
            if (_server != null)
            {
                // Closing stdin ends the server's reading loop, and the server exits. Clearing the
                // field lets StartServer launch a fresh server with no records or cards.
                _server.StandardInput.Close();
                _server.WaitForExit();
                _server = null;
            }
            ReaderForm form = OpenForm();
            WaitFor(() => Status(form).StartsWith("Not connected"));
            Assert.Equal(Color.Red, OnUi(() => form.Controls["label5"].ForeColor));
            StartServer();
            // The longer wait allows for the new server's start-up and the form's connection to
            // it.
            WaitFor(() => Status(form).StartsWith("Connected"), 8000);
        }

        [Fact]
        public void SpecialCodesEnableSaveAtOnceAndMissingCodeOrTypeClearsTheCard()
        {
            ReaderForm form = OpenForm();
            // The padded lower-case " lost " here and "LOST" in a later test are both taken as the
            // special code, with type index 0.
            LookUp(form, " lost ", 0);
            Assert.True(OnUi(() => form.Controls["submitButton"].Enabled && !form.Controls["btnClose"].Enabled));
            // An ordinary code with the empty type disables Save.
            LookUp(form, "C400", 0);
            Assert.False(OnUi(() => form.Controls["submitButton"].Enabled));
        }

        [Fact]
        public void SaveChecksRecordThenItsNameThenTheFieldsAndHidesTheError()
        {
            // No record line is written, so this form has received no record, even if the shared
            // server holds records from earlier tests.
            ReaderForm form = ConnectedForm(null);
            // Waits until the earlier status is hidden, so that the next read of Status does not
            // return it.
            WaitFor(() => !form.Controls["label5"].Visible);
            LookUp(form, "LOST", 0);
            Click(form, "submitButton");
            WaitFor(() => Status(form) == "No record has come from the web page yet");
            Assert.Equal(Color.Red, OnUi(() => form.Controls["label5"].ForeColor));
            WaitFor(() => !form.Controls["label5"].Visible, 4000);
            // A bare "8" stores record 8 with an empty name, so the status reads "Record: " with
            // nothing after it.
            _server.StandardInput.WriteLine("8");
            WaitFor(() => Status(form) == "Record: ");
            Click(form, "submitButton");
            WaitFor(() => Status(form) == "Record 8 has no name");
            // The same id again overwrites the stored name.
            _server.StandardInput.WriteLine("8 Dave");
            WaitFor(() => Status(form) == "Record: Dave");
            OnUi(() => form.Controls["cardId"].Text = "C500");
            Click(form, "submitButton");
            // The type is still index 0 from the "LOST" lookup, so the field check fails even
            // though a code and a name are present.
            WaitFor(() => Status(form) == "Enter the card code, type and name");
        }

        private static ReaderForm SavedCard(string record, string code)
        {
            ReaderForm form = ConnectedForm(record);
            LookUp(form, code, 6);
            WaitFor(() => form.Controls["submitButton"].Enabled);
            Click(form, "submitButton");
            WaitFor(() => Status(form).StartsWith("Saved"));
            return form;
        }

        private static ReaderForm ConnectedForm(string record)
        {
            StartServer();
            ReaderForm form = OpenForm();
            WaitFor(() => Status(form).StartsWith("Connected"));
            if (record != null)
            {
                _server.StandardInput.WriteLine(record);
                WaitFor(() => Status(form).StartsWith("Record: "));
            }
            return form;
        }

        private static void StartServer()
        {
            if (_server == null)
            {
                // The path is relative to the test output folder. It expects the stub server
                // already built in Debug.
                string server = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/WebIDServer/bin/Debug/net10.0/WebIDServer.dll");
                // Standard input is redirected so the tests can send record lines and stop the
                // server by closing it.
                _server = Process.Start(new ProcessStartInfo("dotnet", "\"" + server + "\" --Logging:LogLevel:Default=Warning --urls " + Settings.Default.URL) { UseShellExecute = false, RedirectStandardInput = true });
            }
        }

        private static ReaderForm OpenForm() => OnUi(() =>
        {
            ReaderForm form = new ReaderForm();
            form.Show();
            return form;
        });

        private static void LookUp(ReaderForm form, string code, int type) => OnUi(() =>
        {
            form.Controls["cardId"].Text = code;
            ((ComboBox)form.Controls["cardTypeBox"]).SelectedIndex = type;
            // OnKeyDown is protected, so it is invoked through reflection. This raises the same
            // KeyDown the form gets from a real Enter press, without keyboard focus.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form.Controls["cardId"], new object[] { new KeyEventArgs(Keys.Enter) });
            return true;
        });

        private static void Click(Form form, string button) => OnUi(() =>
        {
            form.Controls.OfType<Button>().First(b => b.Name == button || b.Text == button).PerformClick();
            return true;
        });

        /// <summary>
        /// A hidden label reads as empty, so a StartsWith wait fails until a new status appears.
        /// </summary>
        private static string Status(ReaderForm form) => OnUi(() => form.Controls["label5"].Visible ? form.Controls["label5"].Text : string.Empty);

        private static void WaitFor(Func<bool> condition, int timeoutMs = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The condition runs on the UI thread. Between checks the test thread sleeps, and the
            // UI thread goes on handling messages and hub callbacks. With the default 5000 ms
            // there are about 100 checks before the assert fails.
            while (!OnUi(condition))
            {
                Assert.True(watch.ElapsedMilliseconds < timeoutMs, "timed out");
                Thread.Sleep(50);
            }
        }

        private static T OnUi<T>(Func<T> action)
        {
            T result = default;
            // Send blocks until the lambda has run on the UI thread, so result is set before it is
            // returned.
            Ui.Send(state => result = action(), null);
            return result;
        }

        private static SynchronizationContext StartUiThread()
        {
            SynchronizationContext context = null;
            ManualResetEventSlim ready = new ManualResetEventSlim();
            Thread thread = new Thread(() =>
            {
                context = new WindowsFormsSynchronizationContext();
                SynchronizationContext.SetSynchronizationContext(context);
                // The test thread waits on this event, so the context variable is assigned before
                // StartUiThread returns it.
                ready.Set();
                // Run with no form keeps the message loop going until the process ends. Every form
                // and posted callback runs here.
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            return context;
        }
    }
}
