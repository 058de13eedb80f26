/*
 * Loads the source database's tables into a checkable tree, copies the checked tables into a MySQL
 * database, runs the current wizard step on a worker, shows a table's rows in a list view, and
 * opens the SQL Server and MySQL connections. TableList is the shared hub: each loader rebuilds it
 * and adds one child node per entry under RootNode, and CopyTablesToMySql later walks the same
 * list and copies only tables whose node is still checked. Any method that may run off the UI
 * thread wraps its control updates in MethodInvoker delegates and passes them to TableTree.Invoke.
 * Failures are mostly appended to ImportErrors, which the completion delegates copy into
 * ErrorLabel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Management;
using System.Text;
using System.Windows.Forms;
using ADODB;
using AdvancedWizardControl.Wizard;
using MSSQLDatabaseConverter.Properties;
using MRG.Controls.UI;
using MySql.Data.MySqlClient;
using ADOX;
using System.Linq;
using NodeModels;
using StringLookup;
using TreeView = System.Windows.Forms.TreeView;
using ObjectListView = BrightIdeasSoftware.ObjectListView;

namespace MSSQLDatabaseConverter
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Rebuilds the tree from the source file: resets the list and tree, runs the import, adds
        /// a checked node per table, then expands the tree and hides the loading panel. Every
        /// failure is swallowed, either in the inner catches or the outer empty catch.
        /// </summary>
        private void LoadTableTree()
        {
            try
            {
                // Runs first so TableList and RootNode are fresh before the import and the node
                // loop use them.
                MethodInvoker beginLoad = delegate
                {
                    LoadingPanel.Visible = true;

                    TableList = new List<TreeDataHolder>();

                    TableTree.Nodes.Clear();

                    RootNode = TableTree.Nodes.Add(FileName, FileName, 0, 0);

                    LoadingLabel.Text = Strings.Berjalan;
                    LoadingLabel.Refresh();
                };

                // Control.Invoke blocks until the delegate has run on the UI thread, so the steps
                // after it see the reset state; when already on the UI thread the delegate is
                // called directly.
                if (TableTree.InvokeRequired)
                {
                    TableTree.Invoke(beginLoad);
                }
                else
                {
                    beginLoad();
                }


                try
                {
                    // Both branches make the same call, so the source type does not change what
                    // runs here.
                    if (SourceType == Strings.Microsoft_SQL_Server)
                    {
                        ImportDatabase(SourceFilePath);
                    }
                    else
                    {
                        ImportDatabase(SourceFilePath);
                    }
                }
                catch (Exception ie)
                {
                    // An import error is only shown; loading goes on and the tree gets whatever
                    // entries TableList holds.
                    MessageBox.Show(ie.Message);
                }

                if (TableList != null)
                {
                    try
                    {
                        foreach (TreeDataHolder tblre in TableList)
                        {
                            // A failure on one table is ignored and the loop moves to the next, so
                            // one bad entry does not stop the rest from appearing.
                            try
                            {
                                MethodInvoker addNode = delegate
                                {
                                    TreeNode atreenode;

                                    // The lookup key is both node key and text; image index 1
                                    // marks a table, while the root uses 0.
                                    atreenode = RootNode.Nodes.Add(tblre.GetLookupKey(), tblre.GetLookupKey(), 1, 1);
                                    // Every table starts checked, so by default all of them are
                                    // selected for copying.
                                    atreenode.Checked = true;

                                    // Links the holder to its node; CopyTablesToMySql reads
                                    // GetSelectedNode().Checked to decide whether to copy the
                                    // table.
                                    tblre.SetSelectedNode(atreenode);

                                    LoadingPanel.Refresh();
                                };

                                if (TableTree.InvokeRequired)
                                {
                                    TableTree.Invoke(addNode);
                                }
                                else
                                {
                                    addNode();
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                MethodInvoker finishLoad = delegate
                {
                    TableTree.ExpandAll();

                    LoadingPanel.Visible = false;

                    LoadingLabel.Text = Strings.Siap;
                };

                if (TableTree.InvokeRequired)
                {
                    TableTree.Invoke(finishLoad);
                }
                else
                {
                    finishLoad();
                }

                // Set only after the finishing delegate has run; if an exception escapes to the
                // outer catch first, the flag keeps its old value.
                IsExpandComplete = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Has the DoWorkEventHandler signature for a BackgroundWorker, and is also called directly
        /// with null arguments from OpenSqlConnection; neither argument is used.
        /// </summary>
        void LoadTablesInBackground(object sender, DoWorkEventArgs e)
        {
            MethodInvoker beginLoad = delegate
            {
                // The database name is read inside the UI delegate because the text box belongs to
                // the UI thread; it becomes the root node's key and text.
                FileName = DatabaseTextBox.Text;

                LoadingPanel.Visible = true;

                TableList = new List<TreeDataHolder>();

                TableTree.Nodes.Clear();

                RootNode = TableTree.Nodes.Add(FileName, FileName, 0, 0);

                LoadingLabel.Visible = true;
                LoadingLabel.Text = Strings.Importing;
                LoadingLabel.Refresh();
            };

            if (TableTree.InvokeRequired)
            {
                TableTree.Invoke(beginLoad);
            }
            else
            {
                beginLoad();
            }


            // Runs on the calling thread between the two UI delegates, after TableList has been
            // reset, and the loop below reads TableList once it returns.
            LoadSqlTables();

            if (TableList != null)
            {
                try
                {
                    foreach (TreeDataHolder tblre in TableList)
                    {
                        try
                        {
                            MethodInvoker addNode = delegate
                            {
                                TreeNode atreenode;

                                atreenode = RootNode.Nodes.Add(tblre.GetLookupKey(), tblre.GetLookupKey(), 1, 1);
                                atreenode.Checked = true;

                                tblre.SetSelectedNode(atreenode);

                                LoadingPanel.Refresh();
                            };

                            if (TableTree.InvokeRequired)
                            {
                                TableTree.Invoke(addNode);
                            }
                            else
                            {
                                addNode();
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }

            MethodInvoker completeLoad = delegate
            {
                // ImportErrors is only appended to in the code shown, so this reports every
                // message gathered so far, not only this load's.
                if (!string.IsNullOrEmpty(ImportErrors))
                {
                    ErrorLabel.Text = Strings.Erro_Importing + ImportErrors;
                }

                LoadingLabel.Text = Strings.Siap;

                // Set inside the UI delegate, after the nodes exist, so the flag is true only once
                // the tree is filled.
                IsTreeLoaded = true;

                RootNode.ExpandAll();
            };

            if (TableTree.InvokeRequired)
            {
                TableTree.Invoke(completeLoad);
            }
            else
            {
                completeLoad();
            }
        }

        /// <summary>
        /// Runs the same steps as LoadTablesInBackground, calling LoadSqlTables and adding the same
        /// checked table nodes under a root named after the database.
        /// </summary>
        void LoadViewsInBackground(object sender, DoWorkEventArgs e)
        {
            MethodInvoker beginLoad = delegate
            {
                FileName = DatabaseTextBox.Text;

                LoadingPanel.Visible = true;

                TableList = new List<TreeDataHolder>();

                TableTree.Nodes.Clear();

                RootNode = TableTree.Nodes.Add(FileName, FileName, 0, 0);

                LoadingLabel.Visible = true;
                LoadingLabel.Text = Strings.Importing;
                LoadingLabel.Refresh();
            };

            if (TableTree.InvokeRequired)
            {
                TableTree.Invoke(beginLoad);
            }
            else
            {
                beginLoad();
            }


            LoadSqlTables();

            if (TableList != null)
            {
                try
                {
                    foreach (TreeDataHolder tblre in TableList)
                    {
                        try
                        {
                            MethodInvoker addNode = delegate
                            {
                                TreeNode atreenode;

                                atreenode = RootNode.Nodes.Add(tblre.GetLookupKey(), tblre.GetLookupKey(), 1, 1);
                                atreenode.Checked = true;

                                tblre.SetSelectedNode(atreenode);

                                LoadingPanel.Refresh();
                            };

                            if (TableTree.InvokeRequired)
                            {
                                TableTree.Invoke(addNode);
                            }
                            else
                            {
                                addNode();
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }

            MethodInvoker completeLoad = delegate
            {
                if (!string.IsNullOrEmpty(ImportErrors))
                {
                    ErrorLabel.Text = Strings.Erro_Importing + ImportErrors;
                }

                LoadingLabel.Text = Strings.Siap;

                IsTreeLoaded = true;

                RootNode.ExpandAll();
            };

            if (TableTree.InvokeRequired)
            {
                TableTree.Invoke(completeLoad);
            }
            else
            {
                completeLoad();
            }
        }


        /// <summary>
        /// Check table at mysql database already exists or no
        /// </summary>
        /// <param name="tablename">Name of Table that want to check already exists at Mysql or not</param>
        /// <param name="conn">Connection Mysql Object that want to check</param>
        /// <returns></returns>
        private bool TableExists(String tablename, MySqlConnection conn)
        {
            // Lists the tables of the current database with "show tables" and compares each name
            // lowercased, stopping at the first match; for example "Orders" matches a MySQL table
            // "orders". The query runs on MySqlTarget.
            bool result = false;

            String query = "show tables";

            MySqlCommand cmd = new MySqlCommand(query, MySqlTarget);

            MySqlDataReader reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                if (reader.GetString(0).ToLower() == tablename.ToLower())
                {
                    result = true;
                    break;
                }
            }

            // The reader is closed before returning because a MySQL connection allows only one
            // open reader, and the caller runs further commands on the same connection.
            reader.Close();

            return result;
        }


        /// <summary>
        /// Read all colunms name at Mysql Table
        /// </summary>
        /// <param name="conn">Mysql Connection Object</param>
        /// <param name="table_name">Table name that want to read</param>
        /// <returns></returns>
        public string[] getMysqlColumnsName(MySqlConnection conn, string table_name)
        {
            // Returns COLUMN_NAME for each INFORMATION_SCHEMA.COLUMNS row whose table_name equals
            // the argument, bound as a parameter; an unknown table gives an empty array. The query
            // runs on MySqlTarget.
            List<String> all_listcolumns = new List<String>();

            String query = @"SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE table_name = @table_name";

            MySqlCommand cmd = new MySqlCommand(query, MySqlTarget);
            cmd.Parameters.AddWithValue("@table_name", table_name);

            MySqlDataReader reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                all_listcolumns.Add(reader.GetString(reader.GetOrdinal("COLUMN_NAME")));
            }

            reader.Close();

            return all_listcolumns.ToArray();
        }

        /// <summary>
        /// For each checked table: gets its DataTable, creates the MySQL table or adds the columns
        /// it lacks, then inserts row by row with parameters, updating the progress bar after each
        /// row. It runs only when IsMySqlConnected is true.
        /// </summary>
        private void CopyTablesToMySql()
        {
            try
            {
                if (IsMySqlConnected)
                {
                    DataTable dt;
                    MySqlCommand cmd;
                    String querystr, querystr_values, ValueStr;

                    String columnName;
                    String mysql_columntype;

                    String[] existing_columns;

                    foreach (TreeDataHolder table in TableList)
                    {
                        if (table.GetSelectedNode().Checked)
                        {
                            // Uses the holder's cached DataTable when present, otherwise fetches
                            // it by lookup key; a table that is still null is skipped.
                            dt = table.GetDataTable();

                            if (dt == null)
                            {
                                dt = FetchTable(table.GetLookupKey());
                            }

                            if (dt != null && MySqlTarget != null)
                            {
                                cmd = new MySqlCommand();
                                cmd.Connection = MySqlTarget;


                                cmd.CommandType = CommandType.Text;


                                querystr_values = "";
                                querystr = "";


                                // For columns Id and Name this builds "`Id` T NULL,`Name` T NULL,"
                                // and "`Id`,`Name`,", where T is the looked-up type string; every
                                // column gets the same type and allows NULL.
                                foreach (DataColumn col in dt.Columns)
                                {
                                    columnName = col.ColumnName;

                                    mysql_columntype = StringTable.JoM3MDTR3h(14776);

                                    querystr += "`" + EscapeMySqlIdentifier(columnName) + "` " + mysql_columntype + " NULL,";
                                    querystr_values += "`" + EscapeMySqlIdentifier(columnName) + "`,";
                                }

                                // Swaps each trailing comma for ")". With no columns, Remove(-1)
                                // throws ArgumentOutOfRangeException, which the outer catch
                                // records, and that ends the whole table loop.
                                querystr = querystr.Remove(querystr.Length - 1);
                                querystr += ")";
                                querystr_values = querystr_values.Remove(querystr_values.Length - 1);
                                querystr_values += ")";

                                cmd.CommandText = "CREATE TABLE `" + EscapeMySqlIdentifier(table.GetLookupKey()) + "` (" + querystr;


                                try
                                {
                                    // A new table is created from the full column list; an
                                    // existing one keeps its columns and only receives the ones it
                                    // lacks, so reruns add columns but never drop or retype them.
                                    if (!TableExists(table.GetLookupKey(), MySqlTarget))
                                    {
                                        cmd.ExecuteNonQuery();
                                    }
                                    else
                                    {
                                        existing_columns = getMysqlColumnsName(MySqlTarget, table.GetLookupKey());

                                        foreach (DataColumn col in dt.Columns)
                                        {
                                            try
                                            {
                                                if (!ContainsColumn(existing_columns, col.ColumnName))
                                                {
                                                    try
                                                    {
                                                        columnName = col.ColumnName;
                                                        mysql_columntype = StringTable.JoM3MDTR3h(14776);

                                                        // Reuses the same command object; its text is
                                                        // replaced again before each insert below.
                                                        cmd.CommandText = "ALTER TABLE `" + EscapeMySqlIdentifier(table.GetLookupKey()) + "` ADD COLUMN `" + EscapeMySqlIdentifier(columnName) + StringTable.JoM3MDTR3h(0) + mysql_columntype + " NULL" + ";";


                                                        cmd.ExecuteNonQuery();
                                                    }
                                                    catch (Exception eus)
                                                    {
                                                        // A failed ALTER is shown with its SQL text and the
                                                        // loop moves to the next column.
                                                        MessageBox.Show(eus.Message + @"
" + cmd.CommandText);
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Errors from the existence check or CREATE TABLE are
                                    // recorded, but the row copy below still runs.
                                    ImportErrors += ex.Message;
                                }


                                int current = 0;
                                int total = dt.Rows.Count;

                                // Sets the bar's Maximum to the row count before any progress
                                // value is assigned, so each later Value stays within range.
                                MethodInvoker showTable = delegate
                                {
                                    CopyProgress.Maximum = total;

                                    CurrentTableLabel.Text = table.GetLookupKey();
                                    ConnectionLabel.Text = SourceConnectionString;
                                    CurrentTargetLabel.Text = DatabaseTextBox.Text;
                                };

                                if (TableTree.InvokeRequired)
                                {
                                    TableTree.Invoke(showTable);
                                }
                                else
                                {
                                    showTable();
                                }

                                // The delegate reads current when it runs; because Invoke is
                                // synchronous, each call shows the row count just reached, for
                                // example "5" + Strings.From + "120".
                                MethodInvoker showProgress = delegate
                                {
                                    CopyProgress.Value = current;
                                    RowProgressLabel.Text = current.ToString() + Strings.From + total.ToString();
                                };

                                foreach (DataRow row1 in dt.Rows)
                                {
                                    current++;

                                    // current is increased before the check, so the 30th row
                                    // triggers the break and at most 29 rows are inserted in this
                                    // mode.
                                    if (ImportMode == Strings.Import_3_For_DEMO && current >= 30)
                                    {
                                        break;
                                    }

                                    ValueStr = "INSERT INTO `" + EscapeMySqlIdentifier(table.GetLookupKey()) + StringTable.JoM3MDTR3h(0) + querystr_values + " VALUES (";

                                    // Parameters are cleared for each row because the command
                                    // object is shared; otherwise names from the previous row
                                    // would still be bound.
                                    cmd.Parameters.Clear();

                                    int parameterIndex = 0;

                                    foreach (object obj in row1.ItemArray)
                                    {
                                        // A three-field row gives "@value0,@value1,@value2", each
                                        // bound to its field in ItemArray order, matching the
                                        // column order in querystr_values.
                                        String parameterName = "@value" + parameterIndex.ToString();

                                        ValueStr += parameterName + ",";

                                        cmd.Parameters.AddWithValue(parameterName, obj);

                                        parameterIndex++;
                                    }

                                    ValueStr = ValueStr.Remove(ValueStr.Length - 1);
                                    ValueStr += ")";

                                    cmd.CommandText = ValueStr;

                                    try
                                    {
                                        cmd.ExecuteNonQuery();
                                    }
                                    catch (Exception uex)
                                    {
                                        // The first failed insert ends this table's rows; the loop
                                        // then moves to the next checked table.
                                        ImportErrors += uex.Message;
                                        break;
                                    }


                                    if (TableTree.InvokeRequired)
                                    {
                                        TableTree.Invoke(showProgress);
                                    }
                                    else
                                    {
                                        showProgress();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ImportErrors += ex.Message;
            }
        }


        /// <summary>
        /// Doubles each backtick so the name stays inside a backtick-quoted identifier, for example
        /// a`b becomes a``b; null becomes an empty string.
        /// </summary>
        private static string EscapeMySqlIdentifier(string name)
        {
            return (name ?? String.Empty).Replace("`", "``");
        }

        /// <summary>
        /// Worker entry for one wizard step: disables all three buttons, runs the action chosen by
        /// CurrentStep, then re-enables Next and Finish and moves to the next page.
        /// </summary>
        private void RunWizardStep(object sender, DoWorkEventArgs e)
        {
            MethodInvoker disableButtons = delegate
            {
                MigrationWizard.BackButtonEnabled = false;
                MigrationWizard.NextButtonEnabled = false;
                MigrationWizard.FinishButtonEnabled = false;
            };

            if (TableTree.InvokeRequired)
            {
                TableTree.Invoke(disableButtons);
            }
            else
            {
                disableButtons();
            }


            // CurrentStep is compared with looked-up strings in turn; at most one action runs, and
            // when none matches the wizard still advances.
            if (CurrentStep == StringTable.JoM3MDTR3h(15678))
            {
                CreateAccessDatabaseWithTables();
            }
            else if (CurrentStep == StringTable.JoM3MDTR3h(15688))
            {
                ExportToAccess();
            }
            else if (CurrentStep == StringTable.JoM3MDTR3h(11164))
            {
                ImportTablesWithErrorLog();
            }
            else if (CurrentStep == StringTable.JoM3MDTR3h(15702))
            {
                ImportTablesToAccess();
            }
            else if (CurrentStep == StringTable.JoM3MDTR3h(15714))
            {
                ExportToXml();
            }
            else if (CurrentStep == StringTable.JoM3MDTR3h(15724))
            {
                ExportToSqlServer();
            }
            else if (CurrentStep == StringTable.JoM3MDTR3h(15738))
            {
                ExportTablesToTextFiles();
            }
            else if (CurrentStep == StringTable.JoM3MDTR3h(15760))
            {
                CopyTablesToMySql();
            }

            // Runs after the action returns, so the error label reflects the errors that action
            // appended.
            MethodInvoker advanceWizard = delegate
            {
                if (!string.IsNullOrEmpty(ImportErrors))
                {
                    ErrorLabel.Text = Strings.Erro_Importing + ImportErrors;
                }

                IsTreeLoaded = true;
                MigrationWizard.BackButtonEnabled = false;
                MigrationWizard.NextButtonEnabled = true;
                MigrationWizard.FinishButtonEnabled = true;


                // Back is set false both before and after ClickNext, so it is off once the next
                // page is shown.
                MigrationWizard.ClickNext();
                MigrationWizard.BackButtonEnabled = false;
            };

            if (TableTree.InvokeRequired)
            {
                TableTree.Invoke(advanceWizard);
            }
            else
            {
                advanceWizard();
            }
        }

        /// <summary>
        /// Copies the reported percentage into the bar; WinForms throws if the value lies outside
        /// Minimum..Maximum, and CopyTablesToMySql sets Maximum to a row count.
        /// </summary>
        private void OnCopyProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            CopyProgress.Value = e.ProgressPercentage;
        }


        /// <summary>
        /// Shows CurrentTable in ResultList: one column per DataTable column, then every row. It
        /// re-enters itself on the UI thread because it changes controls.
        /// </summary>
        void LoadColumnsView(object sender, DoWorkEventArgs e)
        {
            System.Data.DataTable dt;

            DataColumnCollection colls;

            int count, A;
            String tname;

            // When called from a worker it queues itself onto the UI thread with the same
            // arguments and returns, so the code below only ever runs on the UI thread.
            if (TableTree.InvokeRequired)
            {
                TableTree.Invoke(new MethodInvoker(delegate
                {
                    LoadColumnsView(sender, e);
                }));
                return;
            }

            ResultList.Columns.Clear();
            ResultList.ClearObjects();


            // Same cached-then-fetched lookup as the copy; when both give null the list stays
            // cleared and TableTree is not re-enabled.
            dt = CurrentTable.GetDataTable();

            if (dt == null)
            {
                dt = FetchTable(CurrentTable.GetLookupKey());
            }

            if (dt == null)
            {
                return;
            }

            colls = dt.Columns;

            // count holds the column count once, and A walks 0..count-1.
            for (count = colls.Count, A = 0; A < count; A++)
            {
                tname = colls[A].ToString();

                try
                {
                    var olvTable = new BrightIdeasSoftware.OLVColumn();
                    olvTable.Width = 100;
                    olvTable.Text = tname;
                    // AspectName is the DataTable column name, so each cell's value is looked up
                    // by that name on the row object.
                    olvTable.AspectName = tname;
                    olvTable.Groupable = true;
                    olvTable.HeaderForeColor = Color.FromArgb(100, 150, 75);
                    olvTable.Searchable = true;
                    olvTable.UseFiltering = true;

                    ResultList.Columns.Add(olvTable);
                }
                catch
                {
                }
            }

            // Adds the DataRow objects themselves rather than copies of their values.
            ResultList.AddObjects(dt.Rows);

            LoadingLabel.Text = Strings.Siap;

            TableTree.Enabled = true;
        }

        /// <summary>
        /// Opens the SQL Server source and, on success, loads the table list on the same thread
        /// before returning.
        /// </summary>
        private void OpenSqlConnection()
        {
            IsSqlConnected = false;

            SourceConnection = new SqlConnection(SourceConnectionString);

            try
            {
                SourceConnection.Open();

                IsSqlConnected = true;

                // Runs synchronously here with null sender and args.
                LoadTablesInBackground(null, null);

                IsConnectionChecked = true;
            }
            catch (Exception xe)
            {
                ConnectionError = xe.Message;

                IsSqlConnected = false;

                // IsConnectionChecked is set on both paths, so it means the attempt has finished,
                // whatever the result; ConnectionError holds the message on failure.
                IsConnectionChecked = true;
            }
        }

        /// <summary>
        /// Builds a MySQL connection string from the form's fields, opens MySqlTarget and returns
        /// whether that worked; any failure message goes to ConnectionError.
        /// </summary>
        private bool OpenMySqlConnection()
        {
            String constrmysql;

            String serverText, databaseText, portText, userText, passwordText;

            IsMySqlConnected = false;

            // Initialised so the lambda below can assign them; they keep these empty values only
            // if the delegate never runs.
            serverText = "";
            databaseText = "";
            portText = "";
            userText = "";
            passwordText = "";

            // The text boxes are read on the UI thread; Invoke returns after the values have been
            // copied into these locals.
            MethodInvoker readSettings = delegate
            {
                serverText = ServerTextBox.Text;
                databaseText = DatabaseTextBox.Text;
                portText = PortTextBox.Text;
                userText = UserTextBox.Text;
                passwordText = PasswordTextBox.Text;
            };

            if (TableTree.InvokeRequired)
            {
                TableTree.Invoke(readSettings);
            }
            else
            {
                readSettings();
            }

            // Fixed pieces from StringTable alternate with the five field values; the values are
            // inserted as typed.
            constrmysql = StringTable.JoM3MDTR3h(15774) + serverText + StringTable.JoM3MDTR3h(15792) + databaseText + StringTable.JoM3MDTR3h(15816) + portText + StringTable.JoM3MDTR3h(15830) + userText + StringTable.JoM3MDTR3h(15854) + passwordText + StringTable.JoM3MDTR3h(15870);

            // MySqlTarget is replaced on every call, and the copy, column lookup and existence
            // check all use this instance.
            MySqlTarget = new MySqlConnection(constrmysql);

            try
            {
                MySqlTarget.Open();

                IsMySqlConnected = true;
            }
            catch (Exception exe)
            {
                ConnectionError = exe.Message;
            }

            return IsMySqlConnected;
        }
    }
}
