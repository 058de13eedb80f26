/*
 * Copies the tables checked in the tree out of the source into Access files over OLE DB, or into
 * per-table text files. Two of the four export methods then open the output folder in the shell.
 * Each export walks TableList and uses the holder's cached DataTable, falling back to FetchTable.
 * It then writes row by row and updates the progress controls, going through TableTree.Invoke when
 * it runs off the UI thread. Failures are mostly appended to the shared ImportErrors string rather
 * than thrown, so a run continues past bad rows. Small helpers read MySQL and SQL Server results
 * into lists or a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.CodeDom;
using ADODB;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using System.Data;
using System.Xml.Linq;
using MSSQLDatabaseConverter;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Management;
using System.Drawing.Drawing2D;

namespace MSSQLDatabaseConverter
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Writes every checked table into one file over a connection string built from a looked-up
        /// prefix and suffix around the path. For each table, ExecuteCreateTable is called first
        /// with batch 0, and its returned string becomes the target of every row's command. No step
        /// in this method creates the file at that path before cn.Open().
        /// </summary>
        private void ImportTablesToAccess()
        {
            try
            {
                // DatabaseName feeds the file name. When it is empty, it falls back to the source
                // connection's database. Any exception there is swallowed, leaving the name empty
                // so the file is named by the looked-up pieces alone.
                if (string.IsNullOrEmpty(DatabaseName))
                {
                    try
                    {
                        DatabaseName = SourceConnection.Database;
                    }
                    catch (Exception ex) { }
                }

                // The file path is OutputFolder joined to DatabaseName by looked-up pieces before
                // and after it.
                string strDestinationFilePath = OutputFolder + 
                    StringLookup.StringTable.JoM3MDTR3h(14434) + 
                    DatabaseName + 
                    StringLookup.StringTable.JoM3MDTR3h(14440);
                // Exceptions from opening the connection, from ExecuteCreateTable or from a UI
                // update end the whole export here, with only the message kept in ImportErrors.
                try
                {
                    using (OleDbConnection cn = new OleDbConnection(StringLookup.StringTable.JoM3MDTR3h(14136) + strDestinationFilePath + StringLookup.StringTable.JoM3MDTR3h(14454)))
                    {
                        cn.Open();
                        // Every holder in TableList is visited, but only those whose tree node is
                        // checked are exported.
                        foreach (NodeModels.TreeDataHolder table in TableList)
                        {

                            string sql = StringLookup.StringTable.JoM3MDTR3h(14130);

                            if (table.GetSelectedNode().Checked)
                            {
                                // The holder's cached DataTable is preferred, and FetchTable by
                                // lookup key is the fallback. A null from both skips the table
                                // with no error recorded.
                                DataTable tbl = table.GetDataTable();
                                if (tbl == null)
                                {
                                    tbl = FetchTable(table.GetLookupKey());
                                }

                                if (tbl != null && cn != null)
                                {
                                    // Both delegates are created lazily, at most once per table,
                                    // and reused. They capture the variables index and recordCount
                                    // rather than their values. Invoke blocks until the UI thread
                                    // has run the delegate, so the single action2 reports the row
                                    // just processed.
                                    MethodInvoker action = null;
                                    MethodInvoker action2 = null;

                                    OleDbCommand cmd = new OleDbCommand();
                                    cmd.Connection = cn;
                                    cmd.CommandType = CommandType.Text;

                                    // Batch 0 is the first target for this table. The returned
                                    // string is what each row's command text is built around.
                                    sql = ExecuteCreateTable(cmd, tbl.Columns, table.GetLookupKey(), 0);

                                    int index = 0;
                                    // recordCount is the full row count even when the row limit
                                    // stops the loop early. In that case the progress bar ends
                                    // short of its maximum.
                                    int recordCount = tbl.Rows.Count;

                                    // InvokeRequired is true when this runs on a worker thread;
                                    // the labels are then set on the UI thread through TableTree,
                                    // otherwise directly. Both branches must set the same
                                    // controls.
                                    if (TableTree.InvokeRequired)
                                    {
                                        if (action == null)
                                        {
                                            action = () =>
                                            {
                                                CopyProgress.Maximum = recordCount;
                                                CurrentTableLabel.Text = table.GetLookupKey();
                                                ConnectionLabel.Text = SourceConnectionString;
                                                CurrentTargetLabel.Text = strDestinationFilePath;
                                            };
                                        }
                                        TableTree.Invoke(action);
                                    }
                                    else
                                    {
                                        CopyProgress.Maximum = recordCount;
                                        CurrentTableLabel.Text = table.GetLookupKey();
                                        ConnectionLabel.Text = SourceConnectionString;
                                        CurrentTargetLabel.Text = strDestinationFilePath;
                                    }

                                    // batch numbers the targets for this table, and index2 counts
                                    // rows in the current target. index keeps counting across
                                    // batches for progress and the row limit.
                                    int batch = 0;
                                    int index2 = 0;

                                    foreach (DataRow row in tbl.Rows)
                                    {
                                        index++;
                                        index2++;

                                        // When ImportMode equals one looked-up value, the check
                                        // runs after index is incremented, so the 30th row breaks
                                        // before it is sent. Rows 1 to 29 are written.
                                        if (ImportMode == StringLookup.StringTable.JoM3MDTR3h(11174) && index >= 30) { break; }

                                        // Once 100000 rows have gone to the current target, the
                                        // next row switches targets. Row 100001 makes batch 1,
                                        // calls ExecuteCreateTable again and resets index2 to 0,
                                        // and that row is then sent to the new target.
                                        if (index2 > 100000)
                                        {
                                            batch++;
                                            sql = ExecuteCreateTable(cmd, tbl.Columns, table.GetLookupKey(), batch);
                                            index2 = 0;
                                        }

                                        // The text is a looked-up prefix, the target, another
                                        // looked-up piece, then one "?," per column.
                                        string s = StringLookup.StringTable.JoM3MDTR3h(14548) + sql + StringLookup.StringTable.JoM3MDTR3h(14576);
                                        // Parameters are cleared for each row because the same
                                        // command object is reused across every row of the table.
                                        cmd.Parameters.Clear();

                                            foreach (var item in row.ItemArray)
                                            {
                                                // Every value is sent as text, so DBNull becomes an
                                                // empty string. Each occurrence of one looked-up
                                                // substring is replaced by another before binding.
                                                string ss = item.ToString();
                                                ss = ss.Replace(StringLookup.StringTable.JoM3MDTR3h(14598), StringLookup.StringTable.JoM3MDTR3h(0));

                                                s += "?,";
                                                // OLE DB parameters are positional, so the order of
                                                // these calls must match the placeholder order,
                                                // which follows ItemArray's column order. The "?"
                                                // name plays no part in binding.
                                                cmd.Parameters.AddWithValue("?", ss);
                                            }

                                        // Drops the comma after the last placeholder: three
                                        // columns give "?,?,?," and then "?,?,?", before the
                                        // looked-up closing text is appended.
                                        s = s.Remove(s.Length - 1);
                                        s += StringLookup.StringTable.JoM3MDTR3h(14398);
                                        cmd.CommandText = s;

                                        // A failed row only appends its message to ImportErrors,
                                        // with no separator added, and the loop moves on to the
                                        // next row.
                                        try
                                        {
                                            cmd.ExecuteNonQuery();
                                        }
                                        catch (Exception ex) {  ImportErrors += ex.Message; }

                                        // This runs once per row, so a large table makes one
                                        // synchronous UI-thread call per row.
                                        if (TableTree.InvokeRequired)
                                        {
                                            if (action2 == null)
                                            {
                                                action2 = () =>
                                                {
                                                    CopyProgress.Value = index;
                                                    RowProgressLabel.Text = index.ToString() + StringLookup.StringTable.JoM3MDTR3h(14612) + recordCount.ToString();
                                                };
                                            }
                                            TableTree.Invoke(action2);
                                        }
                                        else
                                        {
                                            CopyProgress.Value = index;
                                            RowProgressLabel.Text = index.ToString() + StringLookup.StringTable.JoM3MDTR3h(14612) + recordCount.ToString();
                                        }
                                    }
                                }
                            }
                        }
                        cn.Close();
                        cn.Dispose();
                    }
                }
                catch (Exception ex) {  ImportErrors += ex.Message; }
            }
            catch (Exception ex) {  ImportErrors += ex.Message; }
        }

        /// <summary>
        /// Follows the same flow as ImportTablesToAccess, with three differences. The file name and
        /// connection string use other looked-up pieces. A new target starts after 65000 rows
        /// instead of 100000. A failed row records its message, the table key and the full command
        /// text, joined by one looked-up separator.
        /// </summary>
        private void ImportTablesWithErrorLog()
        {
            try
            {
                if (string.IsNullOrEmpty(DatabaseName))
                {
                    try
                    {
                        DatabaseName = SourceConnection.Database;
                    }
                    catch (Exception ex) { }
                }

                string strDestinationFilePath = OutputFolder + 
                    StringLookup.StringTable.JoM3MDTR3h(14434) + 
                    DatabaseName + 
                    StringLookup.StringTable.JoM3MDTR3h(14620);
                try
                {
                    using (OleDbConnection cn = new OleDbConnection(StringLookup.StringTable.JoM3MDTR3h(13988) + strDestinationFilePath + StringLookup.StringTable.JoM3MDTR3h(14632)))
                    {
                        cn.Open();

                        foreach (NodeModels.TreeDataHolder table in TableList)
                        {
                            if (table.GetSelectedNode().Checked)
                            {
                                // This initial value is replaced by ExecuteCreateTable's result
                                // below before it is used.
                                string sql = table.GetLookupKey();

                                DataTable dt = table.GetDataTable();
                                if (dt == null)
                                {
                                    dt = FetchTable(table.GetLookupKey());
                                }

                                if (dt != null && cn != null)
                                {
                                    MethodInvoker action = null;
                                    MethodInvoker action2 = null;

                                    OleDbCommand cmd = new OleDbCommand();
                                    cmd.Connection = cn;
                                    cmd.CommandType = CommandType.Text;

                                    sql = ExecuteCreateTable(cmd, dt.Columns, table.GetLookupKey(), 0);

                                    int index = 0;
                                    int recordCount = dt.Rows.Count;

                                    if (TableTree.InvokeRequired)
                                    {
                                        if (action == null)
                                        {
                                            action = () =>
                                            {
                                                CopyProgress.Maximum = recordCount;
                                                CurrentTableLabel.Text = table.GetLookupKey();
                                                ConnectionLabel.Text = SourceConnectionString;
                                                CurrentTargetLabel.Text = strDestinationFilePath;
                                            };
                                        }
                                        TableTree.Invoke(action);
                                    }
                                    else
                                    {
                                        CopyProgress.Maximum = recordCount;
                                        CurrentTableLabel.Text = table.GetLookupKey();
                                        ConnectionLabel.Text = SourceConnectionString;
                                        CurrentTargetLabel.Text = strDestinationFilePath;
                                    }

                                    int batch = 0;
                                    int index2 = 0;

                                    foreach (DataRow row in dt.Rows)
                                    {
                                        index++;
                                        index2++;

                                        if (ImportMode == StringLookup.StringTable.JoM3MDTR3h(11174) && index >= 30) { break; }

                                        // Row 65001 of a target makes batch 1, and index2 is reset
                                        // so the count restarts from that row.
                                        if (index2 > 65000)
                                        {
                                            batch++;
                                            sql = ExecuteCreateTable(cmd, dt.Columns, table.GetLookupKey(), batch);
                                            index2 = 0;
                                        }

                                        string s = StringLookup.StringTable.JoM3MDTR3h(14548) + sql + StringLookup.StringTable.JoM3MDTR3h(14576);
                                        cmd.Parameters.Clear();

                                            foreach (var item in row.ItemArray)
                                            {
                                                string ss = item.ToString();
                                                ss = ss.Replace(StringLookup.StringTable.JoM3MDTR3h(14598), StringLookup.StringTable.JoM3MDTR3h(0));

                                                s += "?,";
                                                cmd.Parameters.AddWithValue("?", ss);
                                            }

                                        s = s.Remove(s.Length - 1);
                                        s += StringLookup.StringTable.JoM3MDTR3h(14398);
                                        cmd.CommandText = s;

                                        // Recording s with the error keeps the exact command text
                                        // that failed. It holds only the "?" placeholders, not the
                                        // bound values.
                                        try
                                        {
                                            cmd.ExecuteNonQuery();
                                        }
                                        catch (Exception ex) {  ImportErrors += ex.Message + StringLookup.StringTable.JoM3MDTR3h(14716) + table.GetLookupKey() + StringLookup.StringTable.JoM3MDTR3h(14716) + s; }

                                        if (TableTree.InvokeRequired)
                                        {
                                            if (action2 == null)
                                            {
                                                action2 = () =>
                                                {
                                                    CopyProgress.Value = index;
                                                    RowProgressLabel.Text = index.ToString() + StringLookup.StringTable.JoM3MDTR3h(14612) + recordCount.ToString();
                                                };
                                            }
                                            TableTree.Invoke(action2);
                                        }
                                        else
                                        {
                                            CopyProgress.Value = index;
                                            RowProgressLabel.Text = index.ToString() + StringLookup.StringTable.JoM3MDTR3h(14612) + recordCount.ToString();
                                        }
                                    }
                                }
                            }
                        }
                        cn.Close();
                        cn.Dispose();
                    }
                }
                catch (Exception ex) {  ImportErrors += ex.Message; }

            }
            catch (Exception ex) {  ImportErrors += ex.Message; }
        }

        /// <summary>
        /// Creates a new file with CreateNewMDBAccessDatabase. Only if that returns true does it
        /// open AccessConnectionString; the path built here goes only to that call and to the
        /// progress label. For each checked table it runs one table-definition command, then
        /// per-row commands targeting dt.TableName rather than the lookup key. There is no
        /// batching, so each table's rows go into one target.
        /// </summary>
        private void CreateAccessDatabaseWithTables()
        {
            try
            {
                // The empty-name fallback matches the other exports; a failure reading
                // SourceConnection.Database leaves DatabaseName empty.
                if (string.IsNullOrEmpty(DatabaseName))
                {
                    try
                    {
                        DatabaseName = SourceConnection.Database;
                    }
                    catch (Exception ex) { }
                }

                string strDestinationFilePath = OutputFolder + 
                    StringLookup.StringTable.JoM3MDTR3h(14434) + 
                    DatabaseName + 
                    StringLookup.StringTable.JoM3MDTR3h(14732);
                bool isCreated = CreateNewMDBAccessDatabase(strDestinationFilePath);
                if (isCreated)
                {
                    OleDbConnection cn = null;
                    try
                    {
                        cn = new OleDbConnection(AccessConnectionString);
                        cn.Open();

                        foreach (NodeModels.TreeDataHolder table in TableList)
                        {
                            if (table.GetSelectedNode().Checked)
                            {
                                // The cached table is preferred, with FetchTable as the fallback;
                                // dt.TableName, not the lookup key, names the target.
                                DataTable dt = table.GetDataTable();
                                if (dt == null)
                                {
                                    dt = FetchTable(table.GetLookupKey());
                                }

                                if (dt != null && cn != null)
                                {
                                    MethodInvoker action = null;
                                    MethodInvoker action2 = null;

                                    OleDbCommand cmd = new OleDbCommand();
                                    cmd.Connection = cn;
                                    cmd.CommandType = CommandType.Text;

                                    // Every column gets the same looked-up type text, whatever its
                                    // DataColumn type. Remove then drops the final character of
                                    // the last appended piece before the looked-up closing text.
                                    string tbl = StringLookup.StringTable.JoM3MDTR3h(14360);

                                    foreach (DataColumn column in dt.Columns)
                                    {
                                        string strColumnName = column.ColumnName;
                                        string strColumn = StringLookup.StringTable.JoM3MDTR3h(14744);

                                        tbl += StringLookup.StringTable.JoM3MDTR3h(14378) + strColumnName + StringLookup.StringTable.JoM3MDTR3h(14384) + strColumn + StringLookup.StringTable.JoM3MDTR3h(14392);
                                    }

                                    tbl = tbl.Remove(tbl.Length - 1);
                                    tbl += StringLookup.StringTable.JoM3MDTR3h(14398);

                                    // The definition runs once per table. If it fails, the message
                                    // is recorded and the row commands still run against
                                    // dt.TableName.
                                    cmd.CommandText = StringLookup.StringTable.JoM3MDTR3h(14404) + dt.TableName + tbl;
                                    try
                                    {
                                        cmd.ExecuteNonQuery();
                                    }
                                    catch (Exception ex) {  ImportErrors += ex.Message; }

                                    int index = 0;
                                    int recordCount = dt.Rows.Count;

                                    if (TableTree.InvokeRequired)
                                    {
                                        if (action == null)
                                        {
                                            action = () =>
                                            {
                                                CopyProgress.Maximum = recordCount;
                                                CurrentTableLabel.Text = table.GetLookupKey();
                                                ConnectionLabel.Text = SourceConnectionString;
                                                CurrentTargetLabel.Text = strDestinationFilePath;
                                            };
                                        }
                                        TableTree.Invoke(action);
                                    }
                                    else
                                    {
                                        CopyProgress.Maximum = recordCount;
                                        CurrentTableLabel.Text = table.GetLookupKey();
                                        ConnectionLabel.Text = SourceConnectionString;
                                        CurrentTargetLabel.Text = strDestinationFilePath;
                                    }

                                    foreach (DataRow row in dt.Rows)
                                    {
                                        index++;

                                        // The same check after the increment applies here: in the
                                        // looked-up mode, rows 1 to 29 are sent.
                                        if (ImportMode == StringLookup.StringTable.JoM3MDTR3h(11174) && index >= 30) { break; }

                                        string s = StringLookup.StringTable.JoM3MDTR3h(14548) + dt.TableName + StringLookup.StringTable.JoM3MDTR3h(14576);
                                        cmd.Parameters.Clear();

                                        // Values are bound positionally as text, in ItemArray
                                        // order, after the same looked-up substring replacement.
                                        foreach (var item in row.ItemArray)
                                        {
                                            string ss = item.ToString();
                                            ss = ss.Replace(StringLookup.StringTable.JoM3MDTR3h(14598), StringLookup.StringTable.JoM3MDTR3h(0));

                                            s += "?,";
                                            cmd.Parameters.AddWithValue("?", ss);
                                        }

                                        s = s.Remove(s.Length - 1);
                                        s += StringLookup.StringTable.JoM3MDTR3h(14398);
                                        cmd.CommandText = s;
                                        try
                                        {
                                            cmd.ExecuteNonQuery();
                                        }
                                        catch (Exception ex) {  ImportErrors += ex.Message; }

                                        if (TableTree.InvokeRequired)
                                        {
                                            if (action2 == null)
                                            {
                                                action2 = () =>
                                                {
                                                    CopyProgress.Value = index;
                                                    RowProgressLabel.Text = index.ToString() + StringLookup.StringTable.JoM3MDTR3h(14612) + recordCount.ToString();
                                                };
                                            }
                                            TableTree.Invoke(action2);
                                        }
                                        else
                                        {
                                            CopyProgress.Value = index;
                                            RowProgressLabel.Text = index.ToString() + StringLookup.StringTable.JoM3MDTR3h(14612) + recordCount.ToString();
                                        }
                                    }
                                }
                            }
                        }
                        cn.Close();
                        cn.Dispose();
                    }
                    catch (Exception ex) {  ImportErrors += ex.Message; }
                    finally { if (cn != null) { cn.Dispose(); } }
                }
                // Opens OutputFolder through the shell, even when isCreated is false. Any
                // exception outside the inner block is discarded here with no record.
                Process.Start(OutputFolder);
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Writes one text file per checked table, with a heading built from s1 first. s1 lists
        /// each column name with the same looked-up type text. Then a header s, built from tName's
        /// bare column names, precedes the rows, and s is repeated at regular row intervals. Text
        /// reaches the file through the shared outputBuffer field, so the UI-thread delegates can
        /// write it.
        /// </summary>
        private void ExportTablesToTextFiles()
        {
            try
            {
                try
                {
                    foreach (NodeModels.TreeDataHolder table in TableList)
                    {
                        if (table.GetSelectedNode().Checked)
                        {
                            DataTable tbl = table.GetDataTable();
                            if (tbl == null)
                            {
                                tbl = FetchTable(table.GetLookupKey());
                            }

                            if (tbl != null)
                            {
                                // The file is named after the table's lookup key. Two checked
                                // tables with the same key therefore write to the same path, and
                                // the later one overwrites the earlier.
                                string strDestinationFilePath = OutputFolder + 
                                    StringLookup.StringTable.JoM3MDTR3h(14434) + 
                                    table.GetLookupKey() + 
                                    StringLookup.StringTable.JoM3MDTR3h(14764);

                                // The writer is used from the UI thread when the delegates are
                                // invoked and from this thread otherwise. The using block disposes
                                // it after the last row.
                                using (StreamWriter sw = new StreamWriter(strDestinationFilePath))
                                {
                                    MethodInvoker action = null;
                                    MethodInvoker action2 = null;

                                    // s1 and tName start from the same looked-up text and collect
                                    // each column name wrapped in looked-up pieces. Only s1 also
                                    // carries the fixed looked-up type text.
                                    string s1 = StringLookup.StringTable.JoM3MDTR3h(14360);

                                    string tName = StringLookup.StringTable.JoM3MDTR3h(14360);

                                    foreach (DataColumn column in tbl.Columns)
                                    {
                                        string strColumnName = column.ColumnName;
                                        string strColumn = StringLookup.StringTable.JoM3MDTR3h(14776);

                                        s1 += StringLookup.StringTable.JoM3MDTR3h(14788) + strColumnName + StringLookup.StringTable.JoM3MDTR3h(14794) + strColumn + StringLookup.StringTable.JoM3MDTR3h(14392);
                                        tName += StringLookup.StringTable.JoM3MDTR3h(14788) + strColumnName + StringLookup.StringTable.JoM3MDTR3h(14802);
                                    }
                                    s1 = s1.Remove(s1.Length - 1);
                                    s1 += StringLookup.StringTable.JoM3MDTR3h(14398);
                                    tName = tName.Remove(tName.Length - 1);
                                    tName += StringLookup.StringTable.JoM3MDTR3h(14398);

                                    // outputBuffer is set just before the write so the action
                                    // reads this table's heading. Invoke returns only after the
                                    // write, so the next assignment cannot overtake it.
                                    outputBuffer = StringLookup.StringTable.JoM3MDTR3h(14810) + table.GetLookupKey() + s1 + StringLookup.StringTable.JoM3MDTR3h(14232);

                                    int index = 0;
                                    int maximumCSVLine = 0;

                                    maximumCSVLine = tbl.Rows.Count;

                                    // This cap agrees with the index > 30 break below. In the
                                    // looked-up mode, a 50-row table gets maximumCSVLine 30, rows
                                    // 1 to 30 are written, and row 30 takes the last-row branch.
                                    if (ImportMode == StringLookup.StringTable.JoM3MDTR3h(11174) && maximumCSVLine > 30) { maximumCSVLine = 30; }

                                    if (TableTree.InvokeRequired)
                                    {
                                        if (action == null)
                                        {
                                            action = () =>
                                            {
                                                sw.Write(outputBuffer);
                                                CopyProgress.Maximum = maximumCSVLine;
                                                CurrentTableLabel.Text = table.GetLookupKey();
                                                ConnectionLabel.Text = SourceConnectionString;
                                                CurrentTargetLabel.Text = strDestinationFilePath;
                                                wizardPageProgress.Refresh();
                                            };
                                        }
                                        TableTree.Invoke(action);
                                    }
                                    else
                                    {
                                        sw.Write(outputBuffer);
                                        CopyProgress.Maximum = maximumCSVLine;
                                        CurrentTableLabel.Text = table.GetLookupKey();
                                        ConnectionLabel.Text = SourceConnectionString;
                                        CurrentTargetLabel.Text = strDestinationFilePath;
                                        wizardPageProgress.Refresh();
                                    }

                                    // s is the group header written before the first row and again
                                    // at each group boundary. It is skipped for an empty table,
                                    // which then gets only the heading.
                                    string s = StringLookup.StringTable.JoM3MDTR3h(14548) + table.GetLookupKey() + StringLookup.StringTable.JoM3MDTR3h(0) + tName + StringLookup.StringTable.JoM3MDTR3h(14868);

                                    if (maximumCSVLine > 0) { sw.Write(s); }

                                    int index2 = 0;

                                    foreach (DataRow row in tbl.Rows)
                                    {
                                        index++;
                                        index2++;

                                        if (ImportMode == StringLookup.StringTable.JoM3MDTR3h(11174) && index > 30) { break; }

                                        // Each value is wrapped in looked-up text on both sides
                                        // after one looked-up substring is replaced. Remove drops
                                        // the last character of the final wrap, and a looked-up
                                        // closing piece follows.
                                        string ss = StringLookup.StringTable.JoM3MDTR3h(14360);

                                        foreach (var item in row.ItemArray)
                                        {
                                            string sss = item.ToString();
                                            sss = sss.Replace(StringLookup.StringTable.JoM3MDTR3h(14598), StringLookup.StringTable.JoM3MDTR3h(0));

                                            ss += StringLookup.StringTable.JoM3MDTR3h(14598) + sss + StringLookup.StringTable.JoM3MDTR3h(14604);
                                        }

                                        ss = ss.Remove(ss.Length - 1);
                                        ss += StringLookup.StringTable.JoM3MDTR3h(14398);

                                        // Row endings decide the group boundaries. The last row,
                                        // where index equals maximumCSVLine, gets the closing
                                        // text. Otherwise the 99th row of a group gets the closing
                                        // text plus a newline, and at the 100th row s is written
                                        // before that row and index2 restarts. Traced, rows 1 to
                                        // 99 form the first group, then s, rows 100 to 199, then
                                        // s, rows 200 to 299, and so on.
                                        if (maximumCSVLine == index)
                                        {
                                            if (index2 == 100) { sw.Write(s); }
                                            ss += StringLookup.StringTable.JoM3MDTR3h(14232);
                                        }
                                        else
                                        {
                                            if (index2 == 100)
                                            {
                                                ss += StringLookup.StringTable.JoM3MDTR3h(14392);
                                                sw.Write(s);

                                                index2 = 0;
                                            }
                                            else if (index2 == 99)
                                            {
                                                ss += StringLookup.StringTable.JoM3MDTR3h(14232) + Environment.NewLine;
                                            }
                                            else
                                            {
                                                ss += StringLookup.StringTable.JoM3MDTR3h(14392);
                                            }
                                        }

                                        // The row text passes through the shared field so that
                                        // action2, created once, writes the current row on each
                                        // invoke.
                                        outputBuffer = ss;

                                        if (TableTree.InvokeRequired)
                                        {
                                            if (action2 == null)
                                            {
                                                action2 = () =>
                                                {
                                                    sw.Write(outputBuffer);
                                                    CopyProgress.Value = index;
                                                    RowProgressLabel.Text = index.ToString() + StringLookup.StringTable.JoM3MDTR3h(14612) + maximumCSVLine.ToString();
                                                };
                                            }
                                            TableTree.Invoke(action2);
                                        }
                                        else
                                        {
                                            sw.Write(outputBuffer);
                                            CopyProgress.Value = index;
                                            RowProgressLabel.Text = index.ToString() + StringLookup.StringTable.JoM3MDTR3h(14612) + maximumCSVLine.ToString();
                                        }
                                    }

                                    sw.Close();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex) {  ImportErrors += ex.Message; }

                // Runs even after an export error, since that error was caught above. An exception
                // from Process.Start itself is discarded by the empty catch.
                Process.Start(OutputFolder);
            }
            catch { }
        }

        /// <summary>
        /// Runs cmd on an already open connection and returns the first column of each result row
        /// as a string, in reader order. An empty result gives an empty list.
        /// </summary>
        public List<string> MySqlCollectionQuery(MySqlConnection connection, string cmd)
        {
            List<string> strs = new List<string>();

            var com = new MySqlCommand(cmd, connection);

            MySqlDataReader Rd = com.ExecuteReader();

            while (Rd.Read())
            {
                strs.Add(Rd.GetString(0));
            }
            // The reader is closed before returning because a MySQL connection allows only one
            // open reader at a time, and the connection may be reused.
            Rd.Close();

            return strs;
        }

        /// <summary>
        /// Fills table from reader. With createColumns true, the existing columns are cleared and
        /// rebuilt from the reader's schema table, one column per schema row, named and typed from
        /// two looked-up schema fields. With false, rows load into the existing columns. Any
        /// exception is swallowed, so a failure leaves the table as far as it got, with no signal
        /// to the caller.
        /// </summary>
        public void LoadDataTable(DataTable table, MySqlDataReader reader, bool createColumns)
        {
            try
            {
                if (createColumns)
                {
                    //We must create a schema for this datatable before we read the data
                    table.Columns.Clear();

                    DataTable schema = reader.GetSchemaTable ();

                    string s;
                    Type t;
                    foreach (DataRowView col in schema.DefaultView)
                    {
                        s = (string)col[StringLookup.StringTable.JoM3MDTR3h(14888)];
                        t = (Type)col[StringLookup.StringTable.JoM3MDTR3h(14912)];
                        
                        // Columns.Add throws on a duplicate name. The catch swallows that, leaving
                        // later columns out and no rows loaded.
                        table.Columns.Add(s,t);
                    }
                }

                //Read data in table
                table.Load(reader);
            }
            catch { }
        }

        #region ==== extra methods ====

        /// <summary>
        /// Runs one fixed looked-up query on con, which must already be open, and returns the first
        /// column of each row as a string, in reader order.
        /// </summary>
        private List<string> GetSqlTableNames(SqlConnection con)
        {
            List<string> tableList = new List<string>();

            // The variable holds the whole query text, not a column name.
            string columnName = StringLookup.StringTable.JoM3MDTR3h(14932);
            
            using (SqlCommand com = new SqlCommand(columnName, con))
            {
                SqlDataReader Rd = com.ExecuteReader();
                while (Rd.Read())
                {
                    // GetString expects the first column to hold a string value.
                    tableList.Add(Rd.GetString(0));
                }
                Rd.Close();
            }

            return tableList;
        }

        #endregion
    }
}
