namespace MSSQLDatabaseConverter
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private AdvancedWizardControl.Wizard.AdvancedWizard MigrationWizard;
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage welcomePage;
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage ResultPage;
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage SetupPage;
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage ActivationPage;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.TextBox PathTextBox;
        private System.Windows.Forms.Label pathLabel;
        private System.Windows.Forms.Panel treePanel;
        private System.Windows.Forms.TreeView tableTree;
        private BrightIdeasSoftware.FastObjectListView ResultList;
        private System.Windows.Forms.ImageList treeImages;
        private System.Windows.Forms.RadioButton windowsAuthRadio;
        private System.Windows.Forms.RadioButton sqlAuthRadio;
        private System.Windows.Forms.RadioButton mySqlRadio;
        private System.Windows.Forms.RadioButton sqlServerRadio;
        private System.Windows.Forms.RadioButton accessRadio;
        private System.Windows.Forms.RadioButton excelRadio;
        private System.Windows.Forms.PictureBox logoPicture;
        private System.Windows.Forms.PictureBox statusIconPicture;
        private System.Windows.Forms.PictureBox arrowPicture;
        private System.Windows.Forms.PictureBox headerPicture;
        private System.Windows.Forms.PictureBox footerPicture;
        private System.Windows.Forms.PictureBox spinnerPicture;
        private System.Windows.Forms.TableLayoutPanel buttonLayout;
        private System.Windows.Forms.PictureBox helpPicture;
        private System.Windows.Forms.Label ErrorLabel;
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage wizardPage;
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage confirmPage;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.TextBox passwordTextBox;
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
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage summaryPage;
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
        private System.Windows.Forms.Label progressLabel;
        private System.Windows.Forms.Label errorLabel;
        private AdvancedWizardControl.WizardPages.AdvancedWizardPage IntroPage;
        private System.Windows.Forms.Panel licensePanel;
        private System.Windows.Forms.RadioButton acceptLicenseRadio;
        private System.Windows.Forms.RadioButton declineLicenseRadio;
        private System.Windows.Forms.Panel trialPanel;
        private System.Windows.Forms.Label trialLabel;
        private System.Windows.Forms.Label serialLabel;
        private System.Windows.Forms.Label expiryLabel;
        private System.Windows.Forms.Label licenseLabel;
        private System.Windows.Forms.TextBox serialTextBox;
        private System.Windows.Forms.TextBox companyTextBox;
        private System.Windows.Forms.TextBox emailTextBox;
        private System.Windows.Forms.TextBox licenseKeyTextBox;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label emailLabel;
        private System.Windows.Forms.Label companyLabel;
        private System.Windows.Forms.PictureBox licensePicture;
        private System.Windows.Forms.Panel fieldsPanel;
        private System.Windows.Forms.Panel optionsPanel;
        private System.Windows.Forms.Panel LoadingPanel;
        private System.Windows.Forms.Label connectLabel;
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
        private Product product;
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
        private object selectedTag;
        private string FileName;
        private bool IsTreeLoaded;
        private bool IsSqlConnected;
        private MySql.Data.MySqlClient.MySqlConnection MySqlSource;
        private System.Data.SqlClient.SqlConnection SourceConnection;
        private string BlankText;
        private bool IsMySqlConnected;
        private bool IsExpandComplete;
        private bool isLicensed;
        private bool IsConnectionChecked;
        private string ConnectionError;
        private string statusMessage;
        private string TargetType;
        private NodeModels.TreeDataHolder CurrentTable;
        private static System.Windows.Forms.FormClosedEventHandler evaluationsClosedHandler;
        private static System.Windows.Forms.FormClosedEventHandler trialFormClosed;
        private static System.Windows.Forms.FormClosedEventHandler licenseFormClosed;
        private static System.Windows.Forms.FormClosedEventHandler wizardFormClosed;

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
    }
}
