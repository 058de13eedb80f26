/*
 * Handles the migration wizard's UI events. It checks each page as the user tries to leave it,
 * rebuilds the page sequence from the chosen mode, and starts the background work.
 * OnWizardPageChanging branches on the name of the page being left. Two of its branches start a
 * plain thread (LoadTableTree or OpenSqlConnection) and pump messages with Application.DoEvents
 * until a shared flag (IsExpandComplete or IsConnectionChecked) becomes true. Two other branches
 * start a BackgroundWorker that runs RunWizardStep and reports through OnCopyProgressChanged. The
 * mode handlers set CurrentStep and the target handlers set TargetType and OutputFolder; the page
 * checks and the export code read these values later, as does the licence state that
 * software_activation_status stores in ImportMode.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;
using System.Xml.Linq;
using System.Security.Cryptography;
using System.Threading;
using ADODB;
using MySql.Data.MySqlClient;
using AdvancedWizardControl;
using AdvancedWizardControl.EventArguments;
using MRG.Controls.UI;
using BrightIdeasSoftware;
using StringLookup;

namespace MSSQLDatabaseConverter
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs before the wizard moves on. The branch is chosen by the name of the page at
        /// e.CurrentPageIndex, which is the page being left. Each branch that matches sets
        /// e.AllowPageChange to allow or refuse the move. The args and the sender are stored in
        /// fields so that other methods of the form can read them after this handler returns.
        /// </summary>
        private void OnWizardPageChanging(object sender, WizardEventArgs e)
        {
            pageChangeArgs=e;
            pageChangeSender=sender;
            string name=this.MigrationWizard.WizardPages[e.CurrentPageIndex].Name;

            if(name==StringTable.JoM3MDTR3h(9170)){
                MigrationWizard.FinishButtonEnabled=false;
                // The tree can only be loaded once a source file has been chosen. Without one, the
                // move is refused and a message is shown.
                if(!string.IsNullOrEmpty(SourceFilePath)){
                    IsTreeLoaded=false;
                    IsExpandComplete=false;
                    // LoadTableTree runs on its own thread while this handler waits. The loop
                    // pumps the message queue every 100 ms so the form keeps repainting. It ends
                    // only once IsExpandComplete becomes true.
                    System.Threading.Thread objThread=new System.Threading.Thread(new System.Threading.ThreadStart(LoadTableTree));
                    objThread.Start();
                    while(IsExpandComplete==false){
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(100);
                    }
                    e.AllowPageChange=true;
                }else{
                    MessageBox.Show(StringTable.JoM3MDTR3h(15930),ProductInfo.pd_title);
                    e.AllowPageChange=false;
                }
            }
            else if(name==StringTable.JoM3MDTR3h(7982)){
                MigrationWizard.FinishButtonEnabled=false;
                // If no tables are listed in TableList, the user cannot leave this page.
                if(TableList.Count==0){
                    MessageBox.Show(StringTable.JoM3MDTR3h(16060),ProductInfo.pd_title); 
                    e.AllowPageChange=false;
                }else{
                    e.AllowPageChange=true;
                }
            }
            else if(name==StringTable.JoM3MDTR3h(6804)){
                MigrationWizard.FinishButtonEnabled=false;
                // CurrentStep stays empty until one of the mode handlers below sets it, so the
                // user must pick a mode before moving on.
                if(CurrentStep==""){
                    MessageBox.Show(StringTable.JoM3MDTR3h(16130),ProductInfo.pd_title); 
                    e.AllowPageChange=false;
                }else{
                    // Each mode clears the page list and adds the pages again, which sets the
                    // sequence the wizard follows next. All of the branches build the same list
                    // except the one for 15760, which puts wizardPageMySQLServer where the folder
                    // page would be. A CurrentStep that matches no branch leaves the pages as they
                    // were, but the move is still allowed below.
                    if(CurrentStep==StringTable.JoM3MDTR3h(15678)){
                        MigrationWizard.WizardPages.Clear();
                        MigrationWizard.WizardPages.Add(wizardPageStart);
                        MigrationWizard.WizardPages.Add(wizardPageServerDetails);
                        MigrationWizard.WizardPages.Add(wizardPageSelectdatabases);
                        MigrationWizard.WizardPages.Add(wizardPageSelectDestinationFormat);
                        MigrationWizard.WizardPages.Add(wizardPageSelectAccessFileFolder);
                        MigrationWizard.WizardPages.Add(wizardPageProgress);
                        MigrationWizard.WizardPages.Add(wizardPageFinish);
                    }
                    else if(CurrentStep==StringTable.JoM3MDTR3h(15688)){
                        // This mode also shows pic_spreadsheet before the pages are rebuilt.
                        pic_spreadsheet.Visible=true;
                         MigrationWizard.WizardPages.Clear();
                        MigrationWizard.WizardPages.Add(wizardPageStart);
                        MigrationWizard.WizardPages.Add(wizardPageServerDetails);
                        MigrationWizard.WizardPages.Add(wizardPageSelectdatabases);
                        MigrationWizard.WizardPages.Add(wizardPageSelectDestinationFormat);
                        MigrationWizard.WizardPages.Add(wizardPageSelectAccessFileFolder);
                        MigrationWizard.WizardPages.Add(wizardPageProgress);
                        MigrationWizard.WizardPages.Add(wizardPageFinish);
                    }
                    else if(CurrentStep==StringTable.JoM3MDTR3h(11164)){
                        MigrationWizard.WizardPages.Clear();
                        MigrationWizard.WizardPages.Add(wizardPageStart);
                        MigrationWizard.WizardPages.Add(wizardPageServerDetails);
                        MigrationWizard.WizardPages.Add(wizardPageSelectdatabases);
                        MigrationWizard.WizardPages.Add(wizardPageSelectDestinationFormat);
                        MigrationWizard.WizardPages.Add(wizardPageSelectAccessFileFolder);
                        MigrationWizard.WizardPages.Add(wizardPageProgress);
                        MigrationWizard.WizardPages.Add(wizardPageFinish);
                    }
                    else if(CurrentStep==StringTable.JoM3MDTR3h(15702)){
                        MigrationWizard.WizardPages.Clear();
                        MigrationWizard.WizardPages.Add(wizardPageStart);
                        MigrationWizard.WizardPages.Add(wizardPageServerDetails);
                        MigrationWizard.WizardPages.Add(wizardPageSelectdatabases);
                        MigrationWizard.WizardPages.Add(wizardPageSelectDestinationFormat);
                        MigrationWizard.WizardPages.Add(wizardPageSelectAccessFileFolder);
                        MigrationWizard.WizardPages.Add(wizardPageProgress);
                        MigrationWizard.WizardPages.Add(wizardPageFinish);
                    }
                    else if(CurrentStep==StringTable.JoM3MDTR3h(15714)){
                        // When ImportMode holds the value that software_activation_status sets for
                        // a non-activated copy, this mode is refused and the wizard stays on the
                        // page.
                        if(ImportMode==StringTable.JoM3MDTR3h(11174)){
                            MessageBox.Show(StringTable.JoM3MDTR3h(16174),ProductInfo.pd_title); 
                            e.AllowPageChange=false;
                            return;
                        }else{
                            MigrationWizard.WizardPages.Clear();
                            MigrationWizard.WizardPages.Add(wizardPageStart);
                            MigrationWizard.WizardPages.Add(wizardPageServerDetails);
                            MigrationWizard.WizardPages.Add(wizardPageSelectdatabases);
                            MigrationWizard.WizardPages.Add(wizardPageSelectDestinationFormat);
                            MigrationWizard.WizardPages.Add(wizardPageSelectAccessFileFolder);
                            MigrationWizard.WizardPages.Add(wizardPageProgress);
                            MigrationWizard.WizardPages.Add(wizardPageFinish);
                        }
                    }
                    else if(CurrentStep==StringTable.JoM3MDTR3h(15738)){
                        MigrationWizard.WizardPages.Clear();
                        MigrationWizard.WizardPages.Add(wizardPageStart);
                        MigrationWizard.WizardPages.Add(wizardPageServerDetails);
                        MigrationWizard.WizardPages.Add(wizardPageSelectdatabases);
                        MigrationWizard.WizardPages.Add(wizardPageSelectDestinationFormat);
                        MigrationWizard.WizardPages.Add(wizardPageSelectAccessFileFolder);
                        MigrationWizard.WizardPages.Add(wizardPageProgress);
                        MigrationWizard.WizardPages.Add(wizardPageFinish);
                    }
                    else if(CurrentStep==StringTable.JoM3MDTR3h(15760)){
                        MigrationWizard.WizardPages.Clear();
                        MigrationWizard.WizardPages.Add(wizardPageStart);
                        MigrationWizard.WizardPages.Add(wizardPageServerDetails);
                        MigrationWizard.WizardPages.Add(wizardPageSelectdatabases);
                        MigrationWizard.WizardPages.Add(wizardPageSelectDestinationFormat);
                        MigrationWizard.WizardPages.Add(wizardPageMySQLServer);
                        MigrationWizard.WizardPages.Add(wizardPageProgress);
                        MigrationWizard.WizardPages.Add(wizardPageFinish);
                    }
                    else if(CurrentStep==StringTable.JoM3MDTR3h(15724)){
                        MigrationWizard.WizardPages.Clear();
                        MigrationWizard.WizardPages.Add(wizardPageStart);
                        MigrationWizard.WizardPages.Add(wizardPageServerDetails);
                        MigrationWizard.WizardPages.Add(wizardPageSelectdatabases);
                        MigrationWizard.WizardPages.Add(wizardPageSelectDestinationFormat);
                        MigrationWizard.WizardPages.Add(wizardPageSelectAccessFileFolder);
                        MigrationWizard.WizardPages.Add(wizardPageProgress);
                        MigrationWizard.WizardPages.Add(wizardPageFinish);
                    }
                    // Reached for every non-empty CurrentStep, including values that matched no
                    // branch above.
                    e.AllowPageChange=true;
                }
            }
            else if(name==StringTable.JoM3MDTR3h(8394)){
                MigrationWizard.FinishButtonEnabled=false;
                // The fields are checked in this order: server, port, database, password. The
                // first empty field gets the message and the focus, and the move is refused.
                if(string.IsNullOrEmpty(ServerTextBox.Text)){
                    MessageBox.Show(StringTable.JoM3MDTR3h(16270),ProductInfo.pd_title); 
                    ServerTextBox.Focus();
                    e.AllowPageChange=false;
                }
                else if(string.IsNullOrEmpty(PortTextBox.Text)){
                    MessageBox.Show(StringTable.JoM3MDTR3h(16406),ProductInfo.pd_title); 
                    PortTextBox.Focus();
                    e.AllowPageChange=false;
                }
                else if(string.IsNullOrEmpty(DatabaseTextBox.Text)){
                    MessageBox.Show(StringTable.JoM3MDTR3h(16522),ProductInfo.pd_title); 
                    DatabaseTextBox.Focus();
                    e.AllowPageChange=false;
                }
                else if(string.IsNullOrEmpty(PasswordTextBox.Text)){
                     MessageBox.Show(StringTable.JoM3MDTR3h(16578),ProductInfo.pd_title); 
                     PasswordTextBox.Focus();
                     e.AllowPageChange=false;
                }
                else{
                    // The flag is reset so it reflects only this attempt. The result of
                    // OpenMySqlConnection decides whether the page may change. IsMySqlConnected
                    // decides whether the conversion worker starts.
                    IsMySqlConnected=false;
                    if(OpenMySqlConnection()){
                        if(ImportMode==StringTable.JoM3MDTR3h(11174)){
                            // Non-activated copies only see a notice here; they still move on.
                            MessageBox.Show(StringTable.JoM3MDTR3h(16642),ProductInfo.pd_title); 
                        }
                        lblMSSQLLog.Text=StringTable.JoM3MDTR3h(16824);
                        e.AllowPageChange=true;
                        if(IsMySqlConnected){
                            // A new worker is created on each visit. RunWizardStep runs off the UI
                            // thread, and its progress comes back through OnCopyProgressChanged.
                            // The page change has already been allowed, so the wizard advances
                            // while the work is still running.
                            conversionWorker=new System.ComponentModel.BackgroundWorker();
                            conversionWorker.DoWork+=new System.ComponentModel.DoWorkEventHandler(RunWizardStep);
                            conversionWorker.ProgressChanged+=new System.ComponentModel.ProgressChangedEventHandler(OnCopyProgressChanged);
                            conversionWorker.WorkerReportsProgress=true;
                            conversionWorker.RunWorkerAsync();
                        }
                    }
                    else{
                        // The text stored in ConnectionError is appended to the failure message.
                        MessageBox.Show(StringTable.JoM3MDTR3h(16858) + ConnectionError, ProductInfo.pd_title);
                        e.AllowPageChange=false;
                    }
                }
                }
                else if(name==StringTable.JoM3MDTR3h(3968)){
                    MigrationWizard.FinishButtonEnabled=false;
                    // For a local server, the host, port, login and password are checked in that
                    // order. Each empty field returns at once with the move refused.
                    if(chkLocalServer.Checked){
                        if(string.IsNullOrEmpty(txtLocalServerHost.Text)){
                            MessageBox.Show(StringTable.JoM3MDTR3h(16928),ProductInfo.pd_title); 
                            txtLocalServerHost.Focus();
                            e.AllowPageChange=false; return;
                        }
                        else if(string.IsNullOrEmpty(txtLocalServerPort.Text)){
                            MessageBox.Show(StringTable.JoM3MDTR3h(17002),ProductInfo.pd_title); 
                            txtLocalServerPort.Focus();
                            e.AllowPageChange=false; return;
                        }
                        else if(string.IsNullOrEmpty(txtLocalServerLogin.Text)){
                            MessageBox.Show(StringTable.JoM3MDTR3h(16522),ProductInfo.pd_title); 
                            txtLocalServerLogin.Focus();
                            e.AllowPageChange=false; return;
                        }
                        else if(string.IsNullOrEmpty(txtLocalServerPw.Text)){
                            MessageBox.Show(StringTable.JoM3MDTR3h(17050),ProductInfo.pd_title); 
                            txtLocalServerPw.Focus();
                            e.AllowPageChange=false; return;
                        }
                        else{
                            // The connection string is built by joining string-table fragments
                            // around the field values, which are inserted exactly as typed. The
                            // login text is used twice.
                            SourceConnectionString=StringTable.JoM3MDTR3h(17106) + txtLocalServerHost.Text + StringTable.JoM3MDTR3h(17134) + txtLocalServerLogin.Text +  StringTable.JoM3MDTR3h(17172) + txtLocalServerLogin.Text +  StringTable.JoM3MDTR3h(17194) + txtLocalServerPw.Text +  StringTable.JoM3MDTR3h(14232);
                        }
                    }else{
                        if(string.IsNullOrEmpty(txtRemoteServer.Text)){
                            MessageBox.Show(StringTable.JoM3MDTR3h(17218),ProductInfo.pd_title); 
                            txtRemoteServer.Focus();
                            e.AllowPageChange=false; return;
                        }
                        // For a remote server, the text box holds the whole connection string, and
                        // it is used unchanged.
                        SourceConnectionString=txtRemoteServer.Text;
                    }
                    ConnectionLabel.Text=SourceConnectionString;
                    lblServerInfo.Text=StringTable.JoM3MDTR3h(17282);
                    // Next is disabled while the check runs, so a click during the DoEvents loop
                    // below cannot start another page change.
                    MigrationWizard.NextButtonEnabled=false;
                    IsSqlConnected=false;
                    IsConnectionChecked=false;
                    // This uses the same wait pattern as the tree loading. OpenSqlConnection runs
                    // on its own thread, and the loop ends only when IsConnectionChecked is true.
                    // IsSqlConnected then decides the outcome.
                    System.Threading.Thread objThread=new System.Threading.Thread(new System.Threading.ThreadStart(OpenSqlConnection));
                    objThread.Start();
                    while(IsConnectionChecked==false){
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(100);
                    }
                    if(IsSqlConnected==true){
                        lblServerInfo.Text=StringTable.JoM3MDTR3h(17306);
                        MigrationWizard.NextButtonEnabled=true;
                        e.AllowPageChange=true;
                    }else{
                        // Next is enabled again after a failure too, so the user can correct the
                        // details and retry.
                        MigrationWizard.NextButtonEnabled=true;
                        lblServerInfo.Text=StringTable.JoM3MDTR3h(17328);
                        MessageBox.Show(StringTable.JoM3MDTR3h(17358) + ConnectionError,ProductInfo.pd_title);
                        e.AllowPageChange=false;
                    }
                }
                else if(name==StringTable.JoM3MDTR3h(6212)){
                    MigrationWizard.FinishButtonEnabled=false;
                    // OutputFolder is set by BrowseForTarget. If it is empty, the move is refused.
                    if(!string.IsNullOrEmpty(OutputFolder)){
                        if(ImportMode==StringTable.JoM3MDTR3h(11174)){
                            MessageBox.Show(StringTable.JoM3MDTR3h(16642),ProductInfo.pd_title); 
                        }
                        e.AllowPageChange=true;
                        // The conversion worker starts only if the tree has been loaded. Otherwise
                        // the page still advances, but nothing is started.
                        if(IsTreeLoaded){
                            conversionWorker=new System.ComponentModel.BackgroundWorker();
                            conversionWorker.DoWork+=new System.ComponentModel.DoWorkEventHandler(RunWizardStep);
                            conversionWorker.ProgressChanged+=new System.ComponentModel.ProgressChangedEventHandler(OnCopyProgressChanged);
                            conversionWorker.WorkerReportsProgress=true;
                            conversionWorker.RunWorkerAsync();
                        }
                    }else{
                         MessageBox.Show(StringTable.JoM3MDTR3h(17434),ProductInfo.pd_title); 
                         e.AllowPageChange=false;
                    }
                }
                else if(name==StringTable.JoM3MDTR3h(5112)){
                    // On the last page, Finish is enabled, Back is disabled and IsTreeLoaded is
                    // forced to true.
                    MigrationWizard.FinishButtonEnabled=true;
                    IsTreeLoaded=true;
                    MigrationWizard.BackButtonEnabled=false;
                    e.AllowPageChange=true;
                }
        }

        
        /// <summary>
        /// Clears the result grid, then searches TableList for the holder whose node is the tree's
        /// selected node; if several match, the last one wins. When a holder is found, the tree is
        /// locked and LoadColumnsView runs on a BackgroundWorker, reporting progress through
        /// OnCopyProgressChanged.
        /// </summary>
        private void OnSourceNodeSelected(object sender, TreeViewEventArgs e)
        {
            TreeNode node1=TableTree.SelectedNode;
            this.ResultList.Columns.Clear();
            this.ResultList.ClearObjects();
            CurrentTable=null;
            foreach(NodeModels.TreeDataHolder n in TableList){
                if(n.GetSelectedNode()==node1){
                    CurrentTable=n;
                }
            }
            if(CurrentTable!=null){
                TableTree.Enabled=false;
                this.ResultList.Refresh();
                TableTree.Refresh();
                System.ComponentModel.BackgroundWorker worker=new System.ComponentModel.BackgroundWorker();
                worker.DoWork+=new System.ComponentModel.DoWorkEventHandler(LoadColumnsView);
                worker.ProgressChanged+=new System.ComponentModel.ProgressChangedEventHandler(OnCopyProgressChanged);
                worker.WorkerReportsProgress=true;
                worker.RunWorkerAsync();
            }
        }
       
        private void OnFirstPanelPaint(object sender, PaintEventArgs e)
        {
        }
       
        /// <summary>
        /// Shows a fixed message, with no title, each time the event is raised.
        /// </summary>
        private void ShowPageMessage(object sender, WizardPageEventArgs e)
        {
            MessageBox.Show(StringTable.JoM3MDTR3h(17502)); 
        }
        
        
        /// <summary>
        /// Asks for confirmation only when leaving the page at index 2. Cancel refuses the move and
        /// OK allows it. For any other index, AllowPageChange is left unchanged.
        /// </summary>
        private void ConfirmLeavingPageTwo(object sender, WizardEventArgs e)
        {
            if(e.CurrentPageIndex==2){
               DialogResult result= MessageBox.Show(StringTable.JoM3MDTR3h(17534),ProductInfo.pd_title,MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
               e.AllowPageChange=!(result==DialogResult.Cancel);
            }
        }
        
        /// <summary>
        /// Shows the same prompt as the handler above, but on every page change. Any result other
        /// than Cancel allows the move.
        /// </summary>
        private void ConfirmPageChange(object sender, WizardEventArgs e)
        {
            DialogResult result=MessageBox.Show(StringTable.JoM3MDTR3h(17534),ProductInfo.pd_title,MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
            e.AllowPageChange=!(result==DialogResult.Cancel);
        }
        
        /// <summary>
        /// The form closes only when the user answers OK.
        /// </summary>
        private void ConfirmExit(object sender, EventArgs e)
        {
             DialogResult result=MessageBox.Show(StringTable.JoM3MDTR3h(17582),ProductInfo.pd_title,MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
             if(result==DialogResult.OK){
                 Close();
             }
        }
        
        /// <summary>
        /// Copies the node's new checked state to all of its descendants. The changes are made
        /// between BeginTreeUpdate and EndTreeUpdate, which are run through Invoke on the tree's
        /// thread.
        /// </summary>
        private void OnTreeNodeChecked(object sender, TreeViewEventArgs e)
        {
            TableTree.Invoke(new MethodInvoker(BeginTreeUpdate));
            if(e.Node.Checked){
                SetNodeCheckedRecursive(e.Node,true);
            }else
                SetNodeCheckedRecursive(e.Node,false);

            TableTree.Invoke(new MethodInvoker(EndTreeUpdate));
        }
        
        /// <summary>
        /// Walks all descendants depth-first and sets each one's Checked. A leaf returns false, and
        /// so does every node above it, so the early return never fires and the whole subtree is
        /// always visited.
        /// </summary>
        private bool SetNodeCheckedRecursive(TreeNode parent, bool isChecked)
        {
            if(parent.Nodes.Count == 0)
                return false;
            foreach(TreeNode node in parent.Nodes){
                node.Checked=isChecked;
                if(SetNodeCheckedRecursive(node,isChecked))
                    return true;
            }
            
            return false;
        }
        
        
        /// <summary>
        /// Each mode handler only records CurrentStep. The page list is rebuilt later, when the
        /// mode page is left in OnWizardPageChanging.
        /// </summary>
        private void OnModeOneSelected(object sender, EventArgs e)
        {
            CurrentStep=StringTable.JoM3MDTR3h(11164);
        }
        
        private void OnModeTwoSelected(object sender, EventArgs e)
        {
            CurrentStep=StringTable.JoM3MDTR3h(15702);
        }
        
        private void OnModeThreeSelected(object sender, EventArgs e)
        {
            CurrentStep=StringTable.JoM3MDTR3h(15760);
        }
        private void OnModeFourSelected(object sender, EventArgs e)
        {
            CurrentStep=StringTable.JoM3MDTR3h(15688);
        }
        
        private void OnModeFiveSelected(object sender, EventArgs e)
        {
            CurrentStep=StringTable.JoM3MDTR3h(15738);
        }
        
        private void OnModeSixSelected(object sender, EventArgs e)
        {
            CurrentStep=StringTable.JoM3MDTR3h(15714);
        }
        
        /// <summary>
        /// In the mode for 15688, the folder value of TargetType opens a folder picker and any
        /// other value opens a file picker with a filter. Every other mode always picks a folder.
        /// OutputFolder then holds either a folder or a file path. If the dialog is cancelled, both
        /// OutputFolder and the text box keep their old values.
        /// </summary>
        private void BrowseForTarget(object sender, EventArgs e)
        {
            if(CurrentStep==StringTable.JoM3MDTR3h(15688)){
                if(TargetType==StringTable.JoM3MDTR3h(11186)){
                    FolderBrowserDialog ob=new FolderBrowserDialog();
                    DialogResult result = ob.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        OutputFolder = ob.SelectedPath;
                        txtTargetFormatLocation.Text=OutputFolder;
                    }
                }else{
                    OpenFileDialog openFileDialog = new OpenFileDialog(); 
                    openFileDialog.Filter = StringTable.JoM3MDTR3h(15442); 
                    DialogResult result = openFileDialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        OutputFolder=openFileDialog.FileName;
                        txtTargetFormatLocation.Text=OutputFolder;
                    }
                } 
            }else{
                FolderBrowserDialog ob = new FolderBrowserDialog(); 
                DialogResult result = ob.ShowDialog();
                if (result == DialogResult.OK)
                {
                    OutputFolder = ob.SelectedPath;
                    txtTargetFormatLocation.Text=OutputFolder;
                }
            }
        }
        
        private void OnCloseClicked(object sender, EventArgs e)
        {
            this.Close();
        }
        
        private void OnSecondPanelPaint(object sender, PaintEventArgs e)
        {
        }
        
        /// <summary>
        /// Whichever of the two checkbox handlers fires, exactly one of the local and remote group
        /// boxes ends up enabled, following that checkbox's state.
        /// </summary>
        private void UpdateLocalServerControlsEnabled(object sender, EventArgs e)
        {
            if(chkLocalServer.Checked){
                grpLocalServerInfo.Enabled=true;
                grpRemoteServerInfo.Enabled=false;
            }else{
                grpLocalServerInfo.Enabled=false;
                grpRemoteServerInfo.Enabled=true;
            }
        }
        
        private void UpdateRemoteServerControlsEnabled(object sender, EventArgs e)
        {
            if(chkRemoteServer.Checked){
                grpLocalServerInfo.Enabled=false;
                grpRemoteServerInfo.Enabled=true;
            }else{
                grpLocalServerInfo.Enabled=true;
                grpRemoteServerInfo.Enabled=false;
            }
        }
        
        /// <summary>
        /// Opens the help address through the shell only when both ProductInfo and its help URL are
        /// set.
        /// </summary>
        private void OpenHelpPage(object sender, EventArgs e)
        {
            if(ProductInfo!=null && ProductInfo.pd_helpurl!=null){
                System.Diagnostics.Process.Start(ProductInfo.pd_helpurl);
            }
        }
        
        private void OnExitClicked(object sender, EventArgs e)
        {
            this.Close();
		}
        
        /// <summary>
        /// Calls BrowseSourceFile with null arguments; that method does not read them.
        /// </summary>
        private void OnNextStepRequested(object sender, EventArgs e)
        {
            this.BrowseSourceFile(null,null);
        }
        
        private void OpenHelpLink(object sender, EventArgs e)
        {
            if(ProductInfo!=null && ProductInfo.pd_helpurl!=null){
                System.Diagnostics.Process.Start(ProductInfo.pd_helpurl);
            }
        }
        
        /// <summary>
        /// Shows the about box as a modal dialog and disposes it once it closes. HandleFormClosed
        /// is attached to its FormClosed event.
        /// </summary>
        private void ShowAboutBox(object sender, EventArgs e)
        {
            AboutBox ab = new AboutBox();
            ab.StartPosition=FormStartPosition.CenterParent;
            ab.ProductInfo=ProductInfo;
            ab.License=LicenseInfo;
            ab.FormClosed+=new FormClosedEventHandler(HandleFormClosed);
            ab.ShowDialog();
            ab.Dispose();
        }
        
        /// <summary>
        /// Shows the activation form as a modal dialog with the product and licence objects.
        /// HandleFormClosedLogged runs when it closes. The form is not disposed here.
        /// </summary>
        private void ShowActivationForm(object sender, EventArgs e)
        {
            ActivationForm af = new ActivationForm();
            af.StartPosition=FormStartPosition.CenterParent;
            af.pd=ProductInfo;
            af.lc=LicenseInfo;
            af.FormClosed+=new FormClosedEventHandler(HandleFormClosedLogged);
            af.ShowDialog();
        }
        
        private void OpenPurchasePage(object sender, EventArgs e)
        {
            if(ProductInfo!=null && ProductInfo.pd_buyurl!=null){
				System.Diagnostics.Process.Start(ProductInfo.pd_buyurl);
            }
        }
        
        /// <summary>
        /// BrowseForTarget and ExportToAccess both read TargetType. With the folder value,
        /// ExportToAccess creates a new .accdb file. With the file value, set below, it opens the
        /// chosen file.
        /// </summary>
        private void SetFolderTargetMode(object sender, EventArgs e)
        {
            TargetType=StringTable.JoM3MDTR3h(11186);
        }
        
        private void SetFileTargetMode(object sender, EventArgs e)
        {
            TargetType=StringTable.JoM3MDTR3h(17634);
        }
        
        /// <summary>
        /// Sets ImportMode and the window title from the result of software_activation(). The value
        /// stored in the else branch is the one that other code compares against to apply limits,
        /// such as the 30-row cap per table in the exporters. Any exception from these assignments
        /// is shown in a message box.
        /// </summary>
        private void software_activation_status()
        {
            if(software_activation()){
                try{
                    ImportMode=StringTable.JoM3MDTR3h(11336);
                    this.Text= StringTable.JoM3MDTR3h(17654);
                }catch(Exception message){
                    MessageBox.Show(message.Message);
                }
            }else{
                try{
                     ImportMode=StringTable.JoM3MDTR3h(11174);
                     this.Text= StringTable.JoM3MDTR3h(17764);
                 }catch(Exception message){
                    MessageBox.Show(message.Message);
                 }
            }
        }
        
        /// <summary>
        /// Shows the evaluation dialog only when ImportMode holds the non-activated value. It opens
        /// modally, owned by this form.
        /// </summary>
        private void ShowEvaluationDialog()
        {
            if(ImportMode==StringTable.JoM3MDTR3h(11174)){
                 EvaluationsDlg ed = new EvaluationsDlg();
                 ed.Owner=this;
                 ed.ProductInfo=ProductInfo;
                 ed.StartPosition=FormStartPosition.CenterParent;
                 ed.FormClosed+=new FormClosedEventHandler(OnEvaluationFormClosed);
                 ed.ShowDialog();
             }
        }
        
        private static void OnAboutFormClosed(object sender, FormClosedEventArgs e)
        {
        }
        
        private static void OnEvaluationFormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Prepares the progress view. Both status labels get the same text, Refresh repaints the
        /// labels and grid at once rather than waiting for the message loop, and the tree is
        /// locked.
        /// </summary>
        private void ShowConversionProgress(){
    	    LoadingLabel.Visible=true;
			ConnectionLabel.Text=SourceConnectionString;
			RowProgressLabel.Text=StringTable.JoM3MDTR3h(14984);
			LoadingLabel.Text=StringTable.JoM3MDTR3h(14984);
			RowProgressLabel.Refresh();
			LoadingLabel.Refresh();
           this.ResultList.Refresh();
           TableTree.Enabled=false;
		}
    }
}
