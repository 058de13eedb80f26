/*
 * Drives the converter's main window through a RunningProgram wrapper, creating one per test
 * inside a using block, and checks the wizard's pages, menus, dialogs and closing. Tests read
 * control state through Do, which returns the delegate's result, and find controls by name with
 * Get. Dialogs holds the names of the dialogs opened so far, in order. Expected texts come from
 * StringTable lookups by number rather than literals, and Answer sets the reply to a confirmation
 * before the action that asks for it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using StringLookup;
using Xunit;

namespace MSSQLDatabaseConverter.Tests
{
    public class WizardTests
    {
        [Fact]
        public void StartsOnTheFirstPageWithItsMenus()
        {
            using (var program = new RunningProgram())
            {
                Assert.Equal("wizardPageStart", program.PageName);
                Assert.Equal(4, program.Do(() => program.Wizard.WizardPages.Count));
                var menu = program.Get<MenuStrip>("mainMenu");
                Assert.Equal(new[] { "&File", "&Tools", "&Help" }, program.Do(() => menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray()));
            }
        }

        [Fact]
        public void LicenceCheckWithoutLicenceEndsInTheTrialAndShowsTheEvaluationDialog()
        {
            using (var program = new RunningProgram())
            {
                // The evaluation dialog is already first in Dialogs before any user action, so
                // later checks of Dialogs in this class expect it at the head.
                Assert.Equal("EvaluationsDlg", program.Dialogs.First());
                Assert.Equal(StringTable.JoM3MDTR3h(11174), program.Get<string>("ImportMode"));
                Assert.Equal(StringTable.JoM3MDTR3h(17764), program.Do(() => program.Form.Text));
                Assert.False(program.Form.software_activation());
            }
        }

        [Fact]
        public void MenusShowAboutAndActivation()
        {
            using (var program = new RunningProgram())
            {
                var menu = program.Get<MenuStrip>("mainMenu");
                // Finds the top menu, then its item, by exact text with the ampersand included;
                // First throws if either text is absent, which fails the test.
                Action<string, string> click = (top, item) => program.Do(() =>
                    ((ToolStripMenuItem)menu.Items.Cast<ToolStripItem>().First(i => i.Text == top)).DropDownItems.Cast<ToolStripItem>().First(i => i.Text == item).PerformClick());
                click("&Help", "&About");
                click("&Tools", "&Activation...");
                Assert.Equal(new[] { "EvaluationsDlg", "AboutBox", "ActivationForm" }, program.Dialogs);
            }
        }

        [Fact]
        public void ExitAndTheWizardsConfirmedCancelCloseTheWindow()
        {
            using (var program = new RunningProgram())
            {
                // Takes the first drop-down item of the first top-level menu; the Cast to
                // ToolStripMenuItem throws if that top-level item is some other ToolStripItem
                // kind.
                program.Do(() => program.Get<MenuStrip>("mainMenu").Items.Cast<ToolStripMenuItem>().First().DropDownItems[0].PerformClick());
                Assert.True(program.Form.IsDisposed);
            }
            using (var program = new RunningProgram())
            {
                // Single throws unless the wizard holds exactly one FlowLayoutPanel and it holds
                // exactly one Button with this text.
                Action cancel = () => program.Do(() => program.Wizard.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "Cancel").PerformClick());
                // With Cancel as the reply the confirmation is declined, so the window must
                // survive; OK afterwards lets the same click close it.
                program.Answer = DialogResult.Cancel;
                cancel();
                Assert.False(program.Form.IsDisposed);
                program.Answer = DialogResult.OK;
                cancel();
                Assert.True(program.Form.IsDisposed);
                Assert.Equal(StringTable.JoM3MDTR3h(17582), program.Dialogs.Last());
            }
        }

        [Fact]
        public void SqlServerPageRefusesEachEmptyField()
        {
            using (var program = new RunningProgram())
            {
                program.Next();
                Assert.Equal(StringTable.JoM3MDTR3h(3968), program.PageName);
                Assert.Equal(StringTable.JoM3MDTR3h(16928), program.NextRefused());
                program.Type("txtLocalServerHost", "localhost");
                // The port is cleared explicitly so the next refusal is about the port, not about
                // whatever value the field started with.
                program.Type("txtLocalServerPort", "");
                Assert.Equal(StringTable.JoM3MDTR3h(17002), program.NextRefused());
                program.Type("txtLocalServerPort", "1433");
                Assert.Equal(StringTable.JoM3MDTR3h(16522), program.NextRefused());
                program.Type("txtLocalServerLogin", "sa");
                Assert.Equal(StringTable.JoM3MDTR3h(17050), program.NextRefused());
                // After choosing the remote option the local panel is disabled, and Next is
                // refused again with a different message.
                program.Do(() => program.Get<RadioButton>("chkRemoteServer").Checked = true);
                Assert.False(program.Do(() => program.Get<Panel>("grpLocalServerInfo").Enabled));
                Assert.Equal(StringTable.JoM3MDTR3h(17218), program.NextRefused());
            }
        }
    }
}
