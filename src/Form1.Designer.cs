using System;
using System.Windows.Forms;

namespace FastDataIntegrity
{
	public partial class Form1
	{

        //Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.tabServer = new System.Windows.Forms.TabPage();
            this.lblLogFileFolder = new System.Windows.Forms.Label();
            this.btnExportFolder = new System.Windows.Forms.Button();
            this.txtLogFileFolder = new System.Windows.Forms.TextBox();
            this.groupDatabaseServerSettings = new System.Windows.Forms.GroupBox();
            this.cbServerName = new System.Windows.Forms.ComboBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtLoginID = new System.Windows.Forms.TextBox();
            this.lbPassword = new System.Windows.Forms.Label();
            this.lblTargetLoginID = new System.Windows.Forms.Label();
            this.lblTargetServer = new System.Windows.Forms.Label();
            this.btnSignOnTest = new System.Windows.Forms.Button();
            this.txtTaskName = new System.Windows.Forms.TextBox();
            this.lblTaskName = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblSettingsFile = new System.Windows.Forms.Label();
            this.btnSettingsFile = new System.Windows.Forms.Button();
            this.txtSettingsFile = new System.Windows.Forms.TextBox();
            this.cboLogLevel = new System.Windows.Forms.ComboBox();
            this.lblLogLevel = new System.Windows.Forms.Label();
            this.tabLog = new System.Windows.Forms.TabPage();
            this.btnPrint = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CloseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UserGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LicenseInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.LansaTraSoftwareIncHomePageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForProductUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnProcess = new System.Windows.Forms.Button();
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.TabConfig = new System.Windows.Forms.TabControl();
            this.tabDatabases = new System.Windows.Forms.TabPage();
            this.chkAllDBs = new System.Windows.Forms.CheckBox();
            this.btnSourceSignonTest = new System.Windows.Forms.Button();
            this.dgDatabases = new System.Windows.Forms.DataGridView();
            this.databaseName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.companyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.enabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tabApplications = new System.Windows.Forms.TabPage();
            this.grpTrans = new System.Windows.Forms.GroupBox();
            this.chkTestCompletedTransactions = new System.Windows.Forms.CheckBox();
            this.chkTestReqOptFlds = new System.Windows.Forms.CheckBox();
            this.chkTestInactiveRecords = new System.Windows.Forms.CheckBox();
            this.groupChecks = new System.Windows.Forms.GroupBox();
            this.lblTransRange = new System.Windows.Forms.Label();
            this.cboFiscalYear = new System.Windows.Forms.ComboBox();
            this.rbtnRange = new System.Windows.Forms.RadioButton();
            this.rbtnAll = new System.Windows.Forms.RadioButton();
            this.txtMaxErrors = new System.Windows.Forms.TextBox();
            this.lblMaxErrors2 = new System.Windows.Forms.Label();
            this.lblMaxErrors = new System.Windows.Forms.Label();
            this.chkAllApps = new System.Windows.Forms.CheckBox();
            this.dgApplications = new System.Windows.Forms.DataGridView();
            this.selector = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.selected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Tabemail = new System.Windows.Forms.TabPage();
            this.lblDelay2 = new System.Windows.Forms.Label();
            this.lblMaxDelay2 = new System.Windows.Forms.Label();
            this.txtDelay = new System.Windows.Forms.TextBox();
            this.txtMaxDelay = new System.Windows.Forms.TextBox();
            this.lblDelay = new System.Windows.Forms.Label();
            this.lblMaxDelay = new System.Windows.Forms.Label();
            this.chkSendMailTo = new System.Windows.Forms.CheckBox();
            this.gpbEmail = new System.Windows.Forms.GroupBox();
            this.txtMailSubject = new System.Windows.Forms.TextBox();
            this.lblMailSubject = new System.Windows.Forms.Label();
            this.btnDefaultEmail = new System.Windows.Forms.Button();
            this.lblSMTPPassword = new System.Windows.Forms.Label();
            this.txtSMTPPassword = new System.Windows.Forms.TextBox();
            this.txtSMTPAccountName = new System.Windows.Forms.TextBox();
            this.lblSMTPAccountName = new System.Windows.Forms.Label();
            this.chkEnableSSL = new System.Windows.Forms.CheckBox();
            this.btnMailTest = new System.Windows.Forms.Button();
            this.txtSmtpPort = new System.Windows.Forms.TextBox();
            this.txtMailTo = new System.Windows.Forms.TextBox();
            this.txtMailFrom = new System.Windows.Forms.TextBox();
            this.txtSmtpServer = new System.Windows.Forms.TextBox();
            this.lblSmtpPort = new System.Windows.Forms.Label();
            this.lblMailFrom = new System.Windows.Forms.Label();
            this.lblMailTo = new System.Windows.Forms.Label();
            this.lblSmtpServer = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btnLogFiles = new System.Windows.Forms.Button();
            this.btnStartTaskScheduler = new System.Windows.Forms.Button();
            this.btnCreateScheduledTask = new System.Windows.Forms.Button();
            this.chkOnlySendEmailIfErrorsOrWarningsDetected = new System.Windows.Forms.CheckBox();
            this.tabServer.SuspendLayout();
            this.groupDatabaseServerSettings.SuspendLayout();
            this.tabLog.SuspendLayout();
            this.MenuStrip1.SuspendLayout();
            this.TabConfig.SuspendLayout();
            this.tabDatabases.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDatabases)).BeginInit();
            this.tabApplications.SuspendLayout();
            this.grpTrans.SuspendLayout();
            this.groupChecks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgApplications)).BeginInit();
            this.Tabemail.SuspendLayout();
            this.gpbEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabServer
            // 
            this.tabServer.Controls.Add(this.lblLogFileFolder);
            this.tabServer.Controls.Add(this.btnExportFolder);
            this.tabServer.Controls.Add(this.txtLogFileFolder);
            this.tabServer.Controls.Add(this.groupDatabaseServerSettings);
            this.tabServer.Controls.Add(this.txtTaskName);
            this.tabServer.Controls.Add(this.lblTaskName);
            this.tabServer.Controls.Add(this.btnSave);
            this.tabServer.Controls.Add(this.lblSettingsFile);
            this.tabServer.Controls.Add(this.btnSettingsFile);
            this.tabServer.Controls.Add(this.txtSettingsFile);
            this.tabServer.Location = new System.Drawing.Point(4, 22);
            this.tabServer.Name = "tabServer";
            this.tabServer.Size = new System.Drawing.Size(768, 527);
            this.tabServer.TabIndex = 8;
            this.tabServer.Text = "Server";
            this.tabServer.UseVisualStyleBackColor = true;
            // 
            // lblLogFileFolder
            // 
            this.lblLogFileFolder.AutoSize = true;
            this.lblLogFileFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogFileFolder.Location = new System.Drawing.Point(9, 223);
            this.lblLogFileFolder.Name = "lblLogFileFolder";
            this.lblLogFileFolder.Size = new System.Drawing.Size(98, 16);
            this.lblLogFileFolder.TabIndex = 7;
            this.lblLogFileFolder.Text = "Log File Folder";
            // 
            // btnExportFolder
            // 
            this.btnExportFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportFolder.Location = new System.Drawing.Point(677, 219);
            this.btnExportFolder.Name = "btnExportFolder";
            this.btnExportFolder.Size = new System.Drawing.Size(87, 23);
            this.btnExportFolder.TabIndex = 9;
            this.btnExportFolder.Text = "Browse...";
            this.btnExportFolder.UseVisualStyleBackColor = true;
            this.btnExportFolder.Click += new System.EventHandler(this.btnExportFolder_Click);
            // 
            // txtLogFileFolder
            // 
            this.txtLogFileFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLogFileFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLogFileFolder.Location = new System.Drawing.Point(134, 220);
            this.txtLogFileFolder.Name = "txtLogFileFolder";
            this.txtLogFileFolder.Size = new System.Drawing.Size(537, 22);
            this.txtLogFileFolder.TabIndex = 8;
            // 
            // groupDatabaseServerSettings
            // 
            this.groupDatabaseServerSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupDatabaseServerSettings.Controls.Add(this.cbServerName);
            this.groupDatabaseServerSettings.Controls.Add(this.txtPassword);
            this.groupDatabaseServerSettings.Controls.Add(this.txtLoginID);
            this.groupDatabaseServerSettings.Controls.Add(this.lbPassword);
            this.groupDatabaseServerSettings.Controls.Add(this.lblTargetLoginID);
            this.groupDatabaseServerSettings.Controls.Add(this.lblTargetServer);
            this.groupDatabaseServerSettings.Controls.Add(this.btnSignOnTest);
            this.groupDatabaseServerSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupDatabaseServerSettings.Location = new System.Drawing.Point(7, 102);
            this.groupDatabaseServerSettings.Name = "groupDatabaseServerSettings";
            this.groupDatabaseServerSettings.Size = new System.Drawing.Size(757, 112);
            this.groupDatabaseServerSettings.TabIndex = 6;
            this.groupDatabaseServerSettings.TabStop = false;
            this.groupDatabaseServerSettings.Text = "Database Server Settings";
            // 
            // cbServerName
            // 
            this.cbServerName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbServerName.FormattingEnabled = true;
            this.cbServerName.Location = new System.Drawing.Point(127, 21);
            this.cbServerName.Name = "cbServerName";
            this.cbServerName.Size = new System.Drawing.Size(484, 24);
            this.cbServerName.Sorted = true;
            this.cbServerName.TabIndex = 1;
            this.cbServerName.DropDown += new System.EventHandler(this.cbServerName_DropDown);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(127, 79);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(146, 22);
            this.txtPassword.TabIndex = 6;
            // 
            // txtLoginID
            // 
            this.txtLoginID.Location = new System.Drawing.Point(127, 51);
            this.txtLoginID.Name = "txtLoginID";
            this.txtLoginID.Size = new System.Drawing.Size(146, 22);
            this.txtLoginID.TabIndex = 4;
            // 
            // lbPassword
            // 
            this.lbPassword.AutoSize = true;
            this.lbPassword.Location = new System.Drawing.Point(8, 82);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new System.Drawing.Size(68, 16);
            this.lbPassword.TabIndex = 5;
            this.lbPassword.Text = "Password";
            this.lbPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTargetLoginID
            // 
            this.lblTargetLoginID.AutoSize = true;
            this.lblTargetLoginID.Location = new System.Drawing.Point(8, 54);
            this.lblTargetLoginID.Name = "lblTargetLoginID";
            this.lblTargetLoginID.Size = new System.Drawing.Size(57, 16);
            this.lblTargetLoginID.TabIndex = 3;
            this.lblTargetLoginID.Text = "Login ID";
            this.lblTargetLoginID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTargetServer
            // 
            this.lblTargetServer.AutoSize = true;
            this.lblTargetServer.Location = new System.Drawing.Point(8, 24);
            this.lblTargetServer.Name = "lblTargetServer";
            this.lblTargetServer.Size = new System.Drawing.Size(113, 16);
            this.lblTargetServer.TabIndex = 0;
            this.lblTargetServer.Text = "Server [\\Instance]";
            this.lblTargetServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSignOnTest
            // 
            this.btnSignOnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSignOnTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSignOnTest.Location = new System.Drawing.Point(671, 21);
            this.btnSignOnTest.Name = "btnSignOnTest";
            this.btnSignOnTest.Size = new System.Drawing.Size(87, 23);
            this.btnSignOnTest.TabIndex = 2;
            this.btnSignOnTest.Text = "Test Sign-on";
            this.btnSignOnTest.UseVisualStyleBackColor = true;
            this.btnSignOnTest.Click += new System.EventHandler(this.btnSignOnTest_Click);
            // 
            // txtTaskName
            // 
            this.txtTaskName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTaskName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTaskName.Location = new System.Drawing.Point(134, 65);
            this.txtTaskName.Name = "txtTaskName";
            this.txtTaskName.Size = new System.Drawing.Size(537, 22);
            this.txtTaskName.TabIndex = 5;
            // 
            // lblTaskName
            // 
            this.lblTaskName.AutoSize = true;
            this.lblTaskName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTaskName.Location = new System.Drawing.Point(4, 68);
            this.lblTaskName.Name = "lblTaskName";
            this.lblTaskName.Size = new System.Drawing.Size(79, 16);
            this.lblTaskName.TabIndex = 4;
            this.lblTaskName.Text = "Task Name";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(677, 36);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(87, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "&Save...";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblSettingsFile
            // 
            this.lblSettingsFile.AutoSize = true;
            this.lblSettingsFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSettingsFile.Location = new System.Drawing.Point(4, 10);
            this.lblSettingsFile.Name = "lblSettingsFile";
            this.lblSettingsFile.Size = new System.Drawing.Size(81, 16);
            this.lblSettingsFile.TabIndex = 0;
            this.lblSettingsFile.Text = "Settings File";
            // 
            // btnSettingsFile
            // 
            this.btnSettingsFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSettingsFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSettingsFile.Location = new System.Drawing.Point(678, 7);
            this.btnSettingsFile.Name = "btnSettingsFile";
            this.btnSettingsFile.Size = new System.Drawing.Size(87, 23);
            this.btnSettingsFile.TabIndex = 2;
            this.btnSettingsFile.Text = "Open...";
            this.btnSettingsFile.UseVisualStyleBackColor = true;
            this.btnSettingsFile.Click += new System.EventHandler(this.btnSettingsFile_Click);
            // 
            // txtSettingsFile
            // 
            this.txtSettingsFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSettingsFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSettingsFile.Location = new System.Drawing.Point(134, 7);
            this.txtSettingsFile.Name = "txtSettingsFile";
            this.txtSettingsFile.Size = new System.Drawing.Size(537, 22);
            this.txtSettingsFile.TabIndex = 1;
            // 
            // cboLogLevel
            // 
            this.cboLogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLogLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboLogLevel.FormattingEnabled = true;
            this.cboLogLevel.Location = new System.Drawing.Point(80, 6);
            this.cboLogLevel.Name = "cboLogLevel";
            this.cboLogLevel.Size = new System.Drawing.Size(88, 24);
            this.cboLogLevel.TabIndex = 1;
            // 
            // lblLogLevel
            // 
            this.lblLogLevel.AutoSize = true;
            this.lblLogLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogLevel.Location = new System.Drawing.Point(4, 9);
            this.lblLogLevel.Name = "lblLogLevel";
            this.lblLogLevel.Size = new System.Drawing.Size(67, 16);
            this.lblLogLevel.TabIndex = 0;
            this.lblLogLevel.Text = "Log Level";
            // 
            // tabLog
            // 
            this.tabLog.Controls.Add(this.btnPrint);
            this.tabLog.Controls.Add(this.cboLogLevel);
            this.tabLog.Controls.Add(this.lblLogLevel);
            this.tabLog.Controls.Add(this.txtLog);
            this.tabLog.Location = new System.Drawing.Point(4, 22);
            this.tabLog.Name = "tabLog";
            this.tabLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabLog.Size = new System.Drawing.Size(768, 527);
            this.tabLog.TabIndex = 7;
            this.tabLog.Text = "Log";
            this.tabLog.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(684, 479);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(78, 23);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // txtLog
            // 
            this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLog.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLog.Location = new System.Drawing.Point(4, 36);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(758, 436);
            this.txtLog.TabIndex = 2;
            this.txtLog.WordWrap = false;
            // 
            // MenuStrip1
            // 
            this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.HelpToolStripMenuItem});
            this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip1.Name = "MenuStrip1";
            this.MenuStrip1.Size = new System.Drawing.Size(802, 24);
            this.MenuStrip1.TabIndex = 0;
            this.MenuStrip1.Text = "MenuStrip1";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CloseToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.FileToolStripMenuItem.Text = "File";
            // 
            // CloseToolStripMenuItem
            // 
            this.CloseToolStripMenuItem.Name = "CloseToolStripMenuItem";
            this.CloseToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.CloseToolStripMenuItem.Text = "Close";
            this.CloseToolStripMenuItem.Click += new System.EventHandler(this.CloseToolStripMenuItem_Click);
            // 
            // HelpToolStripMenuItem
            // 
            this.HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UserGuideToolStripMenuItem,
            this.LicenseInformationToolStripMenuItem,
            this.toolStripSeparator1,
            this.LansaTraSoftwareIncHomePageToolStripMenuItem,
            this.AboutToolStripMenuItem,
            this.checkForProductUpdatesToolStripMenuItem});
            this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            this.HelpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.HelpToolStripMenuItem.Text = "&Help";
            // 
            // UserGuideToolStripMenuItem
            // 
            this.UserGuideToolStripMenuItem.Name = "UserGuideToolStripMenuItem";
            this.UserGuideToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.UserGuideToolStripMenuItem.Text = "User Guide";
            this.UserGuideToolStripMenuItem.Click += new System.EventHandler(this.UserGuideToolStripMenuItem_Click);
            // 
            // LicenseInformationToolStripMenuItem
            // 
            this.LicenseInformationToolStripMenuItem.Name = "LicenseInformationToolStripMenuItem";
            this.LicenseInformationToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.LicenseInformationToolStripMenuItem.Text = "License Information...";
            this.LicenseInformationToolStripMenuItem.Click += new System.EventHandler(this.LicenseInformationToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(185, 6);
            // 
            // LansaTraSoftwareIncHomePageToolStripMenuItem
            // 
            this.LansaTraSoftwareIncHomePageToolStripMenuItem.Name = "LansaTraSoftwareIncHomePageToolStripMenuItem";
            this.LansaTraSoftwareIncHomePageToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.LansaTraSoftwareIncHomePageToolStripMenuItem.Text = "LansaTra Home Page";
            this.LansaTraSoftwareIncHomePageToolStripMenuItem.Click += new System.EventHandler(this.LansaTraSoftwareIncHomePageToolStripMenuItem_Click);
            // 
            // AboutToolStripMenuItem
            // 
            this.AboutToolStripMenuItem.Name = "AboutToolStripMenuItem";
            this.AboutToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.AboutToolStripMenuItem.Text = "&About...";
            this.AboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            // 
            // checkForProductUpdatesToolStripMenuItem
            // 
            this.checkForProductUpdatesToolStripMenuItem.Name = "checkForProductUpdatesToolStripMenuItem";
            this.checkForProductUpdatesToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.checkForProductUpdatesToolStripMenuItem.Text = "Check for Updates...";
            this.checkForProductUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForProductUpdatesToolStripMenuItem_Click);
            // 
            // btnProcess
            // 
            this.btnProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnProcess.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProcess.Location = new System.Drawing.Point(12, 596);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(78, 23);
            this.btnProcess.TabIndex = 2;
            this.btnProcess.Text = "&Run";
            this.btnProcess.UseVisualStyleBackColor = true;
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            // 
            // SaveFileDialog1
            // 
            this.SaveFileDialog1.DefaultExt = "xml";
            this.SaveFileDialog1.Filter = "XML files|*.xml|All files|*.*";
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.DefaultExt = "xml";
            this.OpenFileDialog1.FileName = "OpenFileDialog1";
            this.OpenFileDialog1.Filter = "XML files|*.xml|All files|*.*";
            // 
            // TabConfig
            // 
            this.TabConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabConfig.Controls.Add(this.tabServer);
            this.TabConfig.Controls.Add(this.tabDatabases);
            this.TabConfig.Controls.Add(this.tabApplications);
            this.TabConfig.Controls.Add(this.Tabemail);
            this.TabConfig.Controls.Add(this.tabLog);
            this.TabConfig.Location = new System.Drawing.Point(12, 37);
            this.TabConfig.Name = "TabConfig";
            this.TabConfig.SelectedIndex = 0;
            this.TabConfig.Size = new System.Drawing.Size(776, 553);
            this.TabConfig.TabIndex = 1;
            // 
            // tabDatabases
            // 
            this.tabDatabases.Controls.Add(this.chkAllDBs);
            this.tabDatabases.Controls.Add(this.btnSourceSignonTest);
            this.tabDatabases.Controls.Add(this.dgDatabases);
            this.tabDatabases.Location = new System.Drawing.Point(4, 22);
            this.tabDatabases.Name = "tabDatabases";
            this.tabDatabases.Size = new System.Drawing.Size(768, 527);
            this.tabDatabases.TabIndex = 9;
            this.tabDatabases.Text = "Databases";
            this.tabDatabases.UseVisualStyleBackColor = true;
            // 
            // chkAllDBs
            // 
            this.chkAllDBs.AutoSize = true;
            this.chkAllDBs.Location = new System.Drawing.Point(595, 333);
            this.chkAllDBs.Name = "chkAllDBs";
            this.chkAllDBs.Size = new System.Drawing.Size(15, 14);
            this.chkAllDBs.TabIndex = 1;
            this.chkAllDBs.TabStop = false;
            this.chkAllDBs.Tag = "";
            this.chkAllDBs.UseVisualStyleBackColor = true;
            this.chkAllDBs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.chkAllDBs_KeyUp);
            this.chkAllDBs.MouseClick += new System.Windows.Forms.MouseEventHandler(this.chkAllDBs_MouseClick);
            // 
            // btnSourceSignonTest
            // 
            this.btnSourceSignonTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSourceSignonTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSourceSignonTest.Location = new System.Drawing.Point(684, 482);
            this.btnSourceSignonTest.Name = "btnSourceSignonTest";
            this.btnSourceSignonTest.Size = new System.Drawing.Size(81, 23);
            this.btnSourceSignonTest.TabIndex = 2;
            this.btnSourceSignonTest.Text = "Test Sign-on";
            this.btnSourceSignonTest.UseVisualStyleBackColor = true;
            this.btnSourceSignonTest.Click += new System.EventHandler(this.btnSourceSignonTest_Click);
            // 
            // dgDatabases
            // 
            this.dgDatabases.AllowDrop = true;
            this.dgDatabases.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgDatabases.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDatabases.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.databaseName,
            this.companyName,
            this.enabled});
            this.dgDatabases.Location = new System.Drawing.Point(4, 7);
            this.dgDatabases.MultiSelect = false;
            this.dgDatabases.Name = "dgDatabases";
            this.dgDatabases.Size = new System.Drawing.Size(759, 469);
            this.dgDatabases.TabIndex = 0;
            this.dgDatabases.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgDatabases_CellBeginEdit);
            this.dgDatabases.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDatabases_CellEnter);
            this.dgDatabases.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgDatabases_CellFormatting);
            this.dgDatabases.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgDatabases_CellPainting);
            this.dgDatabases.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgDatabases_CellValidating);
            this.dgDatabases.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDatabases_CellValueChanged);
            this.dgDatabases.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgDatabases_CurrentCellDirtyStateChanged);
            this.dgDatabases.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgDatabases_DataError);
            // 
            // databaseName
            // 
            this.databaseName.DataPropertyName = "DatabaseName";
            this.databaseName.HeaderText = "Database Name";
            this.databaseName.Name = "databaseName";
            this.databaseName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.databaseName.Width = 128;
            // 
            // companyName
            // 
            this.companyName.DataPropertyName = "CompanyName";
            this.companyName.HeaderText = "Company Name";
            this.companyName.Name = "companyName";
            this.companyName.ReadOnly = true;
            this.companyName.Width = 485;
            // 
            // enabled
            // 
            this.enabled.DataPropertyName = "Enabled";
            this.enabled.HeaderText = "Enabled";
            this.enabled.Name = "enabled";
            this.enabled.Width = 50;
            // 
            // tabApplications
            // 
            this.tabApplications.Controls.Add(this.grpTrans);
            this.tabApplications.Controls.Add(this.chkAllApps);
            this.tabApplications.Controls.Add(this.dgApplications);
            this.tabApplications.Location = new System.Drawing.Point(4, 22);
            this.tabApplications.Name = "tabApplications";
            this.tabApplications.Size = new System.Drawing.Size(768, 527);
            this.tabApplications.TabIndex = 12;
            this.tabApplications.Text = "Applications";
            this.tabApplications.UseVisualStyleBackColor = true;
            // 
            // grpTrans
            // 
            this.grpTrans.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpTrans.Controls.Add(this.chkTestCompletedTransactions);
            this.grpTrans.Controls.Add(this.chkTestReqOptFlds);
            this.grpTrans.Controls.Add(this.chkTestInactiveRecords);
            this.grpTrans.Controls.Add(this.groupChecks);
            this.grpTrans.Controls.Add(this.txtMaxErrors);
            this.grpTrans.Controls.Add(this.lblMaxErrors2);
            this.grpTrans.Controls.Add(this.lblMaxErrors);
            this.grpTrans.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpTrans.Location = new System.Drawing.Point(3, 305);
            this.grpTrans.Name = "grpTrans";
            this.grpTrans.Size = new System.Drawing.Size(762, 219);
            this.grpTrans.TabIndex = 1;
            this.grpTrans.TabStop = false;
            this.grpTrans.Text = "Integrity Check Settings";
            // 
            // chkTestCompletedTransactions
            // 
            this.chkTestCompletedTransactions.AutoSize = true;
            this.chkTestCompletedTransactions.Location = new System.Drawing.Point(20, 187);
            this.chkTestCompletedTransactions.Name = "chkTestCompletedTransactions";
            this.chkTestCompletedTransactions.Size = new System.Drawing.Size(207, 20);
            this.chkTestCompletedTransactions.TabIndex = 6;
            this.chkTestCompletedTransactions.Text = "Check completed transactions";
            this.chkTestCompletedTransactions.UseVisualStyleBackColor = true;
            // 
            // chkTestReqOptFlds
            // 
            this.chkTestReqOptFlds.AutoSize = true;
            this.chkTestReqOptFlds.Location = new System.Drawing.Point(20, 164);
            this.chkTestReqOptFlds.Name = "chkTestReqOptFlds";
            this.chkTestReqOptFlds.Size = new System.Drawing.Size(271, 20);
            this.chkTestReqOptFlds.TabIndex = 5;
            this.chkTestReqOptFlds.Text = "Check for missing required optional fields";
            this.chkTestReqOptFlds.UseVisualStyleBackColor = true;
            // 
            // chkTestInactiveRecords
            // 
            this.chkTestInactiveRecords.AutoSize = true;
            this.chkTestInactiveRecords.Location = new System.Drawing.Point(20, 141);
            this.chkTestInactiveRecords.Name = "chkTestInactiveRecords";
            this.chkTestInactiveRecords.Size = new System.Drawing.Size(163, 20);
            this.chkTestInactiveRecords.TabIndex = 4;
            this.chkTestInactiveRecords.Text = "Check inactive records";
            this.chkTestInactiveRecords.UseVisualStyleBackColor = true;
            // 
            // groupChecks
            // 
            this.groupChecks.Controls.Add(this.lblTransRange);
            this.groupChecks.Controls.Add(this.cboFiscalYear);
            this.groupChecks.Controls.Add(this.rbtnRange);
            this.groupChecks.Controls.Add(this.rbtnAll);
            this.groupChecks.Location = new System.Drawing.Point(9, 51);
            this.groupChecks.Name = "groupChecks";
            this.groupChecks.Size = new System.Drawing.Size(747, 84);
            this.groupChecks.TabIndex = 3;
            this.groupChecks.TabStop = false;
            // 
            // lblTransRange
            // 
            this.lblTransRange.AutoSize = true;
            this.lblTransRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTransRange.Location = new System.Drawing.Point(332, 48);
            this.lblTransRange.Name = "lblTransRange";
            this.lblTransRange.Size = new System.Drawing.Size(60, 16);
            this.lblTransRange.TabIndex = 3;
            this.lblTransRange.Text = "and later";
            // 
            // cboFiscalYear
            // 
            this.cboFiscalYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboFiscalYear.FormattingEnabled = true;
            this.cboFiscalYear.Location = new System.Drawing.Point(264, 45);
            this.cboFiscalYear.MaxLength = 4;
            this.cboFiscalYear.Name = "cboFiscalYear";
            this.cboFiscalYear.Size = new System.Drawing.Size(62, 24);
            this.cboFiscalYear.TabIndex = 2;
            this.cboFiscalYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboFiscalYear_KeyDown);
            this.cboFiscalYear.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboFiscalYear_KeyPress);
            // 
            // rbtnRange
            // 
            this.rbtnRange.AutoSize = true;
            this.rbtnRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtnRange.Location = new System.Drawing.Point(11, 47);
            this.rbtnRange.Name = "rbtnRange";
            this.rbtnRange.Size = new System.Drawing.Size(247, 20);
            this.rbtnRange.TabIndex = 1;
            this.rbtnRange.TabStop = true;
            this.rbtnRange.Text = "Only check transactions in fiscal year ";
            this.rbtnRange.UseVisualStyleBackColor = true;
            this.rbtnRange.CheckedChanged += new System.EventHandler(this.rbtnRange_CheckedChanged);
            // 
            // rbtnAll
            // 
            this.rbtnAll.AutoSize = true;
            this.rbtnAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtnAll.Location = new System.Drawing.Point(11, 21);
            this.rbtnAll.Name = "rbtnAll";
            this.rbtnAll.Size = new System.Drawing.Size(245, 20);
            this.rbtnAll.TabIndex = 0;
            this.rbtnAll.TabStop = true;
            this.rbtnAll.Text = "Check transactions for all fiscal years";
            this.rbtnAll.UseVisualStyleBackColor = true;
            this.rbtnAll.CheckedChanged += new System.EventHandler(this.rbtnAll_CheckedChanged);
            // 
            // txtMaxErrors
            // 
            this.txtMaxErrors.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMaxErrors.Location = new System.Drawing.Point(260, 23);
            this.txtMaxErrors.MaxLength = 5;
            this.txtMaxErrors.Name = "txtMaxErrors";
            this.txtMaxErrors.Size = new System.Drawing.Size(62, 22);
            this.txtMaxErrors.TabIndex = 1;
            this.txtMaxErrors.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaxErrors_KeyDown);
            this.txtMaxErrors.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMaxErrors_KeyPress);
            // 
            // lblMaxErrors2
            // 
            this.lblMaxErrors2.AutoSize = true;
            this.lblMaxErrors2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxErrors2.Location = new System.Drawing.Point(328, 26);
            this.lblMaxErrors2.Name = "lblMaxErrors2";
            this.lblMaxErrors2.Size = new System.Drawing.Size(72, 16);
            this.lblMaxErrors2.TabIndex = 2;
            this.lblMaxErrors2.Text = "(0 = log all)";
            // 
            // lblMaxErrors
            // 
            this.lblMaxErrors.AutoSize = true;
            this.lblMaxErrors.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxErrors.Location = new System.Drawing.Point(6, 26);
            this.lblMaxErrors.Name = "lblMaxErrors";
            this.lblMaxErrors.Size = new System.Drawing.Size(248, 16);
            this.lblMaxErrors.TabIndex = 0;
            this.lblMaxErrors.Text = "Maximum number of errors to log per test";
            // 
            // chkAllApps
            // 
            this.chkAllApps.AutoSize = true;
            this.chkAllApps.Location = new System.Drawing.Point(522, 5);
            this.chkAllApps.Name = "chkAllApps";
            this.chkAllApps.Size = new System.Drawing.Size(15, 14);
            this.chkAllApps.TabIndex = 11;
            this.chkAllApps.TabStop = false;
            this.chkAllApps.Tag = "";
            this.chkAllApps.UseVisualStyleBackColor = true;
            this.chkAllApps.KeyUp += new System.Windows.Forms.KeyEventHandler(this.chkAllApps_KeyUp);
            this.chkAllApps.MouseClick += new System.Windows.Forms.MouseEventHandler(this.chkAllApps_MouseClick);
            // 
            // dgApplications
            // 
            this.dgApplications.AllowUserToAddRows = false;
            this.dgApplications.AllowUserToDeleteRows = false;
            this.dgApplications.AllowUserToResizeRows = false;
            this.dgApplications.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgApplications.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.dgApplications.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgApplications.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selector,
            this.name,
            this.selected});
            this.dgApplications.Location = new System.Drawing.Point(3, 5);
            this.dgApplications.MultiSelect = false;
            this.dgApplications.Name = "dgApplications";
            this.dgApplications.RowHeadersVisible = false;
            this.dgApplications.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgApplications.Size = new System.Drawing.Size(762, 288);
            this.dgApplications.TabIndex = 0;
            this.dgApplications.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgApplications_CellPainting);
            this.dgApplications.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgApplications_CellValueChanged);
            this.dgApplications.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgApplications_CurrentCellDirtyStateChanged);
            // 
            // selector
            // 
            this.selector.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.selector.DataPropertyName = "Selector";
            this.selector.FillWeight = 40F;
            this.selector.HeaderText = "Application";
            this.selector.Name = "selector";
            this.selector.ReadOnly = true;
            this.selector.Width = 84;
            // 
            // name
            // 
            this.name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.name.DataPropertyName = "Name";
            this.name.HeaderText = "Name";
            this.name.Name = "name";
            this.name.ReadOnly = true;
            this.name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // selected
            // 
            this.selected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.selected.DataPropertyName = "Selected";
            this.selected.FalseValue = "false";
            this.selected.HeaderText = "Enabled";
            this.selected.MinimumWidth = 50;
            this.selected.Name = "selected";
            this.selected.TrueValue = "true";
            this.selected.Width = 50;
            // 
            // Tabemail
            // 
            this.Tabemail.Controls.Add(this.lblDelay2);
            this.Tabemail.Controls.Add(this.lblMaxDelay2);
            this.Tabemail.Controls.Add(this.txtDelay);
            this.Tabemail.Controls.Add(this.txtMaxDelay);
            this.Tabemail.Controls.Add(this.lblDelay);
            this.Tabemail.Controls.Add(this.lblMaxDelay);
            this.Tabemail.Controls.Add(this.chkSendMailTo);
            this.Tabemail.Controls.Add(this.gpbEmail);
            this.Tabemail.Location = new System.Drawing.Point(4, 22);
            this.Tabemail.Name = "Tabemail";
            this.Tabemail.Padding = new System.Windows.Forms.Padding(3);
            this.Tabemail.Size = new System.Drawing.Size(768, 527);
            this.Tabemail.TabIndex = 11;
            this.Tabemail.Text = "Email Notification";
            this.Tabemail.UseVisualStyleBackColor = true;
            // 
            // lblDelay2
            // 
            this.lblDelay2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDelay2.AutoSize = true;
            this.lblDelay2.Location = new System.Drawing.Point(266, 478);
            this.lblDelay2.Name = "lblDelay2";
            this.lblDelay2.Size = new System.Drawing.Size(80, 13);
            this.lblDelay2.TabIndex = 7;
            this.lblDelay2.Text = "(0 - 99 Minutes)";
            // 
            // lblMaxDelay2
            // 
            this.lblMaxDelay2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMaxDelay2.AutoSize = true;
            this.lblMaxDelay2.Location = new System.Drawing.Point(266, 446);
            this.lblMaxDelay2.Name = "lblMaxDelay2";
            this.lblMaxDelay2.Size = new System.Drawing.Size(86, 13);
            this.lblMaxDelay2.TabIndex = 4;
            this.lblMaxDelay2.Text = "(0 - 999 Minutes)";
            // 
            // txtDelay
            // 
            this.txtDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtDelay.Location = new System.Drawing.Point(205, 474);
            this.txtDelay.MaxLength = 2;
            this.txtDelay.Name = "txtDelay";
            this.txtDelay.Size = new System.Drawing.Size(55, 20);
            this.txtDelay.TabIndex = 6;
            this.txtDelay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDelay_KeyDown);
            this.txtDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDelay_KeyPress);
            // 
            // txtMaxDelay
            // 
            this.txtMaxDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtMaxDelay.Location = new System.Drawing.Point(205, 443);
            this.txtMaxDelay.MaxLength = 3;
            this.txtMaxDelay.Name = "txtMaxDelay";
            this.txtMaxDelay.Size = new System.Drawing.Size(55, 20);
            this.txtMaxDelay.TabIndex = 3;
            this.txtMaxDelay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaxDelay_KeyDown);
            this.txtMaxDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMaxDelay_KeyPress);
            // 
            // lblDelay
            // 
            this.lblDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDelay.AutoSize = true;
            this.lblDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDelay.Location = new System.Drawing.Point(1, 479);
            this.lblDelay.Name = "lblDelay";
            this.lblDelay.Size = new System.Drawing.Size(189, 16);
            this.lblDelay.TabIndex = 5;
            this.lblDelay.Text = "Delay Between Retry Attempts";
            // 
            // lblMaxDelay
            // 
            this.lblMaxDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMaxDelay.AutoSize = true;
            this.lblMaxDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxDelay.Location = new System.Drawing.Point(1, 446);
            this.lblMaxDelay.Name = "lblMaxDelay";
            this.lblMaxDelay.Size = new System.Drawing.Size(138, 16);
            this.lblMaxDelay.TabIndex = 2;
            this.lblMaxDelay.Text = "Maximum Delay Time";
            // 
            // chkSendMailTo
            // 
            this.chkSendMailTo.AutoSize = true;
            this.chkSendMailTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSendMailTo.Location = new System.Drawing.Point(4, 7);
            this.chkSendMailTo.Name = "chkSendMailTo";
            this.chkSendMailTo.Size = new System.Drawing.Size(130, 20);
            this.chkSendMailTo.TabIndex = 0;
            this.chkSendMailTo.Text = "Email Notification";
            this.chkSendMailTo.UseVisualStyleBackColor = true;
            this.chkSendMailTo.CheckedChanged += new System.EventHandler(this.chkSendMailTo_CheckedChanged);
            // 
            // gpbEmail
            // 
            this.gpbEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpbEmail.Controls.Add(this.chkOnlySendEmailIfErrorsOrWarningsDetected);
            this.gpbEmail.Controls.Add(this.txtMailSubject);
            this.gpbEmail.Controls.Add(this.lblMailSubject);
            this.gpbEmail.Controls.Add(this.btnDefaultEmail);
            this.gpbEmail.Controls.Add(this.lblSMTPPassword);
            this.gpbEmail.Controls.Add(this.txtSMTPPassword);
            this.gpbEmail.Controls.Add(this.txtSMTPAccountName);
            this.gpbEmail.Controls.Add(this.lblSMTPAccountName);
            this.gpbEmail.Controls.Add(this.chkEnableSSL);
            this.gpbEmail.Controls.Add(this.btnMailTest);
            this.gpbEmail.Controls.Add(this.txtSmtpPort);
            this.gpbEmail.Controls.Add(this.txtMailTo);
            this.gpbEmail.Controls.Add(this.txtMailFrom);
            this.gpbEmail.Controls.Add(this.txtSmtpServer);
            this.gpbEmail.Controls.Add(this.lblSmtpPort);
            this.gpbEmail.Controls.Add(this.lblMailFrom);
            this.gpbEmail.Controls.Add(this.lblMailTo);
            this.gpbEmail.Controls.Add(this.lblSmtpServer);
            this.gpbEmail.Location = new System.Drawing.Point(4, 33);
            this.gpbEmail.Name = "gpbEmail";
            this.gpbEmail.Size = new System.Drawing.Size(759, 396);
            this.gpbEmail.TabIndex = 1;
            this.gpbEmail.TabStop = false;
            // 
            // txtMailSubject
            // 
            this.txtMailSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMailSubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMailSubject.Location = new System.Drawing.Point(142, 181);
            this.txtMailSubject.Name = "txtMailSubject";
            this.txtMailSubject.Size = new System.Drawing.Size(611, 22);
            this.txtMailSubject.TabIndex = 14;
            // 
            // lblMailSubject
            // 
            this.lblMailSubject.AutoSize = true;
            this.lblMailSubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMailSubject.Location = new System.Drawing.Point(15, 181);
            this.lblMailSubject.Name = "lblMailSubject";
            this.lblMailSubject.Size = new System.Drawing.Size(53, 16);
            this.lblMailSubject.TabIndex = 13;
            this.lblMailSubject.Text = "Subject";
            // 
            // btnDefaultEmail
            // 
            this.btnDefaultEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDefaultEmail.Location = new System.Drawing.Point(18, 250);
            this.btnDefaultEmail.Name = "btnDefaultEmail";
            this.btnDefaultEmail.Size = new System.Drawing.Size(117, 23);
            this.btnDefaultEmail.TabIndex = 16;
            this.btnDefaultEmail.Text = "Reset Email Settings";
            this.btnDefaultEmail.UseVisualStyleBackColor = true;
            this.btnDefaultEmail.Click += new System.EventHandler(this.btnDefaultEmail_Click);
            // 
            // lblSMTPPassword
            // 
            this.lblSMTPPassword.AutoSize = true;
            this.lblSMTPPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSMTPPassword.Location = new System.Drawing.Point(15, 100);
            this.lblSMTPPassword.Name = "lblSMTPPassword";
            this.lblSMTPPassword.Size = new System.Drawing.Size(68, 16);
            this.lblSMTPPassword.TabIndex = 7;
            this.lblSMTPPassword.Text = "Password";
            // 
            // txtSMTPPassword
            // 
            this.txtSMTPPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSMTPPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSMTPPassword.Location = new System.Drawing.Point(142, 97);
            this.txtSMTPPassword.Name = "txtSMTPPassword";
            this.txtSMTPPassword.PasswordChar = '*';
            this.txtSMTPPassword.Size = new System.Drawing.Size(611, 22);
            this.txtSMTPPassword.TabIndex = 8;
            // 
            // txtSMTPAccountName
            // 
            this.txtSMTPAccountName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSMTPAccountName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSMTPAccountName.Location = new System.Drawing.Point(142, 71);
            this.txtSMTPAccountName.Name = "txtSMTPAccountName";
            this.txtSMTPAccountName.Size = new System.Drawing.Size(611, 22);
            this.txtSMTPAccountName.TabIndex = 6;
            // 
            // lblSMTPAccountName
            // 
            this.lblSMTPAccountName.AutoSize = true;
            this.lblSMTPAccountName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSMTPAccountName.Location = new System.Drawing.Point(15, 74);
            this.lblSMTPAccountName.Name = "lblSMTPAccountName";
            this.lblSMTPAccountName.Size = new System.Drawing.Size(96, 16);
            this.lblSMTPAccountName.TabIndex = 5;
            this.lblSMTPAccountName.Text = "Account Name";
            // 
            // chkEnableSSL
            // 
            this.chkEnableSSL.AutoSize = true;
            this.chkEnableSSL.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnableSSL.Location = new System.Drawing.Point(18, 44);
            this.chkEnableSSL.Name = "chkEnableSSL";
            this.chkEnableSSL.Size = new System.Drawing.Size(98, 20);
            this.chkEnableSSL.TabIndex = 4;
            this.chkEnableSSL.Text = "Enable SSL";
            this.chkEnableSSL.UseVisualStyleBackColor = true;
            // 
            // btnMailTest
            // 
            this.btnMailTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMailTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMailTest.Location = new System.Drawing.Point(657, 250);
            this.btnMailTest.Name = "btnMailTest";
            this.btnMailTest.Size = new System.Drawing.Size(96, 23);
            this.btnMailTest.TabIndex = 17;
            this.btnMailTest.Text = "Send Test Email";
            this.btnMailTest.UseVisualStyleBackColor = true;
            this.btnMailTest.Click += new System.EventHandler(this.btnMailTest_Click);
            // 
            // txtSmtpPort
            // 
            this.txtSmtpPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSmtpPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSmtpPort.Location = new System.Drawing.Point(710, 16);
            this.txtSmtpPort.MaxLength = 5;
            this.txtSmtpPort.Name = "txtSmtpPort";
            this.txtSmtpPort.Size = new System.Drawing.Size(43, 22);
            this.txtSmtpPort.TabIndex = 3;
            this.txtSmtpPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSmtpPort_KeyDown);
            this.txtSmtpPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSmtpPort_KeyPress);
            // 
            // txtMailTo
            // 
            this.txtMailTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMailTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMailTo.Location = new System.Drawing.Point(142, 125);
            this.txtMailTo.Name = "txtMailTo";
            this.txtMailTo.Size = new System.Drawing.Size(611, 22);
            this.txtMailTo.TabIndex = 10;
            // 
            // txtMailFrom
            // 
            this.txtMailFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMailFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMailFrom.Location = new System.Drawing.Point(142, 153);
            this.txtMailFrom.Name = "txtMailFrom";
            this.txtMailFrom.Size = new System.Drawing.Size(611, 22);
            this.txtMailFrom.TabIndex = 12;
            // 
            // txtSmtpServer
            // 
            this.txtSmtpServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSmtpServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSmtpServer.Location = new System.Drawing.Point(142, 16);
            this.txtSmtpServer.Name = "txtSmtpServer";
            this.txtSmtpServer.Size = new System.Drawing.Size(424, 22);
            this.txtSmtpServer.TabIndex = 1;
            // 
            // lblSmtpPort
            // 
            this.lblSmtpPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSmtpPort.AutoSize = true;
            this.lblSmtpPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSmtpPort.Location = new System.Drawing.Point(572, 19);
            this.lblSmtpPort.Name = "lblSmtpPort";
            this.lblSmtpPort.Size = new System.Drawing.Size(132, 16);
            this.lblSmtpPort.TabIndex = 2;
            this.lblSmtpPort.Text = "Port Number (SMTP)";
            // 
            // lblMailFrom
            // 
            this.lblMailFrom.AutoSize = true;
            this.lblMailFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMailFrom.Location = new System.Drawing.Point(15, 153);
            this.lblMailFrom.Name = "lblMailFrom";
            this.lblMailFrom.Size = new System.Drawing.Size(67, 16);
            this.lblMailFrom.TabIndex = 11;
            this.lblMailFrom.Text = "Mail From";
            // 
            // lblMailTo
            // 
            this.lblMailTo.AutoSize = true;
            this.lblMailTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMailTo.Location = new System.Drawing.Point(15, 127);
            this.lblMailTo.Name = "lblMailTo";
            this.lblMailTo.Size = new System.Drawing.Size(56, 16);
            this.lblMailTo.TabIndex = 9;
            this.lblMailTo.Text = "Mail To ";
            // 
            // lblSmtpServer
            // 
            this.lblSmtpServer.AutoSize = true;
            this.lblSmtpServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSmtpServer.Location = new System.Drawing.Point(15, 19);
            this.lblSmtpServer.Name = "lblSmtpServer";
            this.lblSmtpServer.Size = new System.Drawing.Size(125, 16);
            this.lblSmtpServer.TabIndex = 0;
            this.lblSmtpServer.Text = "Mail Server (SMTP)";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(710, 596);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(78, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(96, 596);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnLogFiles
            // 
            this.btnLogFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLogFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLogFiles.Location = new System.Drawing.Point(96, 596);
            this.btnLogFiles.Name = "btnLogFiles";
            this.btnLogFiles.Size = new System.Drawing.Size(78, 23);
            this.btnLogFiles.TabIndex = 3;
            this.btnLogFiles.Text = "&Log Files";
            this.btnLogFiles.UseVisualStyleBackColor = true;
            this.btnLogFiles.Click += new System.EventHandler(this.btnLogFiles_Click);
            // 
            // btnStartTaskScheduler
            // 
            this.btnStartTaskScheduler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStartTaskScheduler.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartTaskScheduler.Location = new System.Drawing.Point(346, 596);
            this.btnStartTaskScheduler.Name = "btnStartTaskScheduler";
            this.btnStartTaskScheduler.Size = new System.Drawing.Size(160, 23);
            this.btnStartTaskScheduler.TabIndex = 5;
            this.btnStartTaskScheduler.Text = "S&tart Task Scheduler";
            this.btnStartTaskScheduler.UseVisualStyleBackColor = true;
            this.btnStartTaskScheduler.Click += new System.EventHandler(this.btnStartTaskScheduler_Click);
            // 
            // btnCreateScheduledTask
            // 
            this.btnCreateScheduledTask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCreateScheduledTask.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCreateScheduledTask.Location = new System.Drawing.Point(180, 596);
            this.btnCreateScheduledTask.Name = "btnCreateScheduledTask";
            this.btnCreateScheduledTask.Size = new System.Drawing.Size(160, 23);
            this.btnCreateScheduledTask.TabIndex = 4;
            this.btnCreateScheduledTask.Text = "C&reate Scheduled Task";
            this.btnCreateScheduledTask.UseVisualStyleBackColor = true;
            this.btnCreateScheduledTask.Click += new System.EventHandler(this.btnCreateScheduledTask_Click);
            // 
            // chkOnlySendEmailIfErrorsOrWarningsDetected
            // 
            this.chkOnlySendEmailIfErrorsOrWarningsDetected.AutoSize = true;
            this.chkOnlySendEmailIfErrorsOrWarningsDetected.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkOnlySendEmailIfErrorsOrWarningsDetected.Location = new System.Drawing.Point(18, 215);
            this.chkOnlySendEmailIfErrorsOrWarningsDetected.Name = "chkOnlySendEmailIfErrorsOrWarningsDetected";
            this.chkOnlySendEmailIfErrorsOrWarningsDetected.Size = new System.Drawing.Size(356, 20);
            this.chkOnlySendEmailIfErrorsOrWarningsDetected.TabIndex = 15;
            this.chkOnlySendEmailIfErrorsOrWarningsDetected.Text = "Only Send Email If Integrity Errors or Warnings Detected";
            this.chkOnlySendEmailIfErrorsOrWarningsDetected.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(802, 624);
            this.Controls.Add(this.btnStartTaskScheduler);
            this.Controls.Add(this.btnCreateScheduledTask);
            this.Controls.Add(this.btnLogFiles);
            this.Controls.Add(this.MenuStrip1);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.TabConfig);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(818, 662);
            this.Name = "Form1";
            this.Text = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.tabServer.ResumeLayout(false);
            this.tabServer.PerformLayout();
            this.groupDatabaseServerSettings.ResumeLayout(false);
            this.groupDatabaseServerSettings.PerformLayout();
            this.tabLog.ResumeLayout(false);
            this.tabLog.PerformLayout();
            this.MenuStrip1.ResumeLayout(false);
            this.MenuStrip1.PerformLayout();
            this.TabConfig.ResumeLayout(false);
            this.tabDatabases.ResumeLayout(false);
            this.tabDatabases.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDatabases)).EndInit();
            this.tabApplications.ResumeLayout(false);
            this.tabApplications.PerformLayout();
            this.grpTrans.ResumeLayout(false);
            this.grpTrans.PerformLayout();
            this.groupChecks.ResumeLayout(false);
            this.groupChecks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgApplications)).EndInit();
            this.Tabemail.ResumeLayout(false);
            this.Tabemail.PerformLayout();
            this.gpbEmail.ResumeLayout(false);
            this.gpbEmail.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        internal TabPage tabServer;
        internal Button btnSave;
        internal Label lblSettingsFile;
        internal Button btnSettingsFile;
        internal TextBox txtSettingsFile;
		internal ComboBox cboLogLevel;
		internal Label lblLogLevel;
		internal TabPage tabLog;
		internal TextBox txtLog;
		internal MenuStrip MenuStrip1;
		internal ToolStripMenuItem FileToolStripMenuItem;
		internal ToolStripMenuItem CloseToolStripMenuItem;
		internal ToolStripMenuItem HelpToolStripMenuItem;
		internal ToolStripMenuItem UserGuideToolStripMenuItem;
        internal ToolStripMenuItem AboutToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        internal ToolStripMenuItem LicenseInformationToolStripMenuItem;
        internal ToolStripMenuItem LansaTraSoftwareIncHomePageToolStripMenuItem;
        internal Button btnProcess;
        internal SaveFileDialog SaveFileDialog1;
        internal OpenFileDialog OpenFileDialog1;
        internal TabControl TabConfig;
        internal Button btnClose;
        internal Button btnCancel;
        private TabPage tabDatabases;
        private DataGridView dgDatabases;
        internal TabPage Tabemail;
        internal CheckBox chkSendMailTo;
        internal GroupBox gpbEmail;
		internal TextBox txtMailSubject;
		internal Label lblMailSubject;
		internal Button btnDefaultEmail;
		internal Label lblSMTPPassword;
		internal TextBox txtSMTPPassword;
		internal TextBox txtSMTPAccountName;
		internal Label lblSMTPAccountName;
		internal CheckBox chkEnableSSL;
		internal Button btnMailTest;
		internal TextBox txtSmtpPort;
		internal TextBox txtMailTo;
		internal TextBox txtMailFrom;
		internal TextBox txtSmtpServer;
		internal Label lblSmtpPort;
		internal Label lblMailFrom;
		internal Label lblMailTo;
		internal Label lblSmtpServer;
        internal TextBox txtTaskName;
        internal Label lblTaskName;
        private FolderBrowserDialog folderBrowserDialog1;
        internal Button btnSourceSignonTest;
        internal Label lblDelay2;
        internal Label lblMaxDelay2;
        internal TextBox txtDelay;
        internal TextBox txtMaxDelay;
        internal Label lblDelay;
        internal Label lblMaxDelay;
        private GroupBox groupDatabaseServerSettings;
        internal Button btnSignOnTest;
		private Button btnLogFiles;
		private Button btnPrint;
        private ComboBox cbServerName;
        private TextBox txtPassword;
        private TextBox txtLoginID;
        private Label lbPassword;
        private Label lblTargetLoginID;
        private Label lblTargetServer;
        private TabPage tabApplications;
        private CheckBox chkAllApps;
        private DataGridView dgApplications;
        internal Label lblLogFileFolder;
        internal Button btnExportFolder;
        internal TextBox txtLogFileFolder;
        private CheckBox chkAllDBs;
        private GroupBox grpTrans;
        private TextBox txtMaxErrors;
        private Label lblMaxErrors2;
		private Label lblMaxErrors;
        private DataGridViewTextBoxColumn selector;
        private DataGridViewTextBoxColumn name;
        private DataGridViewCheckBoxColumn selected;
        internal Button btnStartTaskScheduler;
        internal Button btnCreateScheduledTask;
        private CheckBox chkTestCompletedTransactions;
        private CheckBox chkTestReqOptFlds;
        private CheckBox chkTestInactiveRecords;
        private GroupBox groupChecks;
        private Label lblTransRange;
        private ComboBox cboFiscalYear;
        private RadioButton rbtnRange;
        private RadioButton rbtnAll;
        private DataGridViewTextBoxColumn databaseName;
        private DataGridViewTextBoxColumn companyName;
        private DataGridViewCheckBoxColumn enabled;
        private ToolStripMenuItem checkForProductUpdatesToolStripMenuItem;
        internal CheckBox chkOnlySendEmailIfErrorsOrWarningsDetected;
    }
}
