namespace MSSQLDatabaseConverter
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private AdvancedWizardControl.Wizard.AdvancedWizard MigrationWizard;
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage wizardPageMySQLServer;
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage wizardPageSelectDestinationFormat;
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage wizardPageSelectdatabases;
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage wizardPageServerDetails;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.TextBox txtTargetFormatLocation;
        private System.Windows.Forms.Label pathLabel;
        private System.Windows.Forms.Panel treePanel;
        private System.Windows.Forms.TreeView TableTree;
        private BrightIdeasSoftware.FastObjectListView ResultList;
        private System.Windows.Forms.ImageList treeImages;
        private System.Windows.Forms.RadioButton chkLocalServer;
        private System.Windows.Forms.RadioButton chkRemoteServer;
        private System.Windows.Forms.RadioButton mySqlRadio;
        private System.Windows.Forms.RadioButton sqlServerRadio;
        private System.Windows.Forms.RadioButton accessRadio;
        private System.Windows.Forms.RadioButton excelRadio;
        private System.Windows.Forms.PictureBox logoPicture;
        private System.Windows.Forms.PictureBox pic_spreadsheet;
        private System.Windows.Forms.PictureBox arrowPicture;
        private System.Windows.Forms.PictureBox headerPicture;
        private System.Windows.Forms.PictureBox footerPicture;
        private System.Windows.Forms.PictureBox spinnerPicture;
        private System.Windows.Forms.TableLayoutPanel buttonLayout;
        private System.Windows.Forms.PictureBox helpPicture;
        private System.Windows.Forms.Label ErrorLabel;
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage wizardPageProgress;
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage wizardPageSelectAccessFileFolder;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.TextBox txtLocalServerPw;
        private System.Windows.Forms.Label userLabel;
        private System.Windows.Forms.Label RowProgressLabel;
        private System.Windows.Forms.ProgressBar CopyProgress;
        private System.Windows.Forms.Label CurrentTableLabel;
        private System.Windows.Forms.Label percentLabel;
        private System.Windows.Forms.Label elapsedLabel;
        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.PictureBox bannerPicture;
        private System.Windows.Forms.Label CurrentTargetLabel;
        private System.Windows.Forms.Label ConnectionLabel;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label subtitleLabel;
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage wizardPageFinish;
        private System.Windows.Forms.Label summaryLabel;
        private System.Windows.Forms.TextBox PasswordTextBox;
        private System.Windows.Forms.TextBox DatabaseTextBox;
        private System.Windows.Forms.TextBox UserTextBox;
        private System.Windows.Forms.TextBox PortTextBox;
        private System.Windows.Forms.TextBox ServerTextBox;
        private System.Windows.Forms.Label hostLabel;
        private System.Windows.Forms.Label portLabel;
        private System.Windows.Forms.Label databaseLabel;
        private System.Windows.Forms.Label tableCountLabel;
        private System.Windows.Forms.Label rowCountLabel;
        private System.Windows.Forms.Label tablesLabel;
        private System.Windows.Forms.Label schemaLabel;
        private System.Windows.Forms.Label lblMSSQLLog;
        private System.Windows.Forms.Label errorLabel;
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage wizardPageStart;
        private System.Windows.Forms.Panel licensePanel;
        private System.Windows.Forms.RadioButton acceptLicenseRadio;
        private System.Windows.Forms.RadioButton declineLicenseRadio;
        private System.Windows.Forms.Panel trialPanel;
        private System.Windows.Forms.Label trialLabel;
        private System.Windows.Forms.Label serialLabel;
        private System.Windows.Forms.Label expiryLabel;
        private System.Windows.Forms.Label licenseLabel;
        private System.Windows.Forms.TextBox txtLocalServerPort;
        private System.Windows.Forms.TextBox txtLocalServerHost;
        private System.Windows.Forms.TextBox txtLocalServerLogin;
        private System.Windows.Forms.TextBox txtRemoteServer;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label emailLabel;
        private System.Windows.Forms.Label companyLabel;
        private System.Windows.Forms.PictureBox licensePicture;
        private System.Windows.Forms.Panel grpLocalServerInfo;
        private System.Windows.Forms.Panel grpRemoteServerInfo;
        private System.Windows.Forms.Panel LoadingPanel;
        private System.Windows.Forms.Label lblServerInfo;
        private MRG.Controls.UI.LoadingCircle connectSpinner;
        private System.Windows.Forms.Panel progressPanel;
        private MRG.Controls.UI.LoadingCircle progressSpinner;
        private System.Windows.Forms.Label waitLabel;
        private System.Windows.Forms.Label finishLabel;
        private System.Windows.Forms.ToolStripMenuItem newMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private System.Windows.Forms.Label LoadingLabel;
        private System.Windows.Forms.Panel modePanel;
        private System.Windows.Forms.RadioButton fullModeRadio;
        private System.Windows.Forms.RadioButton quickModeRadio;
        private string SourceFilePath;
        private string OutputFolder;
        private string targetFilePath;
        private string CurrentStep;
        private string ImportMode;
        private string encryptedLicense;
        public Lisense LicenseInfo;
        private Product ProductInfo;
        private string productKey;
        private string registryKeyPath;
        private System.Data.DataSet dataSet;
        private string DatabaseName;
        private System.Windows.Forms.TreeNode RootNode;
        private string outputBuffer;
        private ADODB.Connection oleDbConnection;
        private string AccessConnectionString;
        private System.ComponentModel.BackgroundWorker conversionWorker;
        private System.Collections.Generic.List<NodeModels.TreeDataHolder> TableList;
        private AdvancedWizardControl.EventArguments.WizardEventArgs pageChangeArgs;
        private object pageChangeSender;
        private string FileName;
        private bool IsTreeLoaded;
        private bool IsSqlConnected;
        private MySql.Data.MySqlClient.MySqlConnection MySqlTarget;
        private System.Data.SqlClient.SqlConnection SourceConnection;
        private string SourceConnectionString;
        private bool IsMySqlConnected;
        private bool IsExpandComplete;
        private bool isLicensed;
        private bool IsConnectionChecked;
        private string ConnectionError;
        private string ImportErrors;
        private string TargetType;
        private NodeModels.TreeDataHolder CurrentTable;
        private static System.Windows.Forms.FormClosedEventHandler evaluationsClosedHandler;
        private static System.Windows.Forms.FormClosedEventHandler trialFormClosed;
        private static System.Windows.Forms.FormClosedEventHandler licenseFormClosed;
        private static System.Windows.Forms.FormClosedEventHandler wizardFormClosed;
        private System.Windows.Forms.ToolStripMenuItem activationMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpTopicsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onlineHelpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem purchaseMenuItem;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.Label formatLabel;
        private System.Windows.Forms.RadioButton mdbRadio;
        private System.Windows.Forms.RadioButton accessFileRadio;
        private System.Windows.Forms.RadioButton sqlScriptRadio;
        private System.Windows.Forms.RadioButton xmlRadio;
        private System.Windows.Forms.RadioButton folderRadio;
        private System.Windows.Forms.RadioButton fileRadio;
        private System.Windows.Forms.Label mySqlServerLabel;
        private System.Windows.Forms.Label mySqlPortLabel;
        private System.Windows.Forms.Label mySqlDatabaseLabel;
        private System.Windows.Forms.Label mySqlUserLabel;
        private System.Windows.Forms.Label mySqlPasswordLabel;
        private string server;
        private string SqlServerStrConn;
        private string SourceType;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpTopicsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.purchaseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MigrationWizard = new AdvancedWizardControl.Wizard.AdvancedWizard();
            this.ErrorLabel = new System.Windows.Forms.Label();
            this.wizardPageStart = new AdvancedWizardControl.WizardPages.AdvancedWizardPage();
            this.wizardPageServerDetails = new AdvancedWizardControl.WizardPages.AdvancedWizardPage();
            this.wizardPageSelectdatabases = new AdvancedWizardControl.WizardPages.AdvancedWizardPage();
            this.wizardPageSelectDestinationFormat = new AdvancedWizardControl.WizardPages.AdvancedWizardPage();
            this.wizardPageSelectAccessFileFolder = new AdvancedWizardControl.WizardPages.AdvancedWizardPage();
            this.wizardPageMySQLServer = new AdvancedWizardControl.WizardPages.AdvancedWizardPage();
            this.wizardPageProgress = new AdvancedWizardControl.WizardPages.AdvancedWizardPage();
            this.wizardPageFinish = new AdvancedWizardControl.WizardPages.AdvancedWizardPage();
            this.titleLabel = new System.Windows.Forms.Label();
            this.subtitleLabel = new System.Windows.Forms.Label();
            this.chkLocalServer = new System.Windows.Forms.RadioButton();
            this.grpLocalServerInfo = new System.Windows.Forms.Panel();
            this.hostLabel = new System.Windows.Forms.Label();
            this.txtLocalServerHost = new System.Windows.Forms.TextBox();
            this.portLabel = new System.Windows.Forms.Label();
            this.txtLocalServerPort = new System.Windows.Forms.TextBox();
            this.userLabel = new System.Windows.Forms.Label();
            this.txtLocalServerLogin = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.txtLocalServerPw = new System.Windows.Forms.TextBox();
            this.chkRemoteServer = new System.Windows.Forms.RadioButton();
            this.grpRemoteServerInfo = new System.Windows.Forms.Panel();
            this.txtRemoteServer = new System.Windows.Forms.TextBox();
            this.lblServerInfo = new System.Windows.Forms.Label();
            this.ResultList = new BrightIdeasSoftware.FastObjectListView();
            this.TableTree = new System.Windows.Forms.TreeView();
            this.LoadingPanel = new System.Windows.Forms.Panel();
            this.connectSpinner = new MRG.Controls.UI.LoadingCircle();
            this.LoadingLabel = new System.Windows.Forms.Label();
            this.formatLabel = new System.Windows.Forms.Label();
            this.accessRadio = new System.Windows.Forms.RadioButton();
            this.mdbRadio = new System.Windows.Forms.RadioButton();
            this.mySqlRadio = new System.Windows.Forms.RadioButton();
            this.accessFileRadio = new System.Windows.Forms.RadioButton();
            this.sqlScriptRadio = new System.Windows.Forms.RadioButton();
            this.xmlRadio = new System.Windows.Forms.RadioButton();
            this.modePanel = new System.Windows.Forms.Panel();
            this.pathLabel = new System.Windows.Forms.Label();
            this.txtTargetFormatLocation = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.folderRadio = new System.Windows.Forms.RadioButton();
            this.fileRadio = new System.Windows.Forms.RadioButton();
            this.pic_spreadsheet = new System.Windows.Forms.PictureBox();
            this.mySqlServerLabel = new System.Windows.Forms.Label();
            this.ServerTextBox = new System.Windows.Forms.TextBox();
            this.mySqlPortLabel = new System.Windows.Forms.Label();
            this.PortTextBox = new System.Windows.Forms.TextBox();
            this.mySqlDatabaseLabel = new System.Windows.Forms.Label();
            this.DatabaseTextBox = new System.Windows.Forms.TextBox();
            this.mySqlUserLabel = new System.Windows.Forms.Label();
            this.UserTextBox = new System.Windows.Forms.TextBox();
            this.mySqlPasswordLabel = new System.Windows.Forms.Label();
            this.PasswordTextBox = new System.Windows.Forms.TextBox();
            this.ConnectionLabel = new System.Windows.Forms.Label();
            this.CurrentTableLabel = new System.Windows.Forms.Label();
            this.CurrentTargetLabel = new System.Windows.Forms.Label();
            this.CopyProgress = new System.Windows.Forms.ProgressBar();
            this.RowProgressLabel = new System.Windows.Forms.Label();
            this.lblMSSQLLog = new System.Windows.Forms.Label();
            this.summaryLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.toolsMenuItem,
            this.helpMenuItem});
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Text = "&File";
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Text = "E&xit";
            this.exitMenuItem.Click += new System.EventHandler(this.OnExitClicked);
            // 
            // toolsMenuItem
            // 
            this.toolsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.activationMenuItem});
            this.toolsMenuItem.Name = "toolsMenuItem";
            this.toolsMenuItem.Text = "&Tools";
            // 
            // activationMenuItem
            // 
            this.activationMenuItem.Name = "activationMenuItem";
            this.activationMenuItem.Text = "&Activation...";
            this.activationMenuItem.Click += new System.EventHandler(this.ShowActivationForm);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpTopicsMenuItem,
            this.onlineHelpMenuItem,
            this.purchaseMenuItem,
            this.aboutMenuItem});
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.Text = "&Help";
            // 
            // helpTopicsMenuItem
            // 
            this.helpTopicsMenuItem.Name = "helpTopicsMenuItem";
            this.helpTopicsMenuItem.Text = "Help &Topics";
            this.helpTopicsMenuItem.Click += new System.EventHandler(this.OpenHelpPage);
            // 
            // onlineHelpMenuItem
            // 
            this.onlineHelpMenuItem.Name = "onlineHelpMenuItem";
            this.onlineHelpMenuItem.Text = "&Online Help";
            this.onlineHelpMenuItem.Click += new System.EventHandler(this.OpenHelpLink);
            // 
            // purchaseMenuItem
            // 
            this.purchaseMenuItem.Name = "purchaseMenuItem";
            this.purchaseMenuItem.Text = "&Purchase";
            this.purchaseMenuItem.Click += new System.EventHandler(this.OpenPurchasePage);
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Text = "&About";
            this.aboutMenuItem.Click += new System.EventHandler(this.ShowAboutBox);
            // 
            // MigrationWizard
            // 
            this.MigrationWizard.WizardPages.Add(this.wizardPageStart);
            this.MigrationWizard.WizardPages.Add(this.wizardPageServerDetails);
            this.MigrationWizard.WizardPages.Add(this.wizardPageSelectdatabases);
            this.MigrationWizard.WizardPages.Add(this.wizardPageSelectDestinationFormat);
            this.MigrationWizard.WizardPages.Add(this.wizardPageSelectAccessFileFolder);
            this.MigrationWizard.WizardPages.Add(this.wizardPageMySQLServer);
            this.MigrationWizard.WizardPages.Add(this.wizardPageProgress);
            this.MigrationWizard.WizardPages.Add(this.wizardPageFinish);
            this.MigrationWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MigrationWizard.FinishButtonEnabled = false;
            this.MigrationWizard.Name = "MigrationWizard";
            this.MigrationWizard.Next += new System.EventHandler<AdvancedWizardControl.EventArguments.WizardEventArgs>(this.OnWizardPageChanging);
            this.MigrationWizard.Back += new System.EventHandler<AdvancedWizardControl.EventArguments.WizardEventArgs>(this.ConfirmLeavingPageTwo);
            this.MigrationWizard.Finish += new System.EventHandler<AdvancedWizardControl.EventArguments.WizardEventArgs>(this.ConfirmPageChange);
            this.MigrationWizard.Finished += new System.EventHandler(this.OnCloseClicked);
            this.MigrationWizard.Cancel += new System.EventHandler(this.ConfirmExit);
            this.MigrationWizard.Help += new System.EventHandler<AdvancedWizardControl.EventArguments.WizardPageEventArgs>(this.ShowPageMessage);
            // 
            // ErrorLabel
            // 
            this.ErrorLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ErrorLabel.ForeColor = System.Drawing.Color.Firebrick;
            this.ErrorLabel.Name = "ErrorLabel";
            this.ErrorLabel.Size = new System.Drawing.Size(926, 20);
            // 
            // wizardPageStart
            // 
            this.wizardPageStart.Controls.Add(this.titleLabel);
            this.wizardPageStart.Controls.Add(this.subtitleLabel);
            this.wizardPageStart.Name = "wizardPageStart";
            // 
            // wizardPageServerDetails
            // 
            this.wizardPageServerDetails.Controls.Add(this.chkLocalServer);
            this.wizardPageServerDetails.Controls.Add(this.grpLocalServerInfo);
            this.wizardPageServerDetails.Controls.Add(this.chkRemoteServer);
            this.wizardPageServerDetails.Controls.Add(this.grpRemoteServerInfo);
            this.wizardPageServerDetails.Controls.Add(this.lblServerInfo);
            this.wizardPageServerDetails.Name = StringLookup.StringTable.JoM3MDTR3h(3968);
            // 
            // wizardPageSelectdatabases
            // 
            this.wizardPageSelectdatabases.Controls.Add(this.ResultList);
            this.wizardPageSelectdatabases.Controls.Add(this.TableTree);
            this.wizardPageSelectdatabases.Controls.Add(this.LoadingPanel);
            this.wizardPageSelectdatabases.Name = StringLookup.StringTable.JoM3MDTR3h(7982);
            // 
            // wizardPageSelectDestinationFormat
            // 
            this.wizardPageSelectDestinationFormat.Controls.Add(this.formatLabel);
            this.wizardPageSelectDestinationFormat.Controls.Add(this.accessRadio);
            this.wizardPageSelectDestinationFormat.Controls.Add(this.mdbRadio);
            this.wizardPageSelectDestinationFormat.Controls.Add(this.mySqlRadio);
            this.wizardPageSelectDestinationFormat.Controls.Add(this.accessFileRadio);
            this.wizardPageSelectDestinationFormat.Controls.Add(this.sqlScriptRadio);
            this.wizardPageSelectDestinationFormat.Controls.Add(this.xmlRadio);
            this.wizardPageSelectDestinationFormat.Controls.Add(this.modePanel);
            this.wizardPageSelectDestinationFormat.Name = StringLookup.StringTable.JoM3MDTR3h(6804);
            // 
            // wizardPageSelectAccessFileFolder
            // 
            this.wizardPageSelectAccessFileFolder.Controls.Add(this.pathLabel);
            this.wizardPageSelectAccessFileFolder.Controls.Add(this.txtTargetFormatLocation);
            this.wizardPageSelectAccessFileFolder.Controls.Add(this.browseButton);
            this.wizardPageSelectAccessFileFolder.Controls.Add(this.folderRadio);
            this.wizardPageSelectAccessFileFolder.Controls.Add(this.fileRadio);
            this.wizardPageSelectAccessFileFolder.Controls.Add(this.pic_spreadsheet);
            this.wizardPageSelectAccessFileFolder.Name = StringLookup.StringTable.JoM3MDTR3h(6212);
            // 
            // wizardPageMySQLServer
            // 
            this.wizardPageMySQLServer.Controls.Add(this.mySqlServerLabel);
            this.wizardPageMySQLServer.Controls.Add(this.ServerTextBox);
            this.wizardPageMySQLServer.Controls.Add(this.mySqlPortLabel);
            this.wizardPageMySQLServer.Controls.Add(this.PortTextBox);
            this.wizardPageMySQLServer.Controls.Add(this.mySqlDatabaseLabel);
            this.wizardPageMySQLServer.Controls.Add(this.DatabaseTextBox);
            this.wizardPageMySQLServer.Controls.Add(this.mySqlUserLabel);
            this.wizardPageMySQLServer.Controls.Add(this.UserTextBox);
            this.wizardPageMySQLServer.Controls.Add(this.mySqlPasswordLabel);
            this.wizardPageMySQLServer.Controls.Add(this.PasswordTextBox);
            this.wizardPageMySQLServer.Name = StringLookup.StringTable.JoM3MDTR3h(8394);
            // 
            // wizardPageProgress
            // 
            this.wizardPageProgress.Controls.Add(this.ConnectionLabel);
            this.wizardPageProgress.Controls.Add(this.CurrentTableLabel);
            this.wizardPageProgress.Controls.Add(this.CurrentTargetLabel);
            this.wizardPageProgress.Controls.Add(this.CopyProgress);
            this.wizardPageProgress.Controls.Add(this.RowProgressLabel);
            this.wizardPageProgress.Controls.Add(this.lblMSSQLLog);
            this.wizardPageProgress.Name = StringLookup.StringTable.JoM3MDTR3h(5112);
            // 
            // wizardPageFinish
            // 
            this.wizardPageFinish.Controls.Add(this.summaryLabel);
            this.wizardPageFinish.Name = "wizardPageFinish";
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Location = new System.Drawing.Point(20, 20);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Text = "Welcome";
            this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            // 
            // subtitleLabel
            // 
            this.subtitleLabel.AutoSize = true;
            this.subtitleLabel.Location = new System.Drawing.Point(20, 60);
            this.subtitleLabel.Name = "subtitleLabel";
            this.subtitleLabel.Text = "This wizard copies the tables of a Microsoft SQL Server database into Microsoft Access, SQL script files, XML or a MySQL server.\r\n\r\nClick Next to begin.";
            // 
            // chkLocalServer
            // 
            this.chkLocalServer.Location = new System.Drawing.Point(20, 15);
            this.chkLocalServer.Name = "chkLocalServer";
            this.chkLocalServer.Size = new System.Drawing.Size(300, 24);
            this.chkLocalServer.Text = "Local SQL Server";
            this.chkLocalServer.Checked = true;
            this.chkLocalServer.CheckedChanged += new System.EventHandler(this.UpdateLocalServerControlsEnabled);
            // 
            // grpLocalServerInfo
            // 
            this.grpLocalServerInfo.Controls.Add(this.hostLabel);
            this.grpLocalServerInfo.Controls.Add(this.txtLocalServerHost);
            this.grpLocalServerInfo.Controls.Add(this.portLabel);
            this.grpLocalServerInfo.Controls.Add(this.txtLocalServerPort);
            this.grpLocalServerInfo.Controls.Add(this.userLabel);
            this.grpLocalServerInfo.Controls.Add(this.txtLocalServerLogin);
            this.grpLocalServerInfo.Controls.Add(this.passwordLabel);
            this.grpLocalServerInfo.Controls.Add(this.txtLocalServerPw);
            this.grpLocalServerInfo.Location = new System.Drawing.Point(40, 45);
            this.grpLocalServerInfo.Name = "grpLocalServerInfo";
            this.grpLocalServerInfo.Size = new System.Drawing.Size(520, 125);
            this.grpLocalServerInfo.Paint += new System.Windows.Forms.PaintEventHandler(this.OnFirstPanelPaint);
            // 
            // hostLabel
            // 
            this.hostLabel.AutoSize = true;
            this.hostLabel.Location = new System.Drawing.Point(0, 8);
            this.hostLabel.Name = "hostLabel";
            this.hostLabel.Text = "Server:";
            // 
            // txtLocalServerHost
            // 
            this.txtLocalServerHost.Location = new System.Drawing.Point(120, 5);
            this.txtLocalServerHost.Name = "txtLocalServerHost";
            this.txtLocalServerHost.Size = new System.Drawing.Size(300, 20);
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Location = new System.Drawing.Point(0, 38);
            this.portLabel.Name = "portLabel";
            this.portLabel.Text = "Port:";
            // 
            // txtLocalServerPort
            // 
            this.txtLocalServerPort.Location = new System.Drawing.Point(120, 35);
            this.txtLocalServerPort.Name = "txtLocalServerPort";
            this.txtLocalServerPort.Size = new System.Drawing.Size(300, 20);
            this.txtLocalServerPort.Text = "1433";
            // 
            // userLabel
            // 
            this.userLabel.AutoSize = true;
            this.userLabel.Location = new System.Drawing.Point(0, 68);
            this.userLabel.Name = "userLabel";
            this.userLabel.Text = "Login:";
            // 
            // txtLocalServerLogin
            // 
            this.txtLocalServerLogin.Location = new System.Drawing.Point(120, 65);
            this.txtLocalServerLogin.Name = "txtLocalServerLogin";
            this.txtLocalServerLogin.Size = new System.Drawing.Size(300, 20);
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(0, 98);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Text = "Password:";
            // 
            // txtLocalServerPw
            // 
            this.txtLocalServerPw.Location = new System.Drawing.Point(120, 95);
            this.txtLocalServerPw.Name = "txtLocalServerPw";
            this.txtLocalServerPw.Size = new System.Drawing.Size(300, 20);
            this.txtLocalServerPw.PasswordChar = '*';
            // 
            // chkRemoteServer
            // 
            this.chkRemoteServer.Location = new System.Drawing.Point(20, 185);
            this.chkRemoteServer.Name = "chkRemoteServer";
            this.chkRemoteServer.Size = new System.Drawing.Size(300, 24);
            this.chkRemoteServer.Text = "Connection string";
            this.chkRemoteServer.CheckedChanged += new System.EventHandler(this.UpdateRemoteServerControlsEnabled);
            // 
            // grpRemoteServerInfo
            // 
            this.grpRemoteServerInfo.Controls.Add(this.txtRemoteServer);
            this.grpRemoteServerInfo.Enabled = false;
            this.grpRemoteServerInfo.Location = new System.Drawing.Point(40, 215);
            this.grpRemoteServerInfo.Name = "grpRemoteServerInfo";
            this.grpRemoteServerInfo.Size = new System.Drawing.Size(820, 35);
            this.grpRemoteServerInfo.Paint += new System.Windows.Forms.PaintEventHandler(this.OnSecondPanelPaint);
            // 
            // txtRemoteServer
            // 
            this.txtRemoteServer.Location = new System.Drawing.Point(0, 5);
            this.txtRemoteServer.Name = "txtRemoteServer";
            this.txtRemoteServer.Size = new System.Drawing.Size(800, 20);
            // 
            // lblServerInfo
            // 
            this.lblServerInfo.AutoSize = true;
            this.lblServerInfo.Location = new System.Drawing.Point(20, 270);
            this.lblServerInfo.Name = "lblServerInfo";
            // 
            // ResultList
            // 
            this.ResultList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResultList.Name = "ResultList";
            // 
            // TableTree
            // 
            this.TableTree.CheckBoxes = true;
            this.TableTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.TableTree.HideSelection = false;
            this.TableTree.Name = "TableTree";
            this.TableTree.Size = new System.Drawing.Size(260, 400);
            this.TableTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeNodeChecked);
            this.TableTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnSourceNodeSelected);
            // 
            // LoadingPanel
            // 
            this.LoadingPanel.Controls.Add(this.connectSpinner);
            this.LoadingPanel.Controls.Add(this.LoadingLabel);
            this.LoadingPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.LoadingPanel.Name = "LoadingPanel";
            this.LoadingPanel.Size = new System.Drawing.Size(900, 30);
            this.LoadingPanel.Visible = false;
            // 
            // connectSpinner
            // 
            this.connectSpinner.Location = new System.Drawing.Point(3, 3);
            this.connectSpinner.Name = "connectSpinner";
            this.connectSpinner.Size = new System.Drawing.Size(24, 24);
            // 
            // LoadingLabel
            // 
            this.LoadingLabel.AutoSize = true;
            this.LoadingLabel.Location = new System.Drawing.Point(32, 8);
            this.LoadingLabel.Name = "LoadingLabel";
            // 
            // formatLabel
            // 
            this.formatLabel.AutoSize = true;
            this.formatLabel.Location = new System.Drawing.Point(20, 15);
            this.formatLabel.Name = "formatLabel";
            this.formatLabel.Text = "Choose the target format:";
            // 
            // accessRadio
            // 
            this.accessRadio.Location = new System.Drawing.Point(40, 45);
            this.accessRadio.Name = "accessRadio";
            this.accessRadio.Size = new System.Drawing.Size(400, 24);
            this.accessRadio.Text = "Microsoft Access database (.accdb)";
            this.accessRadio.Click += new System.EventHandler(this.OnModeOneSelected);
            // 
            // mdbRadio
            // 
            this.mdbRadio.Location = new System.Drawing.Point(40, 75);
            this.mdbRadio.Name = "mdbRadio";
            this.mdbRadio.Size = new System.Drawing.Size(400, 24);
            this.mdbRadio.Text = "Microsoft Access 97-2003 database (.mdb)";
            this.mdbRadio.Click += new System.EventHandler(this.OnModeTwoSelected);
            // 
            // mySqlRadio
            // 
            this.mySqlRadio.Location = new System.Drawing.Point(40, 105);
            this.mySqlRadio.Name = "mySqlRadio";
            this.mySqlRadio.Size = new System.Drawing.Size(400, 24);
            this.mySqlRadio.Text = "MySQL server";
            this.mySqlRadio.Click += new System.EventHandler(this.OnModeThreeSelected);
            // 
            // accessFileRadio
            // 
            this.accessFileRadio.Location = new System.Drawing.Point(40, 135);
            this.accessFileRadio.Name = "accessFileRadio";
            this.accessFileRadio.Size = new System.Drawing.Size(400, 24);
            this.accessFileRadio.Text = "Into an Access file or folder";
            this.accessFileRadio.Click += new System.EventHandler(this.OnModeFourSelected);
            // 
            // sqlScriptRadio
            // 
            this.sqlScriptRadio.Location = new System.Drawing.Point(40, 165);
            this.sqlScriptRadio.Name = "sqlScriptRadio";
            this.sqlScriptRadio.Size = new System.Drawing.Size(400, 24);
            this.sqlScriptRadio.Text = "SQL script files";
            this.sqlScriptRadio.Click += new System.EventHandler(this.OnModeFiveSelected);
            // 
            // xmlRadio
            // 
            this.xmlRadio.Location = new System.Drawing.Point(40, 195);
            this.xmlRadio.Name = "xmlRadio";
            this.xmlRadio.Size = new System.Drawing.Size(400, 24);
            this.xmlRadio.Text = "XML files";
            this.xmlRadio.Click += new System.EventHandler(this.OnModeSixSelected);
            // 
            // modePanel
            // 
            this.modePanel.Location = new System.Drawing.Point(40, 230);
            this.modePanel.Name = "modePanel";
            this.modePanel.Size = new System.Drawing.Size(400, 30);
            // 
            // pathLabel
            // 
            this.pathLabel.AutoSize = true;
            this.pathLabel.Location = new System.Drawing.Point(20, 20);
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.Text = "Output folder:";
            // 
            // txtTargetFormatLocation
            // 
            this.txtTargetFormatLocation.Location = new System.Drawing.Point(20, 45);
            this.txtTargetFormatLocation.Name = "txtTargetFormatLocation";
            this.txtTargetFormatLocation.Size = new System.Drawing.Size(600, 20);
            this.txtTargetFormatLocation.ReadOnly = true;
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(630, 43);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(90, 24);
            this.browseButton.Text = "Browse...";
            this.browseButton.Click += new System.EventHandler(this.BrowseForTarget);
            // 
            // folderRadio
            // 
            this.folderRadio.Location = new System.Drawing.Point(20, 85);
            this.folderRadio.Name = "folderRadio";
            this.folderRadio.Size = new System.Drawing.Size(250, 24);
            this.folderRadio.Text = "Access target: new database in a folder";
            this.folderRadio.Click += new System.EventHandler(this.SetFolderTargetMode);
            // 
            // fileRadio
            // 
            this.fileRadio.Location = new System.Drawing.Point(280, 85);
            this.fileRadio.Name = "fileRadio";
            this.fileRadio.Size = new System.Drawing.Size(250, 24);
            this.fileRadio.Text = "Access target: an existing file";
            this.fileRadio.Click += new System.EventHandler(this.SetFileTargetMode);
            // 
            // pic_spreadsheet
            // 
            this.pic_spreadsheet.Location = new System.Drawing.Point(20, 120);
            this.pic_spreadsheet.Name = "pic_spreadsheet";
            this.pic_spreadsheet.Size = new System.Drawing.Size(64, 64);
            this.pic_spreadsheet.Visible = false;
            // 
            // mySqlServerLabel
            // 
            this.mySqlServerLabel.AutoSize = true;
            this.mySqlServerLabel.Location = new System.Drawing.Point(20, 23);
            this.mySqlServerLabel.Name = "mySqlServerLabel";
            this.mySqlServerLabel.Text = "Server:";
            // 
            // ServerTextBox
            // 
            this.ServerTextBox.Location = new System.Drawing.Point(140, 20);
            this.ServerTextBox.Name = "ServerTextBox";
            this.ServerTextBox.Size = new System.Drawing.Size(300, 20);
            // 
            // mySqlPortLabel
            // 
            this.mySqlPortLabel.AutoSize = true;
            this.mySqlPortLabel.Location = new System.Drawing.Point(20, 53);
            this.mySqlPortLabel.Name = "mySqlPortLabel";
            this.mySqlPortLabel.Text = "Port:";
            // 
            // PortTextBox
            // 
            this.PortTextBox.Location = new System.Drawing.Point(140, 50);
            this.PortTextBox.Name = "PortTextBox";
            this.PortTextBox.Size = new System.Drawing.Size(300, 20);
            this.PortTextBox.Text = "3306";
            // 
            // mySqlDatabaseLabel
            // 
            this.mySqlDatabaseLabel.AutoSize = true;
            this.mySqlDatabaseLabel.Location = new System.Drawing.Point(20, 83);
            this.mySqlDatabaseLabel.Name = "mySqlDatabaseLabel";
            this.mySqlDatabaseLabel.Text = "Database:";
            // 
            // DatabaseTextBox
            // 
            this.DatabaseTextBox.Location = new System.Drawing.Point(140, 80);
            this.DatabaseTextBox.Name = "DatabaseTextBox";
            this.DatabaseTextBox.Size = new System.Drawing.Size(300, 20);
            // 
            // mySqlUserLabel
            // 
            this.mySqlUserLabel.AutoSize = true;
            this.mySqlUserLabel.Location = new System.Drawing.Point(20, 113);
            this.mySqlUserLabel.Name = "mySqlUserLabel";
            this.mySqlUserLabel.Text = "User:";
            // 
            // UserTextBox
            // 
            this.UserTextBox.Location = new System.Drawing.Point(140, 110);
            this.UserTextBox.Name = "UserTextBox";
            this.UserTextBox.Size = new System.Drawing.Size(300, 20);
            // 
            // mySqlPasswordLabel
            // 
            this.mySqlPasswordLabel.AutoSize = true;
            this.mySqlPasswordLabel.Location = new System.Drawing.Point(20, 143);
            this.mySqlPasswordLabel.Name = "mySqlPasswordLabel";
            this.mySqlPasswordLabel.Text = "Password:";
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.Location = new System.Drawing.Point(140, 140);
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.Size = new System.Drawing.Size(300, 20);
            this.PasswordTextBox.PasswordChar = '*';
            // 
            // ConnectionLabel
            // 
            this.ConnectionLabel.AutoSize = true;
            this.ConnectionLabel.Location = new System.Drawing.Point(20, 20);
            this.ConnectionLabel.Name = "ConnectionLabel";
            // 
            // CurrentTableLabel
            // 
            this.CurrentTableLabel.AutoSize = true;
            this.CurrentTableLabel.Location = new System.Drawing.Point(20, 50);
            this.CurrentTableLabel.Name = "CurrentTableLabel";
            // 
            // CurrentTargetLabel
            // 
            this.CurrentTargetLabel.AutoSize = true;
            this.CurrentTargetLabel.Location = new System.Drawing.Point(20, 80);
            this.CurrentTargetLabel.Name = "CurrentTargetLabel";
            // 
            // CopyProgress
            // 
            this.CopyProgress.Location = new System.Drawing.Point(20, 110);
            this.CopyProgress.Name = "CopyProgress";
            this.CopyProgress.Size = new System.Drawing.Size(820, 23);
            // 
            // RowProgressLabel
            // 
            this.RowProgressLabel.AutoSize = true;
            this.RowProgressLabel.Location = new System.Drawing.Point(20, 145);
            this.RowProgressLabel.Name = "RowProgressLabel";
            // 
            // lblMSSQLLog
            // 
            this.lblMSSQLLog.AutoSize = true;
            this.lblMSSQLLog.Location = new System.Drawing.Point(20, 175);
            this.lblMSSQLLog.Name = "lblMSSQLLog";
            // 
            // summaryLabel
            // 
            this.summaryLabel.AutoSize = true;
            this.summaryLabel.Location = new System.Drawing.Point(20, 20);
            this.summaryLabel.Name = "summaryLabel";
            this.summaryLabel.Text = "The conversion has finished. Click Finish to close the wizard.";
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(926, 626);
            this.Controls.Add(this.MigrationWizard);
            this.Controls.Add(this.ErrorLabel);
            this.Controls.Add(this.mainMenu);
            this.MainMenuStrip = this.mainMenu;
            this.Name = "Form1";
            this.Text = "MSSQL Database Converter";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
