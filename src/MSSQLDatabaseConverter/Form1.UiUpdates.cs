/*
 * Helpers that change the form's controls: they reset and fill the table tree, show one table's
 * rows in the result list, step the migration wizard and push copy progress into the progress bar
 * and labels. The loading methods clear TableList and the tree, then add a fresh root node named
 * by FileName. Each node-adder call hangs one checked child under that root for its
 * TreeDataHolder. The progress classes carry a table holder, Current, Total and an Owner form, and
 * some also carry a target text or a writer; their methods write these values into Owner's
 * controls. In each pair, the method that sets CopyProgress.Maximum should run before the one that
 * sets Value.
 */
using AdvancedWizardControl.Wizard;
using BrightIdeasSoftware;
using NodeModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
namespace MSSQLDatabaseConverter
{
public partial class Form1 : Form
{
/// <summary>
/// Shows the text used at each finished stage and enables the tree again. Refresh repaints the
/// label at once rather than on a later pass of the message loop.
/// </summary>
private void ShowReadyStatus()
{
LoadingLabel.Text = "สำเร็จ";
TableTree.Enabled = true;
LoadingLabel.Refresh();
}
/// <summary>
/// Starts a fresh load under the current FileName. TableList and every tree node are dropped, and
/// RootNode becomes a new top node keyed and labelled by FileName with image 0. RootNode must be
/// set this way before any node adder runs, because they all add under it.
/// </summary>
private void BeginTreeLoad()
{
LoadingPanel.Visible = true;
TableList = new List<TreeDataHolder>();
TableTree.Nodes.Clear();
RootNode = TableTree.Nodes.Add(FileName, FileName, 0, 0);
LoadingLabel.Text = "อ่านข้อมูล";
LoadingLabel.Refresh();
}
/// <summary>
/// Ends a load begun by BeginTreeLoad by expanding every node and hiding the loading panel. Unlike
/// CompleteLoad, it leaves ErrorLabel and IsTreeLoaded untouched.
/// </summary>
private void FinishTreeLoad()
{
TableTree.ExpandAll();
LoadingPanel.Visible = false;
LoadingLabel.Text = "สำเร็จ";
}
/// <summary>
/// Does the same reset as BeginTreeLoad, but first reads FileName from DatabaseTextBox and makes
/// the label visible, so the root shows the typed database name. RestartSearch repeats exactly
/// these steps.
/// </summary>
private void StartSearch()
{
FileName = DatabaseTextBox.Text;
LoadingPanel.Visible = true;
TableList = new List<TreeDataHolder>();
TableTree.Nodes.Clear();
RootNode = TableTree.Nodes.Add(FileName, FileName, 0, 0);
LoadingLabel.Visible = true;
LoadingLabel.Text = "อ่านข้อมูล";
LoadingLabel.Refresh();
}
/// <summary>
/// A non-empty ImportErrors is appended to a fixed prefix in ErrorLabel; a null or empty one leaves
/// the label as it was. IsTreeLoaded is then set and RootNode's whole subtree is expanded.
/// CompleteLoadRetry repeats these steps.
/// </summary>
private void CompleteLoad()
{
if (!string.IsNullOrEmpty(ImportErrors))
{
ErrorLabel.Text = "คอมพิวเตอร์" + ImportErrors;
}
LoadingLabel.Text = "สำเร็จ";
IsTreeLoaded = true;
RootNode.ExpandAll();
}
private void RestartSearch()
{
FileName = DatabaseTextBox.Text;
LoadingPanel.Visible = true;
TableList = new List<TreeDataHolder>();
TableTree.Nodes.Clear();
RootNode = TableTree.Nodes.Add(FileName, FileName, 0, 0);
LoadingLabel.Visible = true;
LoadingLabel.Text = "อ่านข้อมูล";
LoadingLabel.Refresh();
}
private void CompleteLoadRetry()
{
if (!string.IsNullOrEmpty(ImportErrors))
{
ErrorLabel.Text = "คอมพิวเตอร์" + ImportErrors;
}
LoadingLabel.Text = "สำเร็จ";
IsTreeLoaded = true;
RootNode.ExpandAll();
}
/// <summary>
/// Rebuilds ResultList for CurrentTable with one column per DataColumn, then one row per DataRow.
/// The table comes from the holder if it already has one, and otherwise from FetchTable using the
/// lookup key. If both give null, the list stays empty and the label and tree are left unchanged.
/// </summary>
private void LoadTableColumns()
{
ResultList.Columns.Clear();
ResultList.ClearObjects();
// Blocks the calling thread for half a second before the table is read.
Thread.Sleep(500);
DataTable dataTable = CurrentTable.GetDataTable();
if (dataTable == null)
{
dataTable = FetchTable(CurrentTable.GetLookupKey());
}
if (dataTable == null)
{
return;
}
DataColumnCollection columns = dataTable.Columns;
int count = columns.Count;
for (int i = 0; i < count; i++)
{
string item = columns[i].ToString();
try
{
OLVColumn oLVColumn = new OLVColumn();
oLVColumn.Width = 100;
oLVColumn.Text = item;
// The header text and AspectName are both the column's text, so the list reads each DataRow's cell
// from the column of that name.
oLVColumn.AspectName = item;
oLVColumn.Groupable = true;
oLVColumn.HeaderForeColor = System.Drawing.Color.FromArgb(100, 150, 75);
oLVColumn.Searchable = true;
oLVColumn.UseFiltering = true;
ResultList.Columns.Add(oLVColumn);
}
catch
{
}
}
// Rows are added only after every column is in place, with the DataRowCollection itself passed as
// the object collection.
ResultList.AddObjects(dataTable.Rows);
LoadingLabel.Text = "สำเร็จ";
TableTree.Enabled = true;
}
/// <summary>
/// Turns off all three wizard buttons; AdvanceWizard turns Next and Finish back on.
/// </summary>
private void DisableWizardButtons()
{
MigrationWizard.BackButtonEnabled = false;
MigrationWizard.NextButtonEnabled = false;
MigrationWizard.FinishButtonEnabled = false;
}
/// <summary>
/// Marks the tree as loaded and asks the wizard for the next page. ClickNext raises the wizard's
/// Next handlers, which can refuse the move. Back is turned off both before and after ClickNext, so
/// it ends disabled whatever the handlers or the page change did to it.
/// </summary>
private void AdvanceWizard()
{
if (!string.IsNullOrEmpty(ImportErrors))
{
ErrorLabel.Text = "คอมพิวเตอร์" + ImportErrors;
}
IsTreeLoaded = true;
MigrationWizard.BackButtonEnabled = false;
MigrationWizard.NextButtonEnabled = true;
MigrationWizard.FinishButtonEnabled = true;
MigrationWizard.ClickNext();
MigrationWizard.BackButtonEnabled = false;
}
/// <summary>
/// TreeView.BeginUpdate stops the tree repainting until EndTreeUpdate calls EndUpdate. The two must
/// be paired, or the tree stops redrawing.
/// </summary>
private void BeginTreeUpdate()
{
TableTree.BeginUpdate();
}
private void EndTreeUpdate()
{
TableTree.EndUpdate();
}
private static void HandleFormClosed(object sender, FormClosedEventArgs e)
{
}
private static void HandleFormClosedLogged(object sender, FormClosedEventArgs e)
{
}
/// <summary>
/// Each holder wraps a single value. Contexts keep a reference to the holder rather than the value,
/// so they show whatever the holder contains at the moment a method runs.
/// </summary>
private sealed class ImportState
{
public string Value;
}
private sealed class ItemHolder
{
public TreeDataHolder Item;
}
private sealed class ImportContext
{
public ItemHolder Item;
public ImportState Text;
public int Current;
public int Total;
public Form1 Owner;
/// <summary>
/// Sets the bar's Maximum to Total and fills three labels: the table's lookup key, the source
/// connection string, and Text.Value as the target. Item, Item.Item, Text and Owner must all be
/// set, or a NullReferenceException is thrown.
/// </summary>
public void ApplyProgressLabels()
{
Owner.CopyProgress.Maximum = Total;
Owner.CurrentTableLabel.Text = Item.Item.GetLookupKey();
Owner.ConnectionLabel.Text = Owner.SourceConnectionString;
Owner.CurrentTargetLabel.Text = Text.Value;
}
/// <summary>
/// Moves the bar to Current and writes Current, then the text from JoM3MDTR3h(14612), then Total;
/// for example, 3 and 10 give "3", that text, then "10". ProgressBar throws when Value is outside
/// Minimum..Maximum, so Current must not exceed the Maximum set by ApplyProgressLabels.
/// </summary>
public void ApplyProgressValue()
{
Owner.CopyProgress.Value = Current;
Owner.RowProgressLabel.Text = Current.ToString() + StringLookup.StringTable.JoM3MDTR3h(14612) + Total.ToString();
}
}
private sealed class ExportState
{
public string Name;
}
private sealed class ExportTableState
{
public TreeDataHolder Record;
}
/// <summary>
/// The same progress pair as ImportContext, with the table in ExportTableState and the target text
/// in ExportState.Name.
/// </summary>
private sealed class ExportContext
{
public ExportTableState Record;
public ExportState Name;
public int Current;
public int Total;
public Form1 Owner;
public void ApplyProgressLabels()
{
Owner.CopyProgress.Maximum = Total;
Owner.CurrentTableLabel.Text = Record.Record.GetLookupKey();
Owner.ConnectionLabel.Text = Owner.SourceConnectionString;
Owner.CurrentTargetLabel.Text = Name.Name;
}
public void ApplyProgressValue()
{
Owner.CopyProgress.Value = Current;
Owner.RowProgressLabel.Text = Current.ToString() + StringLookup.StringTable.JoM3MDTR3h(14612) + Total.ToString();
}
}
private sealed class AccessCreateState
{
public string Label;
}
private sealed class AccessTableState
{
public TreeDataHolder Node;
}
/// <summary>
/// The same pair again; the target label shows AccessCreateState.Label.
/// </summary>
private sealed class AccessImportContext
{
public AccessTableState Node;
public AccessCreateState Label;
public int Current;
public int Total;
public Form1 Owner;
public void ApplyProgressLabels()
{
Owner.CopyProgress.Maximum = Total;
Owner.CurrentTableLabel.Text = Node.Node.GetLookupKey();
Owner.ConnectionLabel.Text = Owner.SourceConnectionString;
Owner.CurrentTargetLabel.Text = Label.Label;
}
public void ApplyProgressValue()
{
Owner.CopyProgress.Value = Current;
Owner.RowProgressLabel.Text = Current.ToString() + StringLookup.StringTable.JoM3MDTR3h(14612) + Total.ToString();
}
}
private sealed class ExportItemHolder
{
public TreeDataHolder Item;
}
private sealed class ExportPathHolder
{
public string Path;
}
private sealed class ExportWriter
{
public StreamWriter Writer;
}
/// <summary>
/// WriteEntryAndProgress writes Owner.outputBuffer and a newline, then sets the bar's Maximum and
/// the labels. WriteEntryValue writes the buffer with no newline, then moves the bar. Both write
/// the buffer's contents at the time of the call.
/// </summary>
private sealed class ExportProgressUpdate
{
public ExportWriter Writer;
public ExportPathHolder Path;
public ExportItemHolder Item;
public int Current;
public int Total;
public Form1 Owner;
public void WriteEntryAndProgress()
{
StreamWriter output = Writer.Writer;
output.Write(Owner.outputBuffer);
output.Write(Environment.NewLine);
Owner.CopyProgress.Maximum = Total;
Owner.CurrentTableLabel.Text = Item.Item.GetLookupKey();
Owner.ConnectionLabel.Text = Owner.SourceConnectionString;
Owner.CurrentTargetLabel.Text = Path.Path;
// Repaints the whole progress page at once, not just the labels that changed.
Owner.wizardPageProgress.Refresh();
}
public void WriteEntryValue()
{
Writer.Writer.Write(Owner.outputBuffer);
Owner.CopyProgress.Value = Current;
Owner.RowProgressLabel.Text = Current.ToString() + StringLookup.StringTable.JoM3MDTR3h(14612) + Total.ToString();
}
}
private sealed class CurrentItemHolder
{
public TreeDataHolder Source;
}
/// <summary>
/// Here both the connection label and the target label show SourceConnectionString.
/// </summary>
private sealed class SourceProgressUpdate
{
public CurrentItemHolder Source;
public int Current;
public int Total;
public Form1 Owner;
public void ApplyProgressLabels()
{
Owner.CopyProgress.Maximum = Total;
Owner.CurrentTableLabel.Text = Source.Source.GetLookupKey();
Owner.ConnectionLabel.Text = Owner.SourceConnectionString;
Owner.CurrentTargetLabel.Text = Owner.SourceConnectionString;
}
public void ApplyProgressValue()
{
Owner.CopyProgress.Value = Current;
Owner.RowProgressLabel.Text = Current.ToString() + StringLookup.StringTable.JoM3MDTR3h(14612) + Total.ToString();
}
}
private sealed class OutputPathHolder
{
public string TableName;
}
private sealed class AccessItemHolder
{
public TreeDataHolder Table;
}
/// <summary>
/// The same pair again; the target label shows OutputPathHolder.TableName.
/// </summary>
private sealed class AccessTableContext
{
public AccessItemHolder Table;
public OutputPathHolder TableName;
public int Current;
public int Total;
public Form1 Owner;
public void ApplyProgressLabels()
{
Owner.CopyProgress.Maximum = Total;
Owner.CurrentTableLabel.Text = Table.Table.GetLookupKey();
Owner.ConnectionLabel.Text = Owner.SourceConnectionString;
Owner.CurrentTargetLabel.Text = TableName.TableName;
}
public void ApplyProgressValue()
{
Owner.CopyProgress.Value = Current;
Owner.RowProgressLabel.Text = Current.ToString() + StringLookup.StringTable.JoM3MDTR3h(14612) + Total.ToString();
}
}
/// <summary>
/// Adds one checked child under Owner.RootNode, keyed and labelled by the holder's lookup key, with
/// image 1 where the root uses 0. SetSelectedNode then stores the new node in the holder. RootNode
/// must already exist. ChildNodeAdder and RootNodeAdder do exactly the same, and both also add
/// under RootNode.
/// </summary>
private sealed class TableNodeContext
{
public TreeDataHolder Data;
public Form1 Owner;
public void AddNode()
{
string key = Data.GetLookupKey();
TreeNode node = Owner.RootNode.Nodes.Add(key, Data.GetLookupKey(), 1, 1);
node.Checked = true;
Data.SetSelectedNode(node);
Owner.LoadingPanel.Refresh();
}
}
private sealed class ChildNodeAdder
{
public TreeDataHolder Data;
public Form1 Owner;
public void AddNode()
{
string key = Data.GetLookupKey();
TreeNode node = Owner.RootNode.Nodes.Add(key, Data.GetLookupKey(), 1, 1);
node.Checked = true;
Data.SetSelectedNode(node);
Owner.LoadingPanel.Refresh();
}
}
private sealed class RootNodeAdder
{
public TreeDataHolder Data;
public Form1 Owner;
public void AddNode()
{
string key = Data.GetLookupKey();
TreeNode node = Owner.RootNode.Nodes.Add(key, Data.GetLookupKey(), 1, 1);
node.Checked = true;
Data.SetSelectedNode(node);
Owner.LoadingPanel.Refresh();
}
}
private sealed class CopyContext
{
public TreeDataHolder Item;
}
/// <summary>
/// The target label shows DatabaseTextBox.Text as it reads when the labels are applied.
/// </summary>
private sealed class ColumnProgressUpdate
{
public CopyContext Item;
public int Current;
public int Total;
public Form1 Owner;
public void ApplyProgressLabels()
{
Owner.CopyProgress.Maximum = Total;
Owner.CurrentTableLabel.Text = Item.Item.GetLookupKey();
Owner.ConnectionLabel.Text = Owner.SourceConnectionString;
Owner.CurrentTargetLabel.Text = Owner.DatabaseTextBox.Text;
}
public void ApplyProgressValue()
{
Owner.CopyProgress.Value = Current;
Owner.RowProgressLabel.Text = Current.ToString() + StringLookup.StringTable.JoM3MDTR3h(14612) + Total.ToString();
}
}
/// <summary>
/// ReadSettings copies five text boxes into the fields, so later reads see the values from that
/// moment rather than the live controls.
/// </summary>
private sealed class ConnectionContext
{
public string ServerName;
public string DatabaseName;
public string UserName;
public string Password;
public string ConnectionOption;
public Form1 Owner;
public void ReadSettings()
{
ServerName = Owner.ServerTextBox.Text;
DatabaseName = Owner.DatabaseTextBox.Text;
UserName = Owner.PortTextBox.Text;
Password = Owner.UserTextBox.Text;
ConnectionOption = Owner.PasswordTextBox.Text;
}
}
}
}
