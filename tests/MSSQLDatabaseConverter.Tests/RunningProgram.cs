/*
 * Drives the converter's Form1 from a test thread. The constructor runs the program's entry point
 * on an STA thread, waits until a visible Form1 exists, then starts a background poller that every
 * 100 ms closes each other visible form with Answer and records its msgbox_text or its type name
 * in Dialogs. Every UI touch goes through Do, which marshals onto the form's thread with Invoke,
 * so Form must be set before Do, Click, Type or the poller can work. Dispose stops the poller,
 * disposes the form on its own thread and waits up to ten seconds for the program to end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AdvancedWizardControl.Wizard;
using MSSQLDatabaseConverter;
using Xunit;

namespace MSSQLDatabaseConverter.Tests
{
    /// <summary>
    /// Starts the program through its entry point on a thread of its own, waits for
    /// the licence check's dialog, and answers every dialog the program opens, noting what it said.
    /// </summary>
    public sealed class RunningProgram : IDisposable
    {
        /// <summary>
        /// Tests build a wrong-password variant of this by text replacement, so the
        /// Password=converter fragment must keep exactly this spelling.
        /// </summary>
        public const string SourceConnection = "Data Source=127.0.0.1,14330;Initial Catalog=Sample;User ID=converter;Password=converter";
        private readonly Thread uiThread;
        private readonly Thread dialogCloser;
        /// <summary>
        /// Volatile so the poller thread sees the write made in Dispose without a lock.
        /// </summary>
        private volatile bool stopped;
        /// <summary>
        /// The poller appends under a lock on this list in the order it finds dialogs, so Last is
        /// the newest one.
        /// </summary>
        public readonly List<string> Dialogs = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        public Form1 Form;

        public RunningProgram()
        {
            // Invoke(null, null) only fits an entry point without parameters; the thread ends when
            // the program's Main returns.
            uiThread = new Thread(() => typeof(Form1).Assembly.EntryPoint.Invoke(null, null));
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
            // The assignment inside the condition is a side effect, so Form is set once this wait
            // returns.
            WaitFor(() => (Form = Application.OpenForms.OfType<Form1>().FirstOrDefault()) != null && Form.Visible);
            dialogCloser = new Thread(CloseDialogs) { IsBackground = true };
            dialogCloser.Start();
            // The poller must already be running, since it is what records and closes
            // EvaluationsDlg.
            WaitFor(() => Dialogs.Contains("EvaluationsDlg"));
        }

        public AdvancedWizard Wizard
        {
            get { return Get<AdvancedWizard>("MigrationWizard"); }
        }

        public string PageName
        {
            get { return Do(() => Wizard.CurrentPage.Name); }
        }

        public T Do<T>(Func<T> action)
        {
            // Invoke blocks until the UI thread has run the delegate and returns its result as
            // object, hence the cast.
            return (T)Form.Invoke(action);
        }

        public void Do(Action action)
        {
            Form.Invoke(action);
        }

        public T Get<T>(string member)
        {
            // A misspelt member name makes GetField return null, so the call throws at run time.
            return (T)typeof(Form1).GetField(member, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        public void Set(string member, object value)
        {
            typeof(Form1).GetField(member, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(Form, value);
        }

        public void Next()
        {
            Do(() => Wizard.ClickNext());
        }

        public void Click(string control)
        {
            // PerformClick is found by reflection because Control does not declare it, while
            // Button and RadioButton do.
            Do(() => { Control c = Get<Control>(control); c.GetType().GetMethod("PerformClick").Invoke(c, null); });
        }

        public void Type(string textBox, string text)
        {
            Do(() => Get<TextBox>(textBox).Text = text);
        }

        /// <summary>Clicks Next and returns what the message box it opened said.</summary>
        public string NextRefused()
        {
            // Next blocks until the modal box is closed, and the poller records a dialog before
            // closing it, so counting here lets Single pick out exactly this click's dialog.
            int before = Dialogs.Count;
            string page = PageName;
            Next();
            // A refusal must leave the wizard on the same page.
            Assert.Equal(page, PageName);
            lock (Dialogs) return Dialogs.Skip(before).Single();
        }

        public void WaitFor(Func<bool> condition, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                // Assert.True throws, so a condition that never holds ends the test after the
                // given seconds instead of hanging.
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(100);
            }
        }

        private void CloseDialogs()
        {
            while (!stopped)
            {
                Thread.Sleep(100);
                // Exceptions are swallowed so the poller survives while Form cannot yet, or can no
                // longer, take an Invoke.
                try
                {
                    // The UI thread keeps pumping messages while a modal dialog is open, so this
                    // reaches dialogs shown from inside the test's own Invoke calls.
                    Form.Invoke(new Action(() =>
                    {
                        // ToList snapshots the open forms, because closing a dialog changes
                        // Application.OpenForms during the loop.
                        foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != Form && f.Visible).ToList())
                        {
                            // Message boxes are recorded by this private field's text; any other
                            // form by its type name, which is how EvaluationsDlg appears.
                            FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                            lock (Dialogs) Dialogs.Add(text != null ? (string)text.GetValue(dialog) : dialog.GetType().Name);
                            dialog.DialogResult = Answer;
                        }
                    }));
                }
                catch (Exception)
                {
                }
            }
        }

        public void Dispose()
        {
            stopped = true;
            try
            {
                Form.Invoke(new Action(Form.Dispose));
            }
            catch (Exception)
            {
            }
            // At most ten seconds, so a program that will not exit cannot hang the test run.
            uiThread.Join(10000);
        }
    }
}
