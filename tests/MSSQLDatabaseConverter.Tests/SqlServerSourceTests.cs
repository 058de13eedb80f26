/*
 * Walks the wizard end to end against a SQL Server sample database with three tables. Each test
 * starts a fresh RunningProgram, passes the first pages through Connect with a remote connection
 * string, then checks page names, recorded dialogs, control contents and written files. Expected
 * page names and messages are taken from StringTable.JoM3MDTR3h by id. Form1 fields are reached by
 * name through Get and Set, so renaming one breaks these tests at run time, not at compile time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using NodeModels;
using StringLookup;
using Xunit;

namespace MSSQLDatabaseConverter.Tests
{
    /// <summary>Runs against the SQL Server stand-in and its sample database, which tests/run.sh starts.</summary>
    public class SqlServerSourceTests
    {
        private static void Connect(RunningProgram program, string connection)
        {
            // The first Next leaves the opening page; the second submits the connection string.
            program.Next();
            // Set inside Do because the radio button belongs to the UI thread.
            program.Do(() => program.Get<RadioButton>("chkRemoteServer").Checked = true);
            program.Type("txtRemoteServer", connection);
            program.Next();
        }

        [Fact]
        public void RemoteConnectionListsTheTablesIntoTheTreeAndPreviewsARow()
        {
            using (var program = new RunningProgram())
            {
                Connect(program, RunningProgram.SourceConnection);
                Assert.Equal(StringTable.JoM3MDTR3h(7982), program.PageName);
                // Sorted, because the order in which the program lists tables is not part of the
                // check.
                Assert.Equal(new[] { "Customers", "Orders", "Products" }, program.Get<List<TreeDataHolder>>("TableList").Select(t => t.GetLookupKey()).OrderBy(n => n));
                var tree = program.Get<TreeView>("TableTree");
                // Re-reads the checked state of the root's children, the table nodes, on every
                // call.
                Func<bool[]> tablesChecked = () => program.Do(() => tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Checked).ToArray());
                Assert.Equal(new[] { true, true, true }, tablesChecked());
                // Checking then unchecking the root must clear all three tables, and checking it
                // again must set them all.
                program.Do(() => { tree.Nodes[0].Checked = true; tree.Nodes[0].Checked = false; });
                Assert.Equal(new[] { false, false, false }, tablesChecked());
                program.Do(() => tree.Nodes[0].Checked = true);
                Assert.Equal(new[] { true, true, true }, tablesChecked());

                var preview = program.Get<ListView>("ResultList");
                program.Do(() => tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Customers"));
                // Polled rather than read once, since the forty rows need not be there when the
                // selection returns.
                program.WaitFor(() => program.Do(() => preview.Items.Count) == 40);
                // Looks for the known value among the first row's cells without fixing its column.
                Assert.Contains("Alfreds Customer01", program.Do(() => preview.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()));
            }
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheServersMessage()
        {
            using (var program = new RunningProgram())
            {
                // Only the password differs, so the refusal comes from the server's login check.
                Connect(program, RunningProgram.SourceConnection.Replace("Password=converter", "Password=wrong"));
                // The wizard stays on this page, and the last dialog holds the program's own
                // prefix followed by the server's text.
                Assert.Equal(StringTable.JoM3MDTR3h(3968), program.PageName);
                string refusal = program.Dialogs.Last();
                Assert.StartsWith(StringTable.JoM3MDTR3h(17358), refusal);
                Assert.Contains("Access denied", refusal);
            }
        }

        [Fact]
        public void SqlScriptFilesRunThroughTheProgressPageToTheFinishPageWithTheTrialsThirtyRows()
        {
            string folder = Path.Combine(Path.GetTempPath(), "scripts" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            using (var program = new RunningProgram())
            {
                Connect(program, RunningProgram.SourceConnection);
                // One Invoke covers the whole block, so the emptied table list is in place during
                // Next and restored before anything else reads it; the nested Do calls run
                // directly on the UI thread.
                Assert.Equal(StringTable.JoM3MDTR3h(16060), program.Do(() =>
                {
                    var tables = program.Get<List<TreeDataHolder>>("TableList");
                    program.Set("TableList", new List<TreeDataHolder>());
                    program.Next();
                    program.Set("TableList", tables);
                    return program.Dialogs.Last();
                }));
                // With the tables restored, two further clicks reach the page holding the format
                // radios.
                program.Next();
                program.Next();
                Assert.Equal(StringTable.JoM3MDTR3h(6804), program.PageName);
                program.Click("xmlRadio");
                Assert.Equal(StringTable.JoM3MDTR3h(16174), program.NextRefused());
                program.Click("sqlScriptRadio");
                program.Next();
                Assert.Equal(StringTable.JoM3MDTR3h(6212), program.PageName);
                // Next is refused here until OutputFolder has a value.
                Assert.Equal(StringTable.JoM3MDTR3h(17434), program.NextRefused());
                program.Set("OutputFolder", folder + "/");
                program.Next();
                // The conversion goes on after Next returns, so the test polls for the finish page
                // by its name.
                program.WaitFor(() => program.PageName == "wizardPageFinish");
                Assert.Equal(StringTable.JoM3MDTR3h(16642), program.Dialogs.Last());
            }
            // Single fails unless exactly one output file names the Customers table.
            string customers = File.ReadAllText(Directory.GetFiles(folder).Single(f => f.Contains("Customers")));
            // Customer30 present and Customer31 absent shows the written rows stop at thirty,
            // while the preview showed forty.
            Assert.Contains(" Customer30", customers);
            Assert.DoesNotContain("Customer31", customers);
            // Three files, matching the three tables.
            Assert.Equal(3, Directory.GetFiles(folder).Length);
        }

        [Fact]
        public void MySqlModeLeadsToTheMySqlPageWhichRefusesAnEmptyServerAndReadsATablesColumnNames()
        {
            using (var program = new RunningProgram())
            {
                Connect(program, RunningProgram.SourceConnection);
                program.Next();
                program.Click("mySqlRadio");
                program.Next();
                Assert.Equal(StringTable.JoM3MDTR3h(8394), program.PageName);
                // With nothing entered, Next is refused with a message.
                Assert.Equal(StringTable.JoM3MDTR3h(16270), program.NextRefused());
                // The test opens its own MySQL connection to a local server and hands it to the
                // form through Set.
                using (var target = new MySqlConnection("Server=localhost;Database=Sample;Uid=converter;Pwd=converter"))
                {
                    target.Open();
                    program.Set("MySqlTarget", target);
                    // Calls the form's public method on the UI thread; names are sorted because
                    // their order is not checked.
                    Assert.Equal(new[] { "city", "id", "name" }, program.Do(() => program.Form.getMysqlColumnsName(target, "Customers")).OrderBy(n => n));
                }
            }
        }
    }
}
