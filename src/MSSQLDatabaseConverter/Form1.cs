/*
 * Drives a desktop wizard that loads tables from an Access database and can create new Access
 * files and tables. On load the form adds its four wizard pages and starts a background license
 * check. That check reads cached product XML and an encrypted license from a current-user registry
 * key, or downloads the product XML and caches it there. It then decrypts and decompresses the
 * license, parses both XML texts into ProductInfo and LicenseInfo, sets ImportMode to "Full" or
 * "Trial" and updates the title. ImportDatabase fills TableList with one TreeDataHolder per Access
 * table, each holding that table's rows, and ExecuteCreateTable builds and runs CREATE TABLE
 * statements on a caller-supplied OleDbCommand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Sql;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using AdvancedWizardControl.WizardPages;
using System.Data.SqlClient;
using NodeModels;
using System.Net;
using System.Reflection;
using ADODB;
using DataTable = System.Data.DataTable;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using System.Management;
using System.Xml.Linq;
using System.Security.Cryptography;
using System.IO.Compression;
using System.IO;


namespace MSSQLDatabaseConverter
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Every string field is given a non-null default before InitializeComponent, so handlers
        /// wired by the designer never see null state; TargetType starts as "Access" and ImportMode
        /// as "Trial".
        /// </summary>
        public Form1()
        {
            CurrentStep = "Start";
            ImportMode = "Trial";
            encryptedLicense = "";
            LicenseInfo = new Lisense();
            ProductInfo = new Product();
            server = "Help/welcome.txt";
            registryKeyPath = "software\\7ZK5U89NJCVQ1170803088";
            DatabaseName = "";
            outputBuffer = "";
            AccessConnectionString = "";
            TableList = new List<TreeDataHolder>();
            FileName = "";
            SourceConnectionString = "";
            ConnectionError = "";
            SqlServerStrConn = "";
            TargetType = "Access";

            InitializeComponent();
            // The three protocol flags are ORed so that any of TLS 1.0, 1.1 or 1.2 may be
            // negotiated by later web calls, such as the license download in software_activation.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls
                                                              | SecurityProtocolType.Tls11
                                                              | SecurityProtocolType.Tls12;

            // Run uses += on a process-wide callback, so each call to it adds one more
            // ValidateServerCertificate handler.
            this.Run();
        }

        public void Run()
        {
            // The handler applies to every HTTPS request made through ServicePointManager in the
            // process, not just this form's requests.
            ServicePointManager.ServerCertificateValidationCallback +=
                new System.Net.Security.RemoteCertificateValidationCallback(ValidateServerCertificate);
        }

        /// <summary>
	/// 回调函数
	/// </summary>
	/// <returns></returns>
	public static bool ValidateServerCertificate(
                                            object sender,
                                            System.Security.Cryptography.X509Certificates.X509Certificate certificate,
                                            System.Security.Cryptography.X509Certificates.X509Chain chain,
                                            System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // A certificate is accepted only when the platform reported no policy errors; a name
            // mismatch, a chain error or a missing certificate makes the request fail.
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }


        #region 窗体加载

        //窗体加载
        private void OnFormLoad(object sender, EventArgs e)
        {
            this.Size = new Size(942, 665);
            this.StartPosition = FormStartPosition.CenterScreen;

            // The check runs on a BackgroundWorker, so the wizard pages below are set up without
            // waiting for the registry read or the download.
            StartActivationCheck();

            connectSpinner.Active = true;
            // Clearing first and then adding in this order fixes the wizard sequence: start,
            // server details, database selection, destination format.
            MigrationWizard.WizardPages.Clear();
            MigrationWizard.WizardPages.Add(wizardPageStart);
            MigrationWizard.WizardPages.Add(wizardPageServerDetails);
            MigrationWizard.WizardPages.Add(wizardPageSelectdatabases);
            MigrationWizard.WizardPages.Add(wizardPageSelectDestinationFormat);

            modePanel.Visible = false;
        }

        /// <summary>
        /// Only DoWork is wired, so any outcome must reach the UI through fields and Invoke calls
        /// made inside ActivationWorkerDoWork.
        /// </summary>
        private void StartActivationCheck()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(ActivationWorkerDoWork);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// On the worker thread InvokeRequired is true for the form, so this branch marshals
        /// software_activation_status onto the UI thread instead of running the local Full/Trial
        /// branches.
        /// </summary>
        private void ActivationWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(software_activation_status));
            }
            else if (software_activation())
            {
                try
                {
                    // ImportMode is the flag that tells the rest of the form whether to behave as
                    // licensed ("Full") or as a trial.
                    ImportMode = "Full";
                    this.Text = "MSSQL Database Converter";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                try
                {
                    ImportMode = "Trial";
                    this.Text = "MSSQL Database Converter - Trial";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            // From the worker thread, ShowEvaluationDialog is marshalled to the UI thread and the
            // method returns; the code below runs only when already on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(ShowEvaluationDialog));
                return;
            }
            if (ImportMode == "Trial")
            {
                // The dialog is shown modally only in trial mode. ProductInfo is passed in so it
                // can display the parsed product details, and OnAboutFormClosed is subscribed
                // before ShowDialog so it runs when the dialog closes.
                EvaluationsDlg dlg = new EvaluationsDlg();
                dlg.Owner = this;
                dlg.ProductInfo = ProductInfo;
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.FormClosed += OnAboutFormClosed;
                dlg.ShowDialog();
            }
        }

        //license
        public bool software_activation()
        {
            // val ends up holding the decrypted license XML, and str holds the product XML taken
            // from the registry, the download or the built-in default.
            string val = "";
            string str = "";
            //Get the CPU serial no.
            var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");

            foreach (ManagementObject queryObj in searcher.Get())
            {
                var cpuID = queryObj["ProcessorId"].ToString();
            }
            string keyName = registryKeyPath;

            // OpenSubKey returns null when the key does not exist under HKEY_CURRENT_USER, so the
            // download path runs only while nothing is cached yet.
            var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyName);
            if (key == null)
            {
                if (str == "")
                {
                    var url = @"https://licensing.example/client/" + server;
                    byte[] returndata = null;
                    try
                    {
                        using (var webClient = new WebClient())
                        {
                            // Download errors are swallowed and leave returndata null, so nothing
                            // is cached and the built-in default below is used instead.
                            returndata = webClient.DownloadData(url);
                        }
                    }
                    catch (Exception ex)
                    {
                    }

                    if (returndata != null)
                    {
                        // The downloaded bytes are decoded as GB2312 text and cached under
                        // company_name, so the next run reads them from the registry instead of
                        // downloading.
                        str = Encoding.GetEncoding("GB2312").GetString(returndata);
                        SaveLicenseToRegistry(str);
                    }
                }
            }
            else
            {
                //Get the subkey(Name) value of licence key.
                string[] valueNames = key.GetValueNames();

                //Get Subkey(Name and Value)
                foreach (var keyvalue in valueNames)
                {
                    // Of the key's values only "password" (the encrypted license) and
                    // "company_name" (the product XML) are read; every other value name is
                    // ignored.
                    var subkeyValue = key.GetValue(keyvalue);
                    if (keyvalue == "password")
                    {
                        this.encryptedLicense = subkeyValue.ToString();
                    }
                    if (keyvalue == "company_name")
                    {
                        str = subkeyValue.ToString();
                    }
                }
            }

            // The default product XML is cached too, so that from the next run on the registry
            // branch is taken.
            if (string.IsNullOrEmpty(str))
            {
                str = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>";
                str += "<Product>";
                str += "<pd_title>Incompatible</pd_title>";
                str += "<pd_version>7.1</pd_version>";
                str += "<pd_buyurl>http://www.converter-vendor.example/buy/</pd_buyurl>";
                str += "<pd_sales>sales@converter-vendor.example</pd_sales>";
                str += "<pd_support>support@converter-vendor.example</pd_support>";
                str += "<pd_helpurl>http://help.converter-vendor.example/</pd_helpurl>";
                str += "<pd_support_url>http://support.converter-vendor.example/contact/</pd_support_url>";
                str += "<pd_about_url>http://help.converter-vendor.example/about/</pd_about_url>";
                str += "<pd_contact_url>http://help.converter-vendor.example/contact/</pd_contact_url>";
                str += "<pd_demo_url>http://help.converter-vendor.example/</pd_demo_url>";
                str += "</Product>";
                SaveLicenseToRegistry(str);
            }

            //产品信息
            try
            {
                // With no stored password, DecompressPayload receives an empty buffer and throws,
                // leaving val at the raw encrypted text. That text then fails XML parsing below,
                // so LicenseInfo keeps whatever it held before.
                val = encryptedLicense;
                val = DecompressPayload(DecryptText(val));
            }
            catch
            {
            }
            if (!string.IsNullOrEmpty(str))
            {
                try
                {
                    XDocument doc = XDocument.Parse(str);
                    if (doc != null)
                    {
                        // Elements("Product") matches only a root named Product. If a child
                        // element is missing, .Value throws, the catch swallows it, and any fields
                        // assigned before the missing one keep their new values.
                        foreach (XElement el in doc.Elements("Product"))
                        {
                            ProductInfo.pd_title = el.Element("pd_title").Value.ToString();
                            ProductInfo.pd_version = el.Element("pd_version").Value.ToString();
                            ProductInfo.pd_buyurl = el.Element("pd_buyurl").Value.ToString();
                            ProductInfo.pd_sales = el.Element("pd_sales").Value.ToString();
                            ProductInfo.pd_support = el.Element("pd_support").Value.ToString();
                            ProductInfo.pd_helpurl = el.Element("pd_helpurl").Value.ToString();
                            ProductInfo.pd_support_url = el.Element("pd_support_url").Value.ToString();
                            ProductInfo.pd_about_url = el.Element("pd_about_url").Value.ToString();
                            ProductInfo.pd_contact_url = el.Element("pd_contact_url").Value.ToString();
                            ProductInfo.pd_demo_url = el.Element("pd_demo_url").Value.ToString();
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }

            if (!string.IsNullOrEmpty(val))
            {
                try
                {
                    XDocument xDoc = XDocument.Parse(val);
                    string Sign = "";
                    if (xDoc != null)
                    {
                        // The license XML must have a root whose ProductInfo children carry
                        // productname, plan, email_id, machine_id, serial_no, start_date,
                        // expire_date, status and signature.
                        foreach (XElement el in xDoc.Root.Elements("ProductInfo"))
                        {
                            LicenseInfo.Product = el.Element("productname").Value.ToString();
                            LicenseInfo.Plan = el.Element("plan").Value.ToString();
                            LicenseInfo.email_id = el.Element("email_id").Value.ToString();
                            LicenseInfo.machine_id = el.Element("machine_id").Value.ToString();
                            LicenseInfo.serial_no = el.Element("serial_no").Value.ToString();
                            LicenseInfo.start_date = el.Element("start_date").Value.ToString();
                            LicenseInfo.expire_date = el.Element("expire_date").Value.ToString();
                            LicenseInfo.STATUS = el.Element("status").Value.ToString();
                            LicenseInfo.signature = el.Element("signature").Value.ToString();
                            // The signature is built by wrapping product, serial, start and end
                            // between "data" markers, lowercasing, hashing with MD5 and
                            // uppercasing. For example, product "A", serial "1", start "s", end
                            // "e" gives "dataA1sedata", and its MD5 hex in upper case is the value
                            // compared.
                            Sign = "data" + LicenseInfo.Product + LicenseInfo.serial_no + LicenseInfo.start_date + LicenseInfo.expire_date + "data";
                            Sign = Sign.ToLower();
                            Sign = ComputeMd5Hex(Sign);
                            Sign = Sign.ToUpper();
                            DateTime startObj = DateTime.Parse(LicenseInfo.start_date);
                            DateTime expireObj = DateTime.Parse(LicenseInfo.expire_date);
                            DateTime nowobj = DateTime.Now;
                            if (LicenseInfo.STATUS == "paid" && LicenseInfo.signature == Sign)
                            {
                            }
                        }
                    }
                }
                catch
                {
                }

                // The result is true only for a status of exactly "paid", compared
                // case-sensitively; an empty val returns false without any parsing.
                if (LicenseInfo.STATUS == "paid")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else { return false; }
        }

        /// <summary>
        /// CreateSubKey opens the key or creates it, and each call overwrites the company_name
        /// value with the new content.
        /// </summary>
        private void SaveLicenseToRegistry(string content)
        {
            string keyName = registryKeyPath;
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyName);
            key.SetValue("company_name", content, Microsoft.Win32.RegistryValueKind.String);
        }

        /// <summary>
        /// Each hash byte becomes two lowercase hex digits, giving a 32-character string. The input
        /// is encoded with the platform default encoding, so non-ASCII text can hash differently on
        /// machines with different code pages.
        /// </summary>
        private string ComputeMd5Hex(string value)
        {
            StringBuilder Sb = new StringBuilder();

            using (var hash = MD5.Create())
            {
                Byte[] result = hash.ComputeHash(Encoding.Default.GetBytes(value));

                foreach (Byte b in result)
                    Sb.Append(b.ToString("x2"));
            }

            return Sb.ToString();
        }

        /// <summary>
        /// Expects base64 text whose first four bytes hold the decompressed length as an Int32 in
        /// the machine's byte order, followed by a gzip stream. For example, a prefix of 10 means a
        /// 10-byte buffer is read and decoded as UTF-8.
        /// </summary>
        private static string DecompressPayload(string compressedText)
        {
            byte[] gzBuffer = Convert.FromBase64String(compressedText);
            using (MemoryStream ms = new MemoryStream())
            {
                int msgLength = BitConverter.ToInt32(gzBuffer, 0);
                ms.Write(gzBuffer, 4, gzBuffer.Length - 4);

                byte[] buffer = new byte[msgLength];

                // The Write left the position at the end of the stream, so it must be rewound or
                // GZipStream would read nothing.
                ms.Position = 0;
                using (GZipStream zip = new GZipStream(ms, CompressionMode.Decompress))
                {
                    zip.Read(buffer, 0, buffer.Length);
                }

                return Encoding.UTF8.GetString(buffer);
            }
        }

        /// <summary>
        /// Converts the text to UTF-16 bytes, encrypts them with AES using a 32-byte key and
        /// 16-byte IV derived by Rfc2898DeriveBytes from a fixed password and salt, and returns
        /// base64; DecryptText reverses it with the same derivation.
        /// </summary>
        private static string EncryptText(string pass)
        {
            string passwordToken = "PASSWORD_PLACEHOLDER";
            //原始数据
            byte[] bytedata = Encoding.Unicode.GetBytes(pass);
            using (Aes aes = Aes.Create())
            {
                byte[] saltBytes = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(passwordToken, saltBytes);
                // Key and IV come from consecutive GetBytes calls on one instance, so the IV is
                // the next 16 derived bytes; the decryptor must request them in the same order and
                // sizes to get matching values.
                aes.Key = pdb.GetBytes(32);
                aes.IV = pdb.GetBytes(16);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(bytedata, 0, bytedata.Length);
                        // Closing the CryptoStream writes the final padded block, which must
                        // happen before ms.ToArray or the ciphertext would be cut short.
                        cs.Close();
                    }
                    pass = Convert.ToBase64String(ms.ToArray());
                }
            }
            return pass;
        }

        private static string DecryptText(string pass)
        {
            string passwordToken = "PASSWORD_PLACEHOLDER";
            // NUL characters are removed first because Convert.FromBase64String rejects them.
            pass = pass.Replace("\0", "");
            byte[] bytedata = Convert.FromBase64String(pass);
            using (Aes aes = Aes.Create())
            {
                byte[] saltBytes = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(passwordToken, saltBytes);
                aes.Key = pdb.GetBytes(32);
                aes.IV = pdb.GetBytes(16);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(bytedata, 0, bytedata.Length);
                        cs.Close();
                    }
                    // The plaintext is read back as UTF-16, matching EncryptText; in
                    // software_activation this result is the base64 payload passed on to
                    // DecompressPayload.
                    pass = Encoding.Unicode.GetString(ms.ToArray());
                }
            }
            return pass;
        }
        #endregion

        //创建MDB
        public bool CreateNewMDBAccessDatabase(string fileName)
        {
            // ADOX creates the file through the Jet provider. creat and AccessConnectionString
            // change only if Create returns without throwing.
            bool creat = false;
            ADOX.Catalog cat = new ADOX.Catalog();
            try
            {
                //生成数据库文件并保存
                cat.Create("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileName + ";Jet OLEDB:Engine Type=5");
                //构建数据源
                creat = true;
                // On success, later OLE DB work addresses the new file through the ACE provider.
                AccessConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + fileName + ";";
            }
            catch (Exception)
            {
                // Any exception during creation returns false and leaves AccessConnectionString
                // unchanged.
                creat = false;
            }
            cat = null;
            return creat;
        }
        //创建ACCDB
        public bool CreateNewACCDBAccessDatabase(string fileName)
        {
            // Same flow as the MDB variant, but the file is created through the ACE provider.
            bool creat = false;
            ADOX.Catalog cat = new ADOX.Catalog();
            try
            {
                //生成数据库文件并保存
                cat.Create("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + fileName + ";");
                //构建数据源
                creat = true;
                AccessConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + fileName + ";";
            }
            catch (Exception)
            {
                creat = false;
            }
            cat = null;
            return creat;
        }

        /// <summary>
        /// Only names of type TABLE are listed, and TableList is appended to, not cleared, so
        /// entries from earlier calls stay and are filled again in the loop below. An empty file
        /// name returns without doing anything.
        /// </summary>
        private void ImportDatabase(string fileName)
        {
            try
            {
                if (string.IsNullOrEmpty(fileName))
                {
                    return;
                }
                AccessConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + fileName + ";Jet OLEDB:Engine Type=5";
                try
                {
                    //数据库连接　　
                    OleDbConnection accessConnection = new OleDbConnection(AccessConnectionString);
                    //用来检索的条件
                    string[] restrictions = new string[4];
                    // In the OLE DB Tables schema, restriction index 3 is the table type, so
                    // "TABLE" filters out views and system tables.
                    restrictions[3] = "TABLE";
                    DataTable dts = null;
                    //打开连接
                    accessConnection.Open();
                    //GetSchema()返回表集合
                    dts = accessConnection.GetSchema("Tables", restrictions);
                    //储存表名
                    for (int i = 0; i < dts.Rows.Count; i++)
                    {
                        var nc = new TreeDataHolder();
                        // Column 2 of each schema row is TABLE_NAME, which becomes the holder's
                        // lookup key and is later used in the SELECT.
                        nc.SetLookupKey(dts.Rows[i][2].ToString());
                        TableList.Add(nc);
                    }

                    //填充内存数据集
                    foreach (var t in TableList)
                    {
                        var data = new DataTable();
                        if (accessConnection != null)
                        {
                            try
                            {
                                //OleDbCommand生成SQL语句并清理数据集
                                OleDbCommand oleCommand = new OleDbCommand();
                                oleCommand.Connection = accessConnection;
                                oleCommand.CommandType = CommandType.Text;
                                // The name is wrapped in square brackets so that table names
                                // containing spaces still form valid Access SQL.
                                string sqlStr = "SELECT * FROM [" + t.GetLookupKey() + "]";
                                oleCommand.CommandText = sqlStr;
                                OleDbDataAdapter da = new OleDbDataAdapter(oleCommand);

                                //填充数据集
                                da.Fill(data);
                                t.SetDataTable(data);
                            }
                            catch (Exception Ex)
                            {
                                // An error on one table is shown to the user and the loop
                                // continues with the next table, leaving that holder without a
                                // DataTable.
                                MessageBox.Show(Ex.Message);
                            }
                        }
                    }
                    accessConnection.Close();
                    accessConnection.Dispose();
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.Message);
                }
            }
            catch
            {
            }
        }

        //创建数据表
        private string ExecuteCreateTable(OleDbCommand oleCommand, DataColumnCollection columninformation, string tableName, int num)
        {
            // num is appended to the name only when it is non-zero, for example "Orders" with 0
            // and "Orders2" with 2.
            string uptablename;
            if (num == 0)
            {
                uptablename = tableName;
            }
            else
            {
                uptablename = tableName + num.ToString();
            }
            string sqlStr = "] (";

            foreach (DataColumn column in columninformation)
            {
                string columnname = column.ColumnName;
                var filedtype = "OBJECT";//default
                // Every column gets type OBJECT whatever its DataColumn type. For columns Id and
                // Name the finished text is "CREATE TABLE [Orders2] ([Id] OBJECT ,[Name] OBJECT
                // )".
                sqlStr = sqlStr + "[" + columnname + "] " + filedtype + " ,";
            }
            // This removes the trailing comma left by the last column before the closing
            // parenthesis is added.
            sqlStr = sqlStr.Remove(sqlStr.Length - 1);
            sqlStr = sqlStr + ")";
            sqlStr = "CREATE TABLE [" + uptablename + sqlStr;

            oleCommand.CommandText = sqlStr;
            try
            {
                // Execution errors are swallowed, so the returned name does not show whether the
                // table was actually created.
                oleCommand.ExecuteNonQuery();
            }
            catch
            {
            }

            return uptablename;
        }
    }
}
