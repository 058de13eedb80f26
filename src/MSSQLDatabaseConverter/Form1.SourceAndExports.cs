/*
 * Reads tables through the SQL Server source connection and writes the checked ones to XML files,
 * an Access database or another SQL Server. Each exporter walks TableList and skips holders whose
 * tree node is unchecked. It uses the holder's cached DataTable, or fetches the whole table with
 * FetchTable. Progress reaches the UI through TableTree.Invoke on small context objects. Errors
 * are appended to ImportErrors instead of being thrown, so most failures skip one table or row
 * rather than ending the run.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NodeModels;
using StringLookup;

namespace MSSQLDatabaseConverter
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Loads every row of the table with SELECT *. The name is put in brackets with any ]
        /// doubled, so a]b becomes [a]]b]. On any error the message is added to ImportErrors and
        /// null is returned; each exporter then skips the table.
        /// </summary>
        private DataTable FetchTable(string tableName)
        {
            try
            {
                DataTable table = new DataTable(tableName);
                using (SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM [" + tableName.Replace("]", "]]") + "]", SourceConnection))
                {
                    da.Fill(table);
                }
                return table;
            }
            catch (Exception ex)
            {
                ImportErrors += ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Any failure is recorded in ImportErrors. The tables added before the failure stay in
        /// TableList.
        /// </summary>
        private void LoadSqlTables()
        {
            try
            {
                //用来检索的条件
                string[] restrictions = new string[4];
                // The fourth restriction is the table type, so only base tables are returned and
                // views are left out. The other entries stay null, which leaves catalog, owner and
                // name unrestricted.
                restrictions[3] = "BASE TABLE";
                DataTable dts = SourceConnection.GetSchema("Tables", restrictions);
                for (int i = 0; i < dts.Rows.Count; i++)
                {
                    var nc = new TreeDataHolder();
                    // Column 2 of the schema row is the table name. It becomes the holder's lookup
                    // key, and the exporters later use that key as the table and file name.
                    nc.SetLookupKey(dts.Rows[i][2].ToString());
                    TableList.Add(nc);
                }
            }
            catch (Exception ex)
            {
                ImportErrors += ex.Message;
            }
        }

        private bool ContainsColumn(string[] columnNames, string columnName)
        {
            // The match ignores case, so "ID" matches "id". An empty array gives false.
            return Array.Exists(columnNames, name => string.Equals(name, columnName, StringComparison.OrdinalIgnoreCase));
        }

        private void BrowseSourceFile(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Microsoft Access (*.accdb;*.mdb)|*.accdb;*.mdb";
            // If the dialog is cancelled, SourceFilePath and FileName keep their values. The
            // tree-loading page checks SourceFilePath before it will continue.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                SourceFilePath = openFileDialog.FileName;
                FileName = Path.GetFileName(SourceFilePath);
            }
        }

        private void ExportToXml()
        {
            foreach (TreeDataHolder table in TableList)
            {
                if (!table.GetSelectedNode().Checked)
                {
                    continue;
                }
                DataTable dt = table.GetDataTable() ?? FetchTable(table.GetLookupKey());
                if (dt == null)
                {
                    continue;
                }
                // Writes one file per table, named after its lookup key, into OutputFolder. The
                // labels are set first. After the write, Current is set straight to Total, so the
                // progress bar jumps to full in one step.
                var progress = new ExportContext { Owner = this, Record = new ExportTableState { Record = table }, Name = new ExportState { Name = Path.Combine(OutputFolder, table.GetLookupKey() + ".xml") }, Total = dt.Rows.Count };
                TableTree.Invoke(new MethodInvoker(progress.ApplyProgressLabels));
                try
                {
                    // WriteSchema puts the table's schema in the file along with the rows, so
                    // column types are kept when it is read back.
                    dt.WriteXml(progress.Name.Name, XmlWriteMode.WriteSchema);
                    progress.Current = progress.Total;
                    TableTree.Invoke(new MethodInvoker(progress.ApplyProgressValue));
                }
                catch (Exception ex)
                {
                    ImportErrors += ex.Message;
                }
            }
        }

        private void ExportToAccess()
        {
            try
            {
                // The folder value creates a new .accdb in OutputFolder, named after DatabaseName
                // or, if that is empty, the source database. The file value connects through the
                // ACE OLE DB provider to the file chosen in BrowseForTarget.
                if (TargetType == StringTable.JoM3MDTR3h(11186))
                {
                    if (string.IsNullOrEmpty(DatabaseName))
                    {
                        DatabaseName = SourceConnection.Database;
                    }
                    if (!CreateNewACCDBAccessDatabase(Path.Combine(OutputFolder, DatabaseName + ".accdb")))
                    {
                        ImportErrors += "The Access database could not be created in " + OutputFolder;
                        return;
                    }
                }
                else
                {
                    AccessConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + OutputFolder + ";";
                }
                using (OleDbConnection cn = new OleDbConnection(AccessConnectionString))
                {
                    cn.Open();
                    foreach (TreeDataHolder table in TableList)
                    {
                        if (!table.GetSelectedNode().Checked)
                        {
                            continue;
                        }
                        DataTable dt = table.GetDataTable() ?? FetchTable(table.GetLookupKey());
                        if (dt == null)
                        {
                            continue;
                        }
                        OleDbCommand cmd = new OleDbCommand();
                        cmd.Connection = cn;
                        // The name returned by ExecuteCreateTable is the one the INSERT below
                        // targets.
                        string name = ExecuteCreateTable(cmd, dt.Columns, table.GetLookupKey(), 0);
                        var progress = new AccessImportContext { Owner = this, Node = new AccessTableState { Node = table }, Label = new AccessCreateState { Label = OutputFolder }, Total = dt.Rows.Count };
                        TableTree.Invoke(new MethodInvoker(progress.ApplyProgressLabels));
                        // Uses one positional ? per column. OLE DB binds parameters in the order
                        // they are added, which follows the order of the row's ItemArray.
                        cmd.CommandText = "INSERT INTO [" + name + "] VALUES (" + string.Join(",", Enumerable.Repeat("?", dt.Columns.Count)) + ")";
                        foreach (DataRow row in dt.Rows)
                        {
                            // The counter goes up before the check. In non-activated mode, rows 1
                            // to 30 are inserted and the 31st row ends this table.
                            progress.Current++;
                            if (ImportMode == StringTable.JoM3MDTR3h(11174) && progress.Current > 30)
                            {
                                break;
                            }
                            cmd.Parameters.Clear();
                            foreach (object item in row.ItemArray)
                            {
                                // Every value is passed as its ToString text, so a DBNull becomes
                                // an empty string.
                                cmd.Parameters.AddWithValue("?", item.ToString());
                            }
                            try
                            {
                                // A failed row is logged, and the loop goes on with the next row.
                                cmd.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                ImportErrors += ex.Message;
                            }
                            TableTree.Invoke(new MethodInvoker(progress.ApplyProgressValue));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ImportErrors += ex.Message;
            }
        }

        private void ExportToSqlServer()
        {
            try
            {
                using (SqlConnection target = new SqlConnection(SqlServerStrConn))
                {
                    target.Open();
                    foreach (TreeDataHolder table in TableList)
                    {
                        if (!table.GetSelectedNode().Checked)
                        {
                            continue;
                        }
                        DataTable dt = table.GetDataTable() ?? FetchTable(table.GetLookupKey());
                        if (dt == null)
                        {
                            continue;
                        }
                        string name = "[" + table.GetLookupKey().Replace("]", "]]") + "]";
                        string columns = "", values = "";
                        SqlCommand cmd = target.CreateCommand();
                        // Every column is created as NVARCHAR(MAX) NULL. For three columns the
                        // placeholder list comes out as "@p0, @p1, @p2".
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            columns += (i == 0 ? "" : ", ") + "[" + dt.Columns[i].ColumnName.Replace("]", "]]") + "] NVARCHAR(MAX) NULL";
                            values += (i == 0 ? "@p" : ", @p") + i;
                        }
                        cmd.CommandText = "CREATE TABLE " + name + " (" + columns + ")";
                        try
                        {
                            // If CREATE fails (for example, because the table already exists), the
                            // error is logged and the inserts are still attempted.
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            ImportErrors += ex.Message;
                        }
                        var progress = new SourceProgressUpdate { Owner = this, Source = new CurrentItemHolder { Source = table }, Total = dt.Rows.Count };
                        TableTree.Invoke(new MethodInvoker(progress.ApplyProgressLabels));
                        cmd.CommandText = "INSERT INTO " + name + " VALUES (" + values + ")";
                        foreach (DataRow row in dt.Rows)
                        {
                            progress.Current++;
                            if (ImportMode == StringTable.JoM3MDTR3h(11174) && progress.Current > 30)
                            {
                                break;
                            }
                            cmd.Parameters.Clear();
                            for (int i = 0; i < dt.Columns.Count; i++)
                            {
                                // Values are bound with their original types, so a DBNull is sent
                                // as SQL NULL.
                                cmd.Parameters.AddWithValue("@p" + i, row[i]);
                            }
                            try
                            {
                                cmd.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                // The first failed insert ends this table, whereas the Access
                                // exporter carries on with the next row.
                                ImportErrors += ex.Message;
                                break;
                            }
                            TableTree.Invoke(new MethodInvoker(progress.ApplyProgressValue));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ImportErrors += ex.Message;
            }
        }
    }
}
