namespace LormeVel;

public partial class MainForm
{
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new (typeof(MainForm));
        tabControl = new TabControl();
        tabGeneral = new TabPage();
        groupBox5 = new GroupBox();
        lblAlarmasPaquetesErrados = new Label();
        dgvAlarmasPaquetesErrados = new DataGridView();
        dgvAlarmasPaquetesErradosEnabledColumn = new DataGridViewCheckBoxColumn();
        dgvAlarmasPaquetesErradosChannelColumn = new DataGridViewComboBoxColumn();
        dgvAlarmasPaquetesErradosEmailColumn = new DataGridViewTextBoxColumn();
        dgvAlarmasGenerales = new DataGridView();
        dgvAlarmasGeneralesEnabledColumn = new DataGridViewCheckBoxColumn();
        dgvAlarmasGeneralesChannelColumn = new DataGridViewComboBoxColumn();
        dgvAlarmasGeneralesEmailColumn = new DataGridViewTextBoxColumn();
        lblAlarmasGenerales = new Label();
        groupBox4 = new GroupBox();
        chkSendConfigToken = new CheckBox();
        chkSendMRN = new CheckBox();
        numTcpSocket = new NumericUpDown();
        lblTcpSocket = new Label();
        numCurrentMrn = new NumericUpDown();
        chkVerboseLogs = new CheckBox();
        lblCurrentMrn = new Label();
        txtConfigToken = new TextBox();
        lblConfigToken = new Label();
        groupBox3 = new GroupBox();
        lblWatchdogPort = new Label();
        numWatchdogPort = new NumericUpDown();
        tabEmpresas = new TabPage();
        dgvEmpresaDestinatariosAlarmas = new DataGridView();
        dgvEmpresaDestinatariosAlarmasEnabledColumn = new DataGridViewCheckBoxColumn();
        dgvEmpresaDestinatariosAlarmasChannelColumn = new DataGridViewComboBoxColumn();
        dgvEmpresaDestinatariosAlarmasAddressColumn = new DataGridViewTextBoxColumn();
        dgvEmpresaDestinatariosAlarmasFormatoColumn = new DataGridViewTextBoxColumn();
        txtEmpresaNombre = new TextBox();
        lblEmpresaNombre = new Label();
        tvEmpresas = new TreeView();
        btnDuplicateEmpresa = new Button();
        btnRemoveEmpresa = new Button();
        btnAddEmpresa = new Button();
        tabShips = new TabPage();
        groupBox2 = new GroupBox();
        numShipTiempoAlarma = new NumericUpDown();
        chkShipAlarmaHabilitada = new CheckBox();
        lblShipAlarmSettings = new Label();
        lblShipDestinatariosAlarmas = new Label();
        dgvShipDestinatariosAlarmas = new DataGridView();
        dgvShipDestinatariosAlarmasEnabledColumn = new DataGridViewCheckBoxColumn();
        dgvShipDestinatariosAlarmasChannelColumn = new DataGridViewComboBoxColumn();
        dgvShipDestinatariosAlarmasEmailColumn = new DataGridViewTextBoxColumn();
        dgvShipDestinatariosAlarmasFormatoColumn = new DataGridViewTextBoxColumn();
        btnDuplicateShip = new Button();
        cbEmpresa = new ComboBox();
        label5 = new Label();
        dgvPares = new DataGridView();
        dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
        dataGridViewComboBoxColumn1 = new DataGridViewComboBoxColumn();
        lblShipParesDestinatarios = new Label();
        txtShipRemitentes = new TextBox();
        lblShipRemitentes = new Label();
        txtShipDnid = new TextBox();
        txtShipMemberNumber = new TextBox();
        btnAddShip = new Button();
        btnRemoveShip = new Button();
        lblShipDnid = new Label();
        lblShipMemberNumber = new Label();
        txtShipNombre = new TextBox();
        lblShipNombre = new Label();
        tvShips = new TreeView();
        tabDatabase = new TabPage();
        _databaseSearchResultsGrid = new DataGridView();
        _databaseSearchResultsIdColumn = new DataGridViewTextBoxColumn();
        _databaseSearchResultsReceivedUtcColumn = new DataGridViewTextBoxColumn();
        _databaseSearchResultsShipNameColumn = new DataGridViewTextBoxColumn();
        _databaseSearchResultsSenderImeiColumn = new DataGridViewTextBoxColumn();
        _databaseSearchResultsAssignedMrnColumn = new DataGridViewTextBoxColumn();
        _databaseSearchResultsPayloadTimestampUtcColumn = new DataGridViewTextBoxColumn();
        _databaseSearchResultsLatitudeColumn = new DataGridViewTextBoxColumn();
        _databaseSearchResultsLongitudeColumn = new DataGridViewTextBoxColumn();
        _databaseSearchStatusLabel = new Label();
        _databaseSearchResultsLabel = new Label();
        _databaseExportButton = new Button();
        _databaseSearchButton = new Button();
        _databaseSearchPageSizeInput = new NumericUpDown();
        _databaseSearchPageSizeLabel = new Label();
        _databaseSearchPageNumberInput = new NumericUpDown();
        _databaseSearchPageNumberLabel = new Label();
        _databaseSearchMrnTextBox = new TextBox();
        _databaseSearchMrnLabel = new Label();
        _databaseSearchImeiTextBox = new TextBox();
        _databaseSearchImeiLabel = new Label();
        _databaseSearchShipNameTextBox = new TextBox();
        _databaseSearchShipNameLabel = new Label();
        _databaseSearchEndPicker = new DateTimePicker();
        _databaseSearchEndLabel = new Label();
        _databaseSearchStartPicker = new DateTimePicker();
        _databaseSearchStartLabel = new Label();
        _databaseTableNameTextBox = new TextBox();
        _databaseTableNameLabel = new Label();
        _databaseConnectionStringTextBox = new TextBox();
        _databaseConnectionStringLabel = new Label();
        _databaseProviderComboBox = new ComboBox();
        _databaseProviderLabel = new Label();
        _databaseEnabledCheckBox = new CheckBox();
        tabEmail = new TabPage();
        groupBox1 = new GroupBox();
        grpMailgun = new GroupBox();
        lblMailgunApiKey = new Label();
        txtMailgunApiKey = new TextBox();
        lblMailgunDomain = new Label();
        txtMailgunDomain = new TextBox();
        lblMailgunFrom = new Label();
        txtMailgunFrom = new TextBox();
        chkEmailEnabled = new CheckBox();
        lblEmailProvider = new Label();
        grpSmtp = new GroupBox();
        lblSmtpHost = new Label();
        txtSmtpHost = new TextBox();
        lblSmtpPort = new Label();
        numSmtpPort = new NumericUpDown();
        lblSmtpUsername = new Label();
        txtSmtpUsername = new TextBox();
        lblSmtpPassword = new Label();
        txtSmtpPassword = new TextBox();
        chkSmtpSsl = new CheckBox();
        lblSmtpFrom = new Label();
        txtSmtpFrom = new TextBox();
        cboEmailProvider = new ComboBox();
        numEmailRetryDelaySeconds = new NumericUpDown();
        lblRetryDelaySeconds = new Label();
        lblMaxRetries = new Label();
        numEmailMaxRetries = new NumericUpDown();
        grpTelegram = new GroupBox();
        lblTelegramBotToken = new Label();
        txtTelegramBotToken = new TextBox();
        lblTelegramApiBaseUrl = new Label();
        txtTelegramApiBaseUrl = new TextBox();
        lblTelegramMaxRetries = new Label();
        numTelegramMaxRetries = new NumericUpDown();
        lblTelegramRetryDelaySeconds = new Label();
        numTelegramRetryDelaySeconds = new NumericUpDown();
        chkTelegramEnabled = new CheckBox();
        lblTelegramHint = new Label();
        _whatsAppGroup = new GroupBox();
        _lblWhatsAppHint = new Label();
        _chkWhatsAppEnabled = new CheckBox();
        _lblWhatsAppAccessToken = new Label();
        _txtWhatsAppAccessToken = new TextBox();
        _lblWhatsAppPhoneNumberId = new Label();
        _txtWhatsAppPhoneNumberId = new TextBox();
        _lblWhatsAppApiVersion = new Label();
        _txtWhatsAppApiVersion = new TextBox();
        _lblWhatsAppApiBaseUrl = new Label();
        _txtWhatsAppApiBaseUrl = new TextBox();
        _lblWhatsAppLanguageCode = new Label();
        _txtWhatsAppLanguageCode = new TextBox();
        _lblWhatsAppMaxRetries = new Label();
        _numWhatsAppMaxRetries = new NumericUpDown();
        _lblWhatsAppGeneralAlarmTemplate = new Label();
        _txtWhatsAppGeneralAlarmTemplate = new TextBox();
        _lblWhatsAppRecoveryTemplate = new Label();
        _txtWhatsAppRecoveryTemplate = new TextBox();
        _lblWhatsAppRetryDelaySeconds = new Label();
        _numWhatsAppRetryDelaySeconds = new NumericUpDown();
        _lblWhatsAppPacketErrorTemplate = new Label();
        _txtWhatsAppPacketErrorTemplate = new TextBox();
        _lblWhatsAppNoReportTemplate = new Label();
        _txtWhatsAppNoReportTemplate = new TextBox();
        tabFormats = new TabPage();
        groupBox8 = new GroupBox();
        label7 = new Label();
        groupBox7 = new GroupBox();
        label6 = new Label();
        groupBox6 = new GroupBox();
        label1 = new Label();
        btnDeleteFormat = new Button();
        btnAddFormat = new Button();
        lblFormatName = new Label();
        txtFormatName = new TextBox();
        tbAttachmentFilename = new TextBox();
        cbSendAttachment = new CheckBox();
        label4 = new Label();
        tbAttachmentBody = new TextBox();
        label3 = new Label();
        label2 = new Label();
        tbSubject = new TextBox();
        tbFormat = new TextBox();
        cboFormat = new ComboBox();
        tabShipStatus = new TabPage();
        txtShipStatusRecentReports = new TextBox();
        lblShipStatusRecentReports = new Label();
        txtShipStatusRemitentes = new TextBox();
        lblShipStatusRemitentes = new Label();
        txtShipStatusLastAlarm = new TextBox();
        lblShipStatusLastAlarm = new Label();
        txtShipStatusLastSenderImei = new TextBox();
        lblShipStatusLastSenderImei = new Label();
        txtShipStatusLastReport = new TextBox();
        lblShipStatusLastReport = new Label();
        txtShipStatusCurrentState = new TextBox();
        lblShipStatusCurrentState = new Label();
        txtShipStatusAlarmMinutes = new TextBox();
        lblShipStatusAlarmMinutes = new Label();
        txtShipStatusAlarmEnabled = new TextBox();
        lblShipStatusAlarmEnabled = new Label();
        txtShipStatusDnid = new TextBox();
        lblShipStatusDnid = new Label();
        txtShipStatusName = new TextBox();
        lblShipStatusName = new Label();
        tvShipStatus = new TreeView();
        btnRefreshShipStatus = new Button();
        tabLogs = new TabPage();
        txtLogContent = new TextBox();
        lblLogContent = new Label();
        lstErrorLogs = new ListBox();
        lblErrorLogs = new Label();
        lstOperationLogs = new ListBox();
        lblOperationLogs = new Label();
        btnRefreshLogList = new Button();
        txtAlarmasGenerales = new TextBox();
        txtAlarmasPaquetesErrados = new TextBox();
        txtShipDestinatariosAlarmas = new TextBox();
        menuStrip1 = new MenuStrip();
        archivoToolStripMenuItem = new ToolStripMenuItem();
        mnuNew = new ToolStripMenuItem();
        mnuOpen = new ToolStripMenuItem();
        mnuSave = new ToolStripMenuItem();
        mnuSaveAs = new ToolStripMenuItem();
        toolStripSeparator1 = new ToolStripSeparator();
        mnuExit = new ToolStripMenuItem();
        servidorToolStripMenuItem = new ToolStripMenuItem();
        mnuReadConfiguration = new ToolStripMenuItem();
        mnuSendConfiguration = new ToolStripMenuItem();
        toolStripSeparator2 = new ToolStripSeparator();
        mnuSettings = new ToolStripMenuItem();
        acercaDeToolStripMenuItem = new ToolStripMenuItem();
        tabControl.SuspendLayout();
        tabGeneral.SuspendLayout();
        groupBox5.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dgvAlarmasPaquetesErrados).BeginInit();
        ((System.ComponentModel.ISupportInitialize)dgvAlarmasGenerales).BeginInit();
        groupBox4.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numTcpSocket).BeginInit();
        ((System.ComponentModel.ISupportInitialize)numCurrentMrn).BeginInit();
        groupBox3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numWatchdogPort).BeginInit();
        tabEmpresas.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dgvEmpresaDestinatariosAlarmas).BeginInit();
        tabShips.SuspendLayout();
        groupBox2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numShipTiempoAlarma).BeginInit();
        ((System.ComponentModel.ISupportInitialize)dgvShipDestinatariosAlarmas).BeginInit();
        ((System.ComponentModel.ISupportInitialize)dgvPares).BeginInit();
        tabDatabase.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)_databaseSearchResultsGrid).BeginInit();
        ((System.ComponentModel.ISupportInitialize)_databaseSearchPageSizeInput).BeginInit();
        ((System.ComponentModel.ISupportInitialize)_databaseSearchPageNumberInput).BeginInit();
        tabEmail.SuspendLayout();
        groupBox1.SuspendLayout();
        grpMailgun.SuspendLayout();
        grpSmtp.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numSmtpPort).BeginInit();
        ((System.ComponentModel.ISupportInitialize)numEmailRetryDelaySeconds).BeginInit();
        ((System.ComponentModel.ISupportInitialize)numEmailMaxRetries).BeginInit();
        grpTelegram.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)numTelegramMaxRetries).BeginInit();
        ((System.ComponentModel.ISupportInitialize)numTelegramRetryDelaySeconds).BeginInit();
        _whatsAppGroup.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)_numWhatsAppMaxRetries).BeginInit();
        ((System.ComponentModel.ISupportInitialize)_numWhatsAppRetryDelaySeconds).BeginInit();
        tabFormats.SuspendLayout();
        groupBox8.SuspendLayout();
        groupBox7.SuspendLayout();
        groupBox6.SuspendLayout();
        tabShipStatus.SuspendLayout();
        tabLogs.SuspendLayout();
        menuStrip1.SuspendLayout();
        SuspendLayout();
        // 
        // tabControl
        // 
        tabControl.Controls.Add(tabGeneral);
        tabControl.Controls.Add(tabEmpresas);
        tabControl.Controls.Add(tabShips);
        tabControl.Controls.Add(tabDatabase);
        tabControl.Controls.Add(tabEmail);
        tabControl.Controls.Add(tabFormats);
        tabControl.Controls.Add(tabShipStatus);
        tabControl.Controls.Add(tabLogs);
        tabControl.Location = new System.Drawing.Point(12, 27);
        tabControl.Name = "tabControl";
        tabControl.SelectedIndex = 0;
        tabControl.Size = new System.Drawing.Size(1149, 733);
        tabControl.TabIndex = 0;
        // 
        // tabGeneral
        // 
        tabGeneral.Controls.Add(groupBox5);
        tabGeneral.Controls.Add(groupBox4);
        tabGeneral.Controls.Add(groupBox3);
        tabGeneral.Location = new System.Drawing.Point(4, 24);
        tabGeneral.Name = "tabGeneral";
        tabGeneral.Size = new System.Drawing.Size(1141, 705);
        tabGeneral.TabIndex = 0;
        tabGeneral.Text = "General";
        // 
        // groupBox5
        // 
        groupBox5.Controls.Add(lblAlarmasPaquetesErrados);
        groupBox5.Controls.Add(dgvAlarmasPaquetesErrados);
        groupBox5.Controls.Add(dgvAlarmasGenerales);
        groupBox5.Controls.Add(lblAlarmasGenerales);
        groupBox5.Location = new System.Drawing.Point(17, 223);
        groupBox5.Name = "groupBox5";
        groupBox5.Size = new System.Drawing.Size(1097, 375);
        groupBox5.TabIndex = 18;
        groupBox5.TabStop = false;
        groupBox5.Text = "Alarmas Generales";
        // 
        // lblAlarmasPaquetesErrados
        // 
        lblAlarmasPaquetesErrados.AutoSize = true;
        lblAlarmasPaquetesErrados.Location = new System.Drawing.Point(575, 26);
        lblAlarmasPaquetesErrados.Name = "lblAlarmasPaquetesErrados";
        lblAlarmasPaquetesErrados.Size = new System.Drawing.Size(151, 30);
        lblAlarmasPaquetesErrados.TabIndex = 14;
        lblAlarmasPaquetesErrados.Text = "Destinatario paquetes\r\noperativos o desconocidos:";
        // 
        // dgvAlarmasPaquetesErrados
        // 
        dgvAlarmasPaquetesErrados.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        dgvAlarmasPaquetesErrados.Columns.AddRange(new DataGridViewColumn[] { dgvAlarmasPaquetesErradosEnabledColumn, dgvAlarmasPaquetesErradosChannelColumn, dgvAlarmasPaquetesErradosEmailColumn });
        dgvAlarmasPaquetesErrados.Location = new System.Drawing.Point(575, 64);
        dgvAlarmasPaquetesErrados.Name = "dgvAlarmasPaquetesErrados";
        dgvAlarmasPaquetesErrados.RowHeadersVisible = false;
        dgvAlarmasPaquetesErrados.SelectionMode = DataGridViewSelectionMode.CellSelect;
        dgvAlarmasPaquetesErrados.Size = new System.Drawing.Size(431, 286);
        dgvAlarmasPaquetesErrados.TabIndex = 15;
        // 
        // dgvAlarmasPaquetesErradosEnabledColumn
        // 
        dgvAlarmasPaquetesErradosEnabledColumn.HeaderText = "Habilitado";
        dgvAlarmasPaquetesErradosEnabledColumn.Name = "dgvAlarmasPaquetesErradosEnabledColumn";
        dgvAlarmasPaquetesErradosEnabledColumn.Width = 80;
        // 
        // dgvAlarmasPaquetesErradosChannelColumn
        // 
        dgvAlarmasPaquetesErradosChannelColumn.HeaderText = "Medio";
        dgvAlarmasPaquetesErradosChannelColumn.Items.AddRange(new object[] { "EMAIL", "TELEGRAM", "WHATSAPP" });
        dgvAlarmasPaquetesErradosChannelColumn.Name = "dgvAlarmasPaquetesErradosChannelColumn";
        dgvAlarmasPaquetesErradosChannelColumn.Width = 110;
        // 
        // dgvAlarmasPaquetesErradosEmailColumn
        // 
        dgvAlarmasPaquetesErradosEmailColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        dgvAlarmasPaquetesErradosEmailColumn.FillWeight = 60F;
        dgvAlarmasPaquetesErradosEmailColumn.HeaderText = "Dirección";
        dgvAlarmasPaquetesErradosEmailColumn.Name = "dgvAlarmasPaquetesErradosEmailColumn";
        // 
        // dgvAlarmasGenerales
        // 
        dgvAlarmasGenerales.Anchor = AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Left;
        dgvAlarmasGenerales.Columns.AddRange(new DataGridViewColumn[] { dgvAlarmasGeneralesEnabledColumn, dgvAlarmasGeneralesChannelColumn, dgvAlarmasGeneralesEmailColumn });
        dgvAlarmasGenerales.Location = new System.Drawing.Point(18, 64);
        dgvAlarmasGenerales.Name = "dgvAlarmasGenerales";
        dgvAlarmasGenerales.RowHeadersVisible = false;
        dgvAlarmasGenerales.SelectionMode = DataGridViewSelectionMode.CellSelect;
        dgvAlarmasGenerales.Size = new System.Drawing.Size(431, 286);
        dgvAlarmasGenerales.TabIndex = 13;
        // 
        // dgvAlarmasGeneralesEnabledColumn
        // 
        dgvAlarmasGeneralesEnabledColumn.HeaderText = "Habilitado";
        dgvAlarmasGeneralesEnabledColumn.Name = "dgvAlarmasGeneralesEnabledColumn";
        dgvAlarmasGeneralesEnabledColumn.Width = 80;
        // 
        // dgvAlarmasGeneralesChannelColumn
        // 
        dgvAlarmasGeneralesChannelColumn.HeaderText = "Medio";
        dgvAlarmasGeneralesChannelColumn.Items.AddRange(new object[] { "EMAIL", "TELEGRAM", "WHATSAPP" });
        dgvAlarmasGeneralesChannelColumn.Name = "dgvAlarmasGeneralesChannelColumn";
        dgvAlarmasGeneralesChannelColumn.Width = 110;
        // 
        // dgvAlarmasGeneralesEmailColumn
        // 
        dgvAlarmasGeneralesEmailColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        dgvAlarmasGeneralesEmailColumn.FillWeight = 60F;
        dgvAlarmasGeneralesEmailColumn.HeaderText = "Dirección";
        dgvAlarmasGeneralesEmailColumn.Name = "dgvAlarmasGeneralesEmailColumn";
        // 
        // lblAlarmasGenerales
        // 
        lblAlarmasGenerales.AutoSize = true;
        lblAlarmasGenerales.Location = new System.Drawing.Point(18, 26);
        lblAlarmasGenerales.Name = "lblAlarmasGenerales";
        lblAlarmasGenerales.Size = new System.Drawing.Size(114, 30);
        lblAlarmasGenerales.TabIndex = 12;
        lblAlarmasGenerales.Text = "Destinatario alarmas\r\nsistema:";
        // 
        // groupBox4
        // 
        groupBox4.Controls.Add(chkSendConfigToken);
        groupBox4.Controls.Add(chkSendMRN);
        groupBox4.Controls.Add(numTcpSocket);
        groupBox4.Controls.Add(lblTcpSocket);
        groupBox4.Controls.Add(numCurrentMrn);
        groupBox4.Controls.Add(chkVerboseLogs);
        groupBox4.Controls.Add(lblCurrentMrn);
        groupBox4.Controls.Add(txtConfigToken);
        groupBox4.Controls.Add(lblConfigToken);
        groupBox4.Location = new System.Drawing.Point(17, 18);
        groupBox4.Name = "groupBox4";
        groupBox4.Size = new System.Drawing.Size(543, 185);
        groupBox4.TabIndex = 17;
        groupBox4.TabStop = false;
        groupBox4.Text = "General";
        // 
        // chkSendConfigToken
        // 
        chkSendConfigToken.AutoSize = true;
        chkSendConfigToken.Location = new System.Drawing.Point(381, 147);
        chkSendConfigToken.Name = "chkSendConfigToken";
        chkSendConfigToken.Size = new System.Drawing.Size(115, 19);
        chkSendConfigToken.TabIndex = 2;
        chkSendConfigToken.Text = "Modificar token?";
        chkSendConfigToken.UseVisualStyleBackColor = true;
        // 
        // chkSendMRN
        // 
        chkSendMRN.AutoSize = true;
        chkSendMRN.Location = new System.Drawing.Point(219, 73);
        chkSendMRN.Name = "chkSendMRN";
        chkSendMRN.Size = new System.Drawing.Size(112, 19);
        chkSendMRN.TabIndex = 7;
        chkSendMRN.Text = "Modificar MRN?";
        chkSendMRN.UseVisualStyleBackColor = true;
        // 
        // numTcpSocket
        // 
        numTcpSocket.Location = new System.Drawing.Point(93, 22);
        numTcpSocket.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
        numTcpSocket.Name = "numTcpSocket";
        numTcpSocket.Size = new System.Drawing.Size(120, 23);
        numTcpSocket.TabIndex = 3;
        // 
        // lblTcpSocket
        // 
        lblTcpSocket.AutoSize = true;
        lblTcpSocket.Location = new System.Drawing.Point(18, 30);
        lblTcpSocket.Name = "lblTcpSocket";
        lblTcpSocket.Size = new System.Drawing.Size(69, 15);
        lblTcpSocket.TabIndex = 2;
        lblTcpSocket.Text = "Puerto TCP:";
        // 
        // numCurrentMrn
        // 
        numCurrentMrn.Location = new System.Drawing.Point(93, 69);
        numCurrentMrn.Maximum = new decimal(new int[] { 400000000, 0, 0, 0 });
        numCurrentMrn.Name = "numCurrentMrn";
        numCurrentMrn.Size = new System.Drawing.Size(120, 23);
        numCurrentMrn.TabIndex = 5;
        // 
        // chkVerboseLogs
        // 
        chkVerboseLogs.AutoSize = true;
        chkVerboseLogs.Checked = true;
        chkVerboseLogs.CheckState = CheckState.Checked;
        chkVerboseLogs.Location = new System.Drawing.Point(15, 107);
        chkVerboseLogs.Name = "chkVerboseLogs";
        chkVerboseLogs.RightToLeft = RightToLeft.Yes;
        chkVerboseLogs.Size = new System.Drawing.Size(101, 19);
        chkVerboseLogs.TabIndex = 6;
        chkVerboseLogs.Text = "Logs verbosos";
        chkVerboseLogs.UseVisualStyleBackColor = true;
        // 
        // lblCurrentMrn
        // 
        lblCurrentMrn.AutoSize = true;
        lblCurrentMrn.Location = new System.Drawing.Point(15, 71);
        lblCurrentMrn.Name = "lblCurrentMrn";
        lblCurrentMrn.Size = new System.Drawing.Size(72, 15);
        lblCurrentMrn.TabIndex = 4;
        lblCurrentMrn.Text = "MRN actual:";
        // 
        // txtConfigToken
        // 
        txtConfigToken.Location = new System.Drawing.Point(160, 145);
        txtConfigToken.Name = "txtConfigToken";
        txtConfigToken.Size = new System.Drawing.Size(215, 23);
        txtConfigToken.TabIndex = 1;
        // 
        // lblConfigToken
        // 
        lblConfigToken.AutoSize = true;
        lblConfigToken.Location = new System.Drawing.Point(15, 148);
        lblConfigToken.Name = "lblConfigToken";
        lblConfigToken.Size = new System.Drawing.Size(139, 15);
        lblConfigToken.TabIndex = 0;
        lblConfigToken.Text = "Token config. (opcional):";
        // 
        // groupBox3
        // 
        groupBox3.Controls.Add(lblWatchdogPort);
        groupBox3.Controls.Add(numWatchdogPort);
        groupBox3.Location = new System.Drawing.Point(592, 21);
        groupBox3.Name = "groupBox3";
        groupBox3.Size = new System.Drawing.Size(522, 59);
        groupBox3.TabIndex = 16;
        groupBox3.TabStop = false;
        groupBox3.Text = "Watchdog";
        // 
        // lblWatchdogPort
        // 
        lblWatchdogPort.AutoSize = true;
        lblWatchdogPort.Location = new System.Drawing.Point(14, 23);
        lblWatchdogPort.Name = "lblWatchdogPort";
        lblWatchdogPort.Size = new System.Drawing.Size(101, 15);
        lblWatchdogPort.TabIndex = 8;
        lblWatchdogPort.Text = "Puerto watchdog:";
        // 
        // numWatchdogPort
        // 
        numWatchdogPort.Location = new System.Drawing.Point(121, 19);
        numWatchdogPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
        numWatchdogPort.Name = "numWatchdogPort";
        numWatchdogPort.Size = new System.Drawing.Size(120, 23);
        numWatchdogPort.TabIndex = 9;
        // 
        // tabEmpresas
        // 
        tabEmpresas.Controls.Add(dgvEmpresaDestinatariosAlarmas);
        tabEmpresas.Controls.Add(txtEmpresaNombre);
        tabEmpresas.Controls.Add(lblEmpresaNombre);
        tabEmpresas.Controls.Add(tvEmpresas);
        tabEmpresas.Controls.Add(btnDuplicateEmpresa);
        tabEmpresas.Controls.Add(btnRemoveEmpresa);
        tabEmpresas.Controls.Add(btnAddEmpresa);
        tabEmpresas.Location = new System.Drawing.Point(4, 24);
        tabEmpresas.Name = "tabEmpresas";
        tabEmpresas.Size = new System.Drawing.Size(1141, 705);
        tabEmpresas.TabIndex = 6;
        tabEmpresas.Text = "Empresas";
        tabEmpresas.UseVisualStyleBackColor = true;
        // 
        // dgvEmpresaDestinatariosAlarmas
        // 
        dgvEmpresaDestinatariosAlarmas.AllowUserToResizeRows = false;
        dgvEmpresaDestinatariosAlarmas.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        dgvEmpresaDestinatariosAlarmas.Columns.AddRange(new DataGridViewColumn[] { dgvEmpresaDestinatariosAlarmasEnabledColumn, dgvEmpresaDestinatariosAlarmasChannelColumn, dgvEmpresaDestinatariosAlarmasAddressColumn });
        dgvEmpresaDestinatariosAlarmas.Location = new System.Drawing.Point(266, 67);
        dgvEmpresaDestinatariosAlarmas.Name = "dgvEmpresaDestinatariosAlarmas";
        dgvEmpresaDestinatariosAlarmas.RowHeadersVisible = false;
        dgvEmpresaDestinatariosAlarmas.SelectionMode = DataGridViewSelectionMode.CellSelect;
        dgvEmpresaDestinatariosAlarmas.Size = new System.Drawing.Size(750, 555);
        dgvEmpresaDestinatariosAlarmas.TabIndex = 4;
        // 
        // dgvEmpresaDestinatariosAlarmasEnabledColumn
        // 
        dgvEmpresaDestinatariosAlarmasEnabledColumn.HeaderText = "Habilitado";
        dgvEmpresaDestinatariosAlarmasEnabledColumn.Name = "dgvEmpresaDestinatariosAlarmasEnabledColumn";
        dgvEmpresaDestinatariosAlarmasEnabledColumn.Width = 80;
        // 
        // dgvEmpresaDestinatariosAlarmasChannelColumn
        // 
        dgvEmpresaDestinatariosAlarmasChannelColumn.HeaderText = "Medio";
        dgvEmpresaDestinatariosAlarmasChannelColumn.Items.AddRange(new object[] { "EMAIL", "TELEGRAM", "WHATSAPP" });
        dgvEmpresaDestinatariosAlarmasChannelColumn.Name = "dgvEmpresaDestinatariosAlarmasChannelColumn";
        dgvEmpresaDestinatariosAlarmasChannelColumn.Width = 140;
        // 
        // dgvEmpresaDestinatariosAlarmasAddressColumn
        // 
        dgvEmpresaDestinatariosAlarmasAddressColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        dgvEmpresaDestinatariosAlarmasAddressColumn.FillWeight = 60F;
        dgvEmpresaDestinatariosAlarmasAddressColumn.HeaderText = "Dirección";
        dgvEmpresaDestinatariosAlarmasAddressColumn.Name = "dgvEmpresaDestinatariosAlarmasAddressColumn";
        // 
        // txtEmpresaNombre
        // 
        txtEmpresaNombre.Anchor = AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Left;
        txtEmpresaNombre.Location = new System.Drawing.Point(266, 38);
        txtEmpresaNombre.Name = "txtEmpresaNombre";
        txtEmpresaNombre.Size = new System.Drawing.Size(750, 23);
        txtEmpresaNombre.TabIndex = 1;
        // 
        // lblEmpresaNombre
        // 
        lblEmpresaNombre.AutoSize = true;
        lblEmpresaNombre.Location = new System.Drawing.Point(266, 16);
        lblEmpresaNombre.Name = "lblEmpresaNombre";
        lblEmpresaNombre.Size = new System.Drawing.Size(102, 15);
        lblEmpresaNombre.TabIndex = 0;
        lblEmpresaNombre.Text = "Nombre empresa:";
        // 
        // tvEmpresas
        // 
        tvEmpresas.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        tvEmpresas.HideSelection = false;
        tvEmpresas.Location = new System.Drawing.Point(8, 16);
        tvEmpresas.Name = "tvEmpresas";
        tvEmpresas.Size = new System.Drawing.Size(238, 606);
        tvEmpresas.TabIndex = 3;
        // 
        // btnDuplicateEmpresa
        // 
        btnDuplicateEmpresa.Location = new System.Drawing.Point(174, 624);
        btnDuplicateEmpresa.Name = "btnDuplicateEmpresa";
        btnDuplicateEmpresa.Size = new System.Drawing.Size(72, 30);
        btnDuplicateEmpresa.TabIndex = 2;
        btnDuplicateEmpresa.Text = "Duplicar";
        btnDuplicateEmpresa.UseVisualStyleBackColor = true;
        // 
        // btnRemoveEmpresa
        // 
        btnRemoveEmpresa.Location = new System.Drawing.Point(91, 624);
        btnRemoveEmpresa.Name = "btnRemoveEmpresa";
        btnRemoveEmpresa.Size = new System.Drawing.Size(72, 30);
        btnRemoveEmpresa.TabIndex = 1;
        btnRemoveEmpresa.Text = "Eliminar";
        btnRemoveEmpresa.UseVisualStyleBackColor = true;
        // 
        // btnAddEmpresa
        // 
        btnAddEmpresa.Location = new System.Drawing.Point(8, 624);
        btnAddEmpresa.Name = "btnAddEmpresa";
        btnAddEmpresa.Size = new System.Drawing.Size(72, 30);
        btnAddEmpresa.TabIndex = 0;
        btnAddEmpresa.Text = "Agregar";
        btnAddEmpresa.UseVisualStyleBackColor = true;
        // 
        // tabShips
        // 
        tabShips.Controls.Add(groupBox2);
        tabShips.Controls.Add(btnDuplicateShip);
        tabShips.Controls.Add(cbEmpresa);
        tabShips.Controls.Add(label5);
        tabShips.Controls.Add(dgvPares);
        tabShips.Controls.Add(lblShipParesDestinatarios);
        tabShips.Controls.Add(txtShipRemitentes);
        tabShips.Controls.Add(lblShipRemitentes);
        tabShips.Controls.Add(txtShipDnid);
        tabShips.Controls.Add(txtShipMemberNumber);
        tabShips.Controls.Add(btnAddShip);
        tabShips.Controls.Add(btnRemoveShip);
        tabShips.Controls.Add(lblShipDnid);
        tabShips.Controls.Add(lblShipMemberNumber);
        tabShips.Controls.Add(txtShipNombre);
        tabShips.Controls.Add(lblShipNombre);
        tabShips.Controls.Add(tvShips);
        tabShips.Location = new System.Drawing.Point(4, 24);
        tabShips.Name = "tabShips";
        tabShips.Size = new System.Drawing.Size(1141, 705);
        tabShips.TabIndex = 1;
        tabShips.Text = "Barcos";
        // 
        // groupBox2
        // 
        groupBox2.Controls.Add(numShipTiempoAlarma);
        groupBox2.Controls.Add(chkShipAlarmaHabilitada);
        groupBox2.Controls.Add(lblShipAlarmSettings);
        groupBox2.Controls.Add(lblShipDestinatariosAlarmas);
        groupBox2.Controls.Add(dgvShipDestinatariosAlarmas);
        groupBox2.Location = new System.Drawing.Point(302, 391);
        groupBox2.Name = "groupBox2";
        groupBox2.Size = new System.Drawing.Size(802, 242);
        groupBox2.TabIndex = 30;
        groupBox2.TabStop = false;
        groupBox2.Text = "Alarmas";
        // 
        // numShipTiempoAlarma
        // 
        numShipTiempoAlarma.Location = new System.Drawing.Point(199, 42);
        numShipTiempoAlarma.Name = "numShipTiempoAlarma";
        numShipTiempoAlarma.Size = new System.Drawing.Size(79, 23);
        numShipTiempoAlarma.TabIndex = 1;
        // 
        // chkShipAlarmaHabilitada
        // 
        chkShipAlarmaHabilitada.AutoSize = true;
        chkShipAlarmaHabilitada.Location = new System.Drawing.Point(6, 22);
        chkShipAlarmaHabilitada.Name = "chkShipAlarmaHabilitada";
        chkShipAlarmaHabilitada.Size = new System.Drawing.Size(119, 19);
        chkShipAlarmaHabilitada.TabIndex = 2;
        chkShipAlarmaHabilitada.Text = "Alarma habilitada";
        // 
        // lblShipAlarmSettings
        // 
        lblShipAlarmSettings.AutoSize = true;
        lblShipAlarmSettings.Location = new System.Drawing.Point(6, 44);
        lblShipAlarmSettings.Name = "lblShipAlarmSettings";
        lblShipAlarmSettings.Size = new System.Drawing.Size(187, 15);
        lblShipAlarmSettings.TabIndex = 24;
        lblShipAlarmSettings.Text = "Tiempo max. entre reportes (min):";
        // 
        // lblShipDestinatariosAlarmas
        // 
        lblShipDestinatariosAlarmas.AutoSize = true;
        lblShipDestinatariosAlarmas.Location = new System.Drawing.Point(6, 80);
        lblShipDestinatariosAlarmas.Name = "lblShipDestinatariosAlarmas";
        lblShipDestinatariosAlarmas.Size = new System.Drawing.Size(186, 15);
        lblShipDestinatariosAlarmas.TabIndex = 25;
        lblShipDestinatariosAlarmas.Text = "Destinatarios alarmas particulares:";
        // 
        // dgvShipDestinatariosAlarmas
        // 
        dgvShipDestinatariosAlarmas.AllowUserToResizeRows = false;
        dgvShipDestinatariosAlarmas.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        dgvShipDestinatariosAlarmas.Columns.AddRange(new DataGridViewColumn[] { dgvShipDestinatariosAlarmasEnabledColumn, dgvShipDestinatariosAlarmasChannelColumn, dgvShipDestinatariosAlarmasEmailColumn });
        dgvShipDestinatariosAlarmas.Location = new System.Drawing.Point(199, 77);
        dgvShipDestinatariosAlarmas.Name = "dgvShipDestinatariosAlarmas";
        dgvShipDestinatariosAlarmas.RowHeadersVisible = false;
        dgvShipDestinatariosAlarmas.SelectionMode = DataGridViewSelectionMode.CellSelect;
        dgvShipDestinatariosAlarmas.Size = new System.Drawing.Size(591, 165);
        dgvShipDestinatariosAlarmas.TabIndex = 26;
        // 
        // dgvShipDestinatariosAlarmasEnabledColumn
        // 
        dgvShipDestinatariosAlarmasEnabledColumn.HeaderText = "Habilitado";
        dgvShipDestinatariosAlarmasEnabledColumn.Name = "dgvShipDestinatariosAlarmasEnabledColumn";
        dgvShipDestinatariosAlarmasEnabledColumn.Width = 80;
        // 
        // dgvShipDestinatariosAlarmasChannelColumn
        // 
        dgvShipDestinatariosAlarmasChannelColumn.HeaderText = "Medio";
        dgvShipDestinatariosAlarmasChannelColumn.Items.AddRange(new object[] { "EMAIL", "TELEGRAM", "WHATSAPP" });
        dgvShipDestinatariosAlarmasChannelColumn.Name = "dgvShipDestinatariosAlarmasChannelColumn";
        dgvShipDestinatariosAlarmasChannelColumn.Width = 110;
        // 
        // dgvShipDestinatariosAlarmasEmailColumn
        // 
        dgvShipDestinatariosAlarmasEmailColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        dgvShipDestinatariosAlarmasEmailColumn.FillWeight = 45F;
        dgvShipDestinatariosAlarmasEmailColumn.HeaderText = "Destinatario";
        dgvShipDestinatariosAlarmasEmailColumn.Name = "dgvShipDestinatariosAlarmasEmailColumn";
        // 
        // dgvShipDestinatariosAlarmasFormatoColumn
        // 
        dgvShipDestinatariosAlarmasFormatoColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        dgvShipDestinatariosAlarmasFormatoColumn.FillWeight = 35F;
        dgvShipDestinatariosAlarmasFormatoColumn.HeaderText = "formato";
        dgvShipDestinatariosAlarmasFormatoColumn.Name = "dgvShipDestinatariosAlarmasFormatoColumn";
        // 
        // btnDuplicateShip
        // 
        btnDuplicateShip.Location = new System.Drawing.Point(148, 621);
        btnDuplicateShip.Name = "btnDuplicateShip";
        btnDuplicateShip.Size = new System.Drawing.Size(65, 28);
        btnDuplicateShip.TabIndex = 29;
        btnDuplicateShip.Text = "Duplicar";
        // 
        // cbEmpresa
        // 
        cbEmpresa.DropDownStyle = ComboBoxStyle.DropDownList;
        cbEmpresa.FormattingEnabled = true;
        cbEmpresa.Location = new System.Drawing.Point(410, 55);
        cbEmpresa.Name = "cbEmpresa";
        cbEmpresa.Size = new System.Drawing.Size(232, 23);
        cbEmpresa.TabIndex = 28;
        // 
        // label5
        // 
        label5.AutoSize = true;
        label5.Location = new System.Drawing.Point(349, 59);
        label5.Name = "label5";
        label5.Size = new System.Drawing.Size(55, 15);
        label5.TabIndex = 27;
        label5.Text = "Empresa:";
        // 
        // dgvPares
        // 
        dgvPares.AllowUserToResizeRows = false;
        dgvPares.Anchor = AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Left;
        dgvPares.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn1, dataGridViewComboBoxColumn1 });
        dgvPares.Location = new System.Drawing.Point(460, 186);
        dgvPares.Name = "dgvPares";
        dgvPares.RowHeadersVisible = false;
        dgvPares.SelectionMode = DataGridViewSelectionMode.CellSelect;
        dgvPares.Size = new System.Drawing.Size(644, 199);
        dgvPares.TabIndex = 22;
        // 
        // dataGridViewTextBoxColumn1
        // 
        dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        dataGridViewTextBoxColumn1.FillWeight = 92.38579F;
        dataGridViewTextBoxColumn1.HeaderText = "email";
        dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
        // 
        // dataGridViewComboBoxColumn1
        // 
        dataGridViewComboBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        dataGridViewComboBoxColumn1.FillWeight = 30F;
        dataGridViewComboBoxColumn1.HeaderText = "formato";
        dataGridViewComboBoxColumn1.MinimumWidth = 150;
        dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
        // 
        // lblShipParesDestinatarios
        // 
        lblShipParesDestinatarios.AutoSize = true;
        lblShipParesDestinatarios.Location = new System.Drawing.Point(314, 186);
        lblShipParesDestinatarios.Name = "lblShipParesDestinatarios";
        lblShipParesDestinatarios.Size = new System.Drawing.Size(140, 15);
        lblShipParesDestinatarios.TabIndex = 21;
        lblShipParesDestinatarios.Text = "Destinatarios de reportes:";
        // 
        // txtShipRemitentes
        // 
        txtShipRemitentes.Anchor = AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Left;
        txtShipRemitentes.Location = new System.Drawing.Point(774, 23);
        txtShipRemitentes.Multiline = true;
        txtShipRemitentes.Name = "txtShipRemitentes";
        txtShipRemitentes.ScrollBars = ScrollBars.Vertical;
        txtShipRemitentes.Size = new System.Drawing.Size(330, 147);
        txtShipRemitentes.TabIndex = 20;
        // 
        // lblShipRemitentes
        // 
        lblShipRemitentes.AutoSize = true;
        lblShipRemitentes.Location = new System.Drawing.Point(683, 26);
        lblShipRemitentes.Name = "lblShipRemitentes";
        lblShipRemitentes.Size = new System.Drawing.Size(85, 30);
        lblShipRemitentes.TabIndex = 19;
        lblShipRemitentes.Text = "IMEIs:\r\n(uno por linea)";
        lblShipRemitentes.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // txtShipDnid
        // 
        txtShipDnid.Anchor = AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Left;
        txtShipDnid.Location = new System.Drawing.Point(410, 91);
        txtShipDnid.MaxLength = 4;
        txtShipDnid.Name = "txtShipDnid";
        txtShipDnid.Size = new System.Drawing.Size(100, 23);
        txtShipDnid.TabIndex = 18;
        // 
        // txtShipMemberNumber
        // 
        txtShipMemberNumber.Location = new System.Drawing.Point(615, 91);
        txtShipMemberNumber.MaxLength = 1;
        txtShipMemberNumber.Name = "txtShipMemberNumber";
        txtShipMemberNumber.Size = new System.Drawing.Size(42, 23);
        txtShipMemberNumber.TabIndex = 19;
        // 
        // btnAddShip
        // 
        btnAddShip.Location = new System.Drawing.Point(6, 621);
        btnAddShip.Name = "btnAddShip";
        btnAddShip.Size = new System.Drawing.Size(65, 28);
        btnAddShip.TabIndex = 12;
        btnAddShip.Text = "Agregar";
        // 
        // btnRemoveShip
        // 
        btnRemoveShip.Location = new System.Drawing.Point(77, 621);
        btnRemoveShip.Name = "btnRemoveShip";
        btnRemoveShip.Size = new System.Drawing.Size(65, 28);
        btnRemoveShip.TabIndex = 15;
        btnRemoveShip.Text = "Quitar";
        // 
        // lblShipDnid
        // 
        lblShipDnid.AutoSize = true;
        lblShipDnid.Location = new System.Drawing.Point(319, 91);
        lblShipDnid.Name = "lblShipDnid";
        lblShipDnid.Size = new System.Drawing.Size(38, 15);
        lblShipDnid.TabIndex = 17;
        lblShipDnid.Text = "DNID:";
        // 
        // lblShipMemberNumber
        // 
        lblShipMemberNumber.AutoSize = true;
        lblShipMemberNumber.Location = new System.Drawing.Point(526, 95);
        lblShipMemberNumber.Name = "lblShipMemberNumber";
        lblShipMemberNumber.Size = new System.Drawing.Size(85, 15);
        lblShipMemberNumber.TabIndex = 31;
        lblShipMemberNumber.Text = "Nro. miembro:";
        // 
        // txtShipNombre
        // 
        txtShipNombre.Anchor = AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Left;
        txtShipNombre.Location = new System.Drawing.Point(410, 23);
        txtShipNombre.Name = "txtShipNombre";
        txtShipNombre.Size = new System.Drawing.Size(232, 23);
        txtShipNombre.TabIndex = 16;
        // 
        // lblShipNombre
        // 
        lblShipNombre.AutoSize = true;
        lblShipNombre.Location = new System.Drawing.Point(298, 27);
        lblShipNombre.Name = "lblShipNombre";
        lblShipNombre.Size = new System.Drawing.Size(106, 15);
        lblShipNombre.TabIndex = 13;
        lblShipNombre.Text = "Nombre del barco:";
        // 
        // tvShips
        // 
        tvShips.Location = new System.Drawing.Point(8, 12);
        tvShips.Name = "tvShips";
        tvShips.Size = new System.Drawing.Size(275, 603);
        tvShips.TabIndex = 14;
        // 
        // tabDatabase
        // 
        tabDatabase.Controls.Add(_databaseSearchResultsGrid);
        tabDatabase.Controls.Add(_databaseSearchStatusLabel);
        tabDatabase.Controls.Add(_databaseSearchResultsLabel);
        tabDatabase.Controls.Add(_databaseExportButton);
        tabDatabase.Controls.Add(_databaseSearchButton);
        tabDatabase.Controls.Add(_databaseSearchPageSizeInput);
        tabDatabase.Controls.Add(_databaseSearchPageSizeLabel);
        tabDatabase.Controls.Add(_databaseSearchPageNumberInput);
        tabDatabase.Controls.Add(_databaseSearchPageNumberLabel);
        tabDatabase.Controls.Add(_databaseSearchMrnTextBox);
        tabDatabase.Controls.Add(_databaseSearchMrnLabel);
        tabDatabase.Controls.Add(_databaseSearchImeiTextBox);
        tabDatabase.Controls.Add(_databaseSearchImeiLabel);
        tabDatabase.Controls.Add(_databaseSearchShipNameTextBox);
        tabDatabase.Controls.Add(_databaseSearchShipNameLabel);
        tabDatabase.Controls.Add(_databaseSearchEndPicker);
        tabDatabase.Controls.Add(_databaseSearchEndLabel);
        tabDatabase.Controls.Add(_databaseSearchStartPicker);
        tabDatabase.Controls.Add(_databaseSearchStartLabel);
        tabDatabase.Controls.Add(_databaseTableNameTextBox);
        tabDatabase.Controls.Add(_databaseTableNameLabel);
        tabDatabase.Controls.Add(_databaseConnectionStringTextBox);
        tabDatabase.Controls.Add(_databaseConnectionStringLabel);
        tabDatabase.Controls.Add(_databaseProviderComboBox);
        tabDatabase.Controls.Add(_databaseProviderLabel);
        tabDatabase.Controls.Add(_databaseEnabledCheckBox);
        tabDatabase.Location = new System.Drawing.Point(4, 24);
        tabDatabase.Name = "tabDatabase";
        tabDatabase.Padding = new Padding(12);
        tabDatabase.Size = new System.Drawing.Size(1141, 705);
        tabDatabase.TabIndex = 1;
        tabDatabase.Text = "Base de datos";
        tabDatabase.UseVisualStyleBackColor = true;
        // 
        // _databaseSearchResultsGrid
        // 
        _databaseSearchResultsGrid.AllowUserToAddRows = false;
        _databaseSearchResultsGrid.AllowUserToDeleteRows = false;
        _databaseSearchResultsGrid.AllowUserToResizeRows = false;
        _databaseSearchResultsGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        _databaseSearchResultsGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        _databaseSearchResultsGrid.Columns.AddRange(new DataGridViewColumn[] { _databaseSearchResultsIdColumn, _databaseSearchResultsReceivedUtcColumn, _databaseSearchResultsShipNameColumn, _databaseSearchResultsSenderImeiColumn, _databaseSearchResultsAssignedMrnColumn, _databaseSearchResultsPayloadTimestampUtcColumn, _databaseSearchResultsLatitudeColumn, _databaseSearchResultsLongitudeColumn });
        _databaseSearchResultsGrid.Location = new System.Drawing.Point(24, 264);
        _databaseSearchResultsGrid.MultiSelect = false;
        _databaseSearchResultsGrid.Name = "_databaseSearchResultsGrid";
        _databaseSearchResultsGrid.ReadOnly = true;
        _databaseSearchResultsGrid.RowHeadersVisible = false;
        _databaseSearchResultsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        _databaseSearchResultsGrid.Size = new System.Drawing.Size(1089, 397);
        _databaseSearchResultsGrid.TabIndex = 18;
        // 
        // _databaseSearchResultsIdColumn
        // 
        _databaseSearchResultsIdColumn.DataPropertyName = "Id";
        _databaseSearchResultsIdColumn.FillWeight = 50F;
        _databaseSearchResultsIdColumn.HeaderText = "ID";
        _databaseSearchResultsIdColumn.Name = "_databaseSearchResultsIdColumn";
        _databaseSearchResultsIdColumn.ReadOnly = true;
        // 
        // _databaseSearchResultsReceivedUtcColumn
        // 
        _databaseSearchResultsReceivedUtcColumn.DataPropertyName = "ReceivedUtc";
        _databaseSearchResultsReceivedUtcColumn.FillWeight = 110F;
        _databaseSearchResultsReceivedUtcColumn.HeaderText = "Recibido UTC";
        _databaseSearchResultsReceivedUtcColumn.Name = "_databaseSearchResultsReceivedUtcColumn";
        _databaseSearchResultsReceivedUtcColumn.ReadOnly = true;
        // 
        // _databaseSearchResultsShipNameColumn
        // 
        _databaseSearchResultsShipNameColumn.DataPropertyName = "ShipName";
        _databaseSearchResultsShipNameColumn.FillWeight = 120F;
        _databaseSearchResultsShipNameColumn.HeaderText = "Barco";
        _databaseSearchResultsShipNameColumn.Name = "_databaseSearchResultsShipNameColumn";
        _databaseSearchResultsShipNameColumn.ReadOnly = true;
        // 
        // _databaseSearchResultsSenderImeiColumn
        // 
        _databaseSearchResultsSenderImeiColumn.DataPropertyName = "SenderImei";
        _databaseSearchResultsSenderImeiColumn.FillWeight = 115F;
        _databaseSearchResultsSenderImeiColumn.HeaderText = "IMEI";
        _databaseSearchResultsSenderImeiColumn.Name = "_databaseSearchResultsSenderImeiColumn";
        _databaseSearchResultsSenderImeiColumn.ReadOnly = true;
        // 
        // _databaseSearchResultsAssignedMrnColumn
        // 
        _databaseSearchResultsAssignedMrnColumn.DataPropertyName = "AssignedMrn";
        _databaseSearchResultsAssignedMrnColumn.FillWeight = 75F;
        _databaseSearchResultsAssignedMrnColumn.HeaderText = "MRN";
        _databaseSearchResultsAssignedMrnColumn.Name = "_databaseSearchResultsAssignedMrnColumn";
        _databaseSearchResultsAssignedMrnColumn.ReadOnly = true;
        // 
        // _databaseSearchResultsPayloadTimestampUtcColumn
        // 
        _databaseSearchResultsPayloadTimestampUtcColumn.DataPropertyName = "PayloadTimestampUtc";
        _databaseSearchResultsPayloadTimestampUtcColumn.FillWeight = 110F;
        _databaseSearchResultsPayloadTimestampUtcColumn.HeaderText = "Payload UTC";
        _databaseSearchResultsPayloadTimestampUtcColumn.Name = "_databaseSearchResultsPayloadTimestampUtcColumn";
        _databaseSearchResultsPayloadTimestampUtcColumn.ReadOnly = true;
        // 
        // _databaseSearchResultsLatitudeColumn
        // 
        _databaseSearchResultsLatitudeColumn.DataPropertyName = "Latitude";
        _databaseSearchResultsLatitudeColumn.FillWeight = 75F;
        _databaseSearchResultsLatitudeColumn.HeaderText = "Latitud";
        _databaseSearchResultsLatitudeColumn.Name = "_databaseSearchResultsLatitudeColumn";
        _databaseSearchResultsLatitudeColumn.ReadOnly = true;
        // 
        // _databaseSearchResultsLongitudeColumn
        // 
        _databaseSearchResultsLongitudeColumn.DataPropertyName = "Longitude";
        _databaseSearchResultsLongitudeColumn.FillWeight = 75F;
        _databaseSearchResultsLongitudeColumn.HeaderText = "Longitud";
        _databaseSearchResultsLongitudeColumn.Name = "_databaseSearchResultsLongitudeColumn";
        _databaseSearchResultsLongitudeColumn.ReadOnly = true;
        // 
        // _databaseSearchStatusLabel
        // 
        _databaseSearchStatusLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        _databaseSearchStatusLabel.Location = new System.Drawing.Point(657, 667);
        _databaseSearchStatusLabel.Name = "_databaseSearchStatusLabel";
        _databaseSearchStatusLabel.Size = new System.Drawing.Size(350, 23);
        _databaseSearchStatusLabel.TabIndex = 17;
        _databaseSearchStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // _databaseSearchResultsLabel
        // 
        _databaseSearchResultsLabel.AutoSize = true;
        _databaseSearchResultsLabel.Location = new System.Drawing.Point(24, 241);
        _databaseSearchResultsLabel.Name = "_databaseSearchResultsLabel";
        _databaseSearchResultsLabel.Size = new System.Drawing.Size(67, 15);
        _databaseSearchResultsLabel.TabIndex = 16;
        _databaseSearchResultsLabel.Text = "Resultados:";
        // 
        // _databaseExportButton
        // 
        _databaseExportButton.Location = new System.Drawing.Point(1013, 667);
        _databaseExportButton.Name = "_databaseExportButton";
        _databaseExportButton.Size = new System.Drawing.Size(100, 23);
        _databaseExportButton.TabIndex = 20;
        _databaseExportButton.Text = "Exportar a...";
        _databaseExportButton.UseVisualStyleBackColor = true;
        // 
        // _databaseSearchButton
        // 
        _databaseSearchButton.Location = new System.Drawing.Point(787, 204);
        _databaseSearchButton.Name = "_databaseSearchButton";
        _databaseSearchButton.Size = new System.Drawing.Size(100, 23);
        _databaseSearchButton.TabIndex = 19;
        _databaseSearchButton.Text = "Buscar";
        _databaseSearchButton.UseVisualStyleBackColor = true;
        // 
        // _databaseSearchPageSizeInput
        // 
        _databaseSearchPageSizeInput.Location = new System.Drawing.Point(1044, 233);
        _databaseSearchPageSizeInput.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
        _databaseSearchPageSizeInput.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        _databaseSearchPageSizeInput.Name = "_databaseSearchPageSizeInput";
        _databaseSearchPageSizeInput.Size = new System.Drawing.Size(70, 23);
        _databaseSearchPageSizeInput.TabIndex = 18;
        _databaseSearchPageSizeInput.Value = new decimal(new int[] { 100, 0, 0, 0 });
        // 
        // _databaseSearchPageSizeLabel
        // 
        _databaseSearchPageSizeLabel.AutoSize = true;
        _databaseSearchPageSizeLabel.Location = new System.Drawing.Point(966, 235);
        _databaseSearchPageSizeLabel.Name = "_databaseSearchPageSizeLabel";
        _databaseSearchPageSizeLabel.Size = new System.Drawing.Size(75, 15);
        _databaseSearchPageSizeLabel.TabIndex = 17;
        _databaseSearchPageSizeLabel.Text = "Tam. pagina:";
        // 
        // _databaseSearchPageNumberInput
        // 
        _databaseSearchPageNumberInput.Location = new System.Drawing.Point(1044, 204);
        _databaseSearchPageNumberInput.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
        _databaseSearchPageNumberInput.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        _databaseSearchPageNumberInput.Name = "_databaseSearchPageNumberInput";
        _databaseSearchPageNumberInput.Size = new System.Drawing.Size(70, 23);
        _databaseSearchPageNumberInput.TabIndex = 16;
        _databaseSearchPageNumberInput.Value = new decimal(new int[] { 1, 0, 0, 0 });
        // 
        // _databaseSearchPageNumberLabel
        // 
        _databaseSearchPageNumberLabel.AutoSize = true;
        _databaseSearchPageNumberLabel.Location = new System.Drawing.Point(992, 206);
        _databaseSearchPageNumberLabel.Name = "_databaseSearchPageNumberLabel";
        _databaseSearchPageNumberLabel.Size = new System.Drawing.Size(46, 15);
        _databaseSearchPageNumberLabel.TabIndex = 15;
        _databaseSearchPageNumberLabel.Text = "Pagina:";
        // 
        // _databaseSearchMrnTextBox
        // 
        _databaseSearchMrnTextBox.Location = new System.Drawing.Point(688, 205);
        _databaseSearchMrnTextBox.Name = "_databaseSearchMrnTextBox";
        _databaseSearchMrnTextBox.Size = new System.Drawing.Size(82, 23);
        _databaseSearchMrnTextBox.TabIndex = 14;
        // 
        // _databaseSearchMrnLabel
        // 
        _databaseSearchMrnLabel.AutoSize = true;
        _databaseSearchMrnLabel.Location = new System.Drawing.Point(688, 187);
        _databaseSearchMrnLabel.Name = "_databaseSearchMrnLabel";
        _databaseSearchMrnLabel.Size = new System.Drawing.Size(37, 15);
        _databaseSearchMrnLabel.TabIndex = 13;
        _databaseSearchMrnLabel.Text = "MRN:";
        // 
        // _databaseSearchImeiTextBox
        // 
        _databaseSearchImeiTextBox.Location = new System.Drawing.Point(542, 205);
        _databaseSearchImeiTextBox.Name = "_databaseSearchImeiTextBox";
        _databaseSearchImeiTextBox.Size = new System.Drawing.Size(140, 23);
        _databaseSearchImeiTextBox.TabIndex = 12;
        // 
        // _databaseSearchImeiLabel
        // 
        _databaseSearchImeiLabel.AutoSize = true;
        _databaseSearchImeiLabel.Location = new System.Drawing.Point(542, 187);
        _databaseSearchImeiLabel.Name = "_databaseSearchImeiLabel";
        _databaseSearchImeiLabel.Size = new System.Drawing.Size(33, 15);
        _databaseSearchImeiLabel.TabIndex = 11;
        _databaseSearchImeiLabel.Text = "IMEI:";
        // 
        // _databaseSearchShipNameTextBox
        // 
        _databaseSearchShipNameTextBox.Location = new System.Drawing.Point(346, 205);
        _databaseSearchShipNameTextBox.Name = "_databaseSearchShipNameTextBox";
        _databaseSearchShipNameTextBox.Size = new System.Drawing.Size(190, 23);
        _databaseSearchShipNameTextBox.TabIndex = 10;
        // 
        // _databaseSearchShipNameLabel
        // 
        _databaseSearchShipNameLabel.AutoSize = true;
        _databaseSearchShipNameLabel.Location = new System.Drawing.Point(346, 187);
        _databaseSearchShipNameLabel.Name = "_databaseSearchShipNameLabel";
        _databaseSearchShipNameLabel.Size = new System.Drawing.Size(40, 15);
        _databaseSearchShipNameLabel.TabIndex = 11;
        _databaseSearchShipNameLabel.Text = "Barco:";
        // 
        // _databaseSearchEndPicker
        // 
        _databaseSearchEndPicker.CustomFormat = "yyyy-MM-dd HH:mm:ss";
        _databaseSearchEndPicker.Format = DateTimePickerFormat.Custom;
        _databaseSearchEndPicker.Location = new System.Drawing.Point(180, 205);
        _databaseSearchEndPicker.Name = "_databaseSearchEndPicker";
        _databaseSearchEndPicker.ShowUpDown = true;
        _databaseSearchEndPicker.Size = new System.Drawing.Size(150, 23);
        _databaseSearchEndPicker.TabIndex = 10;
        // 
        // _databaseSearchEndLabel
        // 
        _databaseSearchEndLabel.AutoSize = true;
        _databaseSearchEndLabel.Location = new System.Drawing.Point(180, 187);
        _databaseSearchEndLabel.Name = "_databaseSearchEndLabel";
        _databaseSearchEndLabel.Size = new System.Drawing.Size(26, 15);
        _databaseSearchEndLabel.TabIndex = 9;
        _databaseSearchEndLabel.Text = "Fin:";
        // 
        // _databaseSearchStartPicker
        // 
        _databaseSearchStartPicker.CustomFormat = "yyyy-MM-dd HH:mm:ss";
        _databaseSearchStartPicker.Format = DateTimePickerFormat.Custom;
        _databaseSearchStartPicker.Location = new System.Drawing.Point(24, 205);
        _databaseSearchStartPicker.Name = "_databaseSearchStartPicker";
        _databaseSearchStartPicker.ShowUpDown = true;
        _databaseSearchStartPicker.Size = new System.Drawing.Size(150, 23);
        _databaseSearchStartPicker.TabIndex = 8;
        // 
        // _databaseSearchStartLabel
        // 
        _databaseSearchStartLabel.AutoSize = true;
        _databaseSearchStartLabel.Location = new System.Drawing.Point(24, 187);
        _databaseSearchStartLabel.Name = "_databaseSearchStartLabel";
        _databaseSearchStartLabel.Size = new System.Drawing.Size(39, 15);
        _databaseSearchStartLabel.TabIndex = 7;
        _databaseSearchStartLabel.Text = "Inicio:";
        // 
        // _databaseTableNameTextBox
        // 
        _databaseTableNameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        _databaseTableNameTextBox.Location = new System.Drawing.Point(176, 132);
        _databaseTableNameTextBox.Name = "_databaseTableNameTextBox";
        _databaseTableNameTextBox.Size = new System.Drawing.Size(449, 23);
        _databaseTableNameTextBox.TabIndex = 6;
        // 
        // _databaseTableNameLabel
        // 
        _databaseTableNameLabel.AutoSize = true;
        _databaseTableNameLabel.Location = new System.Drawing.Point(24, 135);
        _databaseTableNameLabel.Name = "_databaseTableNameLabel";
        _databaseTableNameLabel.Size = new System.Drawing.Size(99, 15);
        _databaseTableNameLabel.TabIndex = 5;
        _databaseTableNameLabel.Text = "Nombre de tabla:";
        // 
        // _databaseConnectionStringTextBox
        // 
        _databaseConnectionStringTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        _databaseConnectionStringTextBox.Location = new System.Drawing.Point(176, 92);
        _databaseConnectionStringTextBox.Name = "_databaseConnectionStringTextBox";
        _databaseConnectionStringTextBox.Size = new System.Drawing.Size(937, 23);
        _databaseConnectionStringTextBox.TabIndex = 4;
        // 
        // _databaseConnectionStringLabel
        // 
        _databaseConnectionStringLabel.AutoSize = true;
        _databaseConnectionStringLabel.Location = new System.Drawing.Point(24, 95);
        _databaseConnectionStringLabel.Name = "_databaseConnectionStringLabel";
        _databaseConnectionStringLabel.Size = new System.Drawing.Size(117, 15);
        _databaseConnectionStringLabel.TabIndex = 3;
        _databaseConnectionStringLabel.Text = "Cadena de conexión:";
        // 
        // _databaseProviderComboBox
        // 
        _databaseProviderComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        _databaseProviderComboBox.FormattingEnabled = true;
        _databaseProviderComboBox.Items.AddRange(new object[] { "POSTGRESQL" });
        _databaseProviderComboBox.Location = new System.Drawing.Point(176, 52);
        _databaseProviderComboBox.Name = "_databaseProviderComboBox";
        _databaseProviderComboBox.Size = new System.Drawing.Size(224, 23);
        _databaseProviderComboBox.TabIndex = 2;
        // 
        // _databaseProviderLabel
        // 
        _databaseProviderLabel.AutoSize = true;
        _databaseProviderLabel.Location = new System.Drawing.Point(24, 55);
        _databaseProviderLabel.Name = "_databaseProviderLabel";
        _databaseProviderLabel.Size = new System.Drawing.Size(64, 15);
        _databaseProviderLabel.TabIndex = 1;
        _databaseProviderLabel.Text = "Proveedor:";
        // 
        // _databaseEnabledCheckBox
        // 
        _databaseEnabledCheckBox.AutoSize = true;
        _databaseEnabledCheckBox.Location = new System.Drawing.Point(24, 20);
        _databaseEnabledCheckBox.Name = "_databaseEnabledCheckBox";
        _databaseEnabledCheckBox.Size = new System.Drawing.Size(159, 19);
        _databaseEnabledCheckBox.TabIndex = 0;
        _databaseEnabledCheckBox.Text = "Guardar paquetes en SQL";
        _databaseEnabledCheckBox.UseVisualStyleBackColor = true;
        // 
        // tabEmail
        // 
        tabEmail.AutoScroll = true;
        tabEmail.Controls.Add(groupBox1);
        tabEmail.Controls.Add(grpTelegram);
        tabEmail.Controls.Add(_whatsAppGroup);
        tabEmail.Location = new System.Drawing.Point(4, 24);
        tabEmail.Name = "tabEmail";
        tabEmail.Size = new System.Drawing.Size(1141, 705);
        tabEmail.TabIndex = 3;
        tabEmail.Text = "Notificaciones";
        tabEmail.UseVisualStyleBackColor = true;
        // 
        // groupBox1
        // 
        groupBox1.Controls.Add(grpMailgun);
        groupBox1.Controls.Add(chkEmailEnabled);
        groupBox1.Controls.Add(lblEmailProvider);
        groupBox1.Controls.Add(grpSmtp);
        groupBox1.Controls.Add(cboEmailProvider);
        groupBox1.Controls.Add(numEmailRetryDelaySeconds);
        groupBox1.Controls.Add(lblRetryDelaySeconds);
        groupBox1.Controls.Add(lblMaxRetries);
        groupBox1.Controls.Add(numEmailMaxRetries);
        groupBox1.Location = new System.Drawing.Point(6, 3);
        groupBox1.Name = "groupBox1";
        groupBox1.Size = new System.Drawing.Size(1128, 243);
        groupBox1.TabIndex = 10;
        groupBox1.TabStop = false;
        groupBox1.Text = "eMail";
        // 
        // grpMailgun
        // 
        grpMailgun.Controls.Add(lblMailgunApiKey);
        grpMailgun.Controls.Add(txtMailgunApiKey);
        grpMailgun.Controls.Add(lblMailgunDomain);
        grpMailgun.Controls.Add(txtMailgunDomain);
        grpMailgun.Controls.Add(lblMailgunFrom);
        grpMailgun.Controls.Add(txtMailgunFrom);
        grpMailgun.Location = new System.Drawing.Point(6, 102);
        grpMailgun.Name = "grpMailgun";
        grpMailgun.Size = new System.Drawing.Size(450, 127);
        grpMailgun.TabIndex = 4;
        grpMailgun.TabStop = false;
        grpMailgun.Text = "Mailgun";
        // 
        // lblMailgunApiKey
        // 
        lblMailgunApiKey.AutoSize = true;
        lblMailgunApiKey.Location = new System.Drawing.Point(54, 25);
        lblMailgunApiKey.Name = "lblMailgunApiKey";
        lblMailgunApiKey.Size = new System.Drawing.Size(60, 15);
        lblMailgunApiKey.TabIndex = 0;
        lblMailgunApiKey.Text = "Clave API:";
        // 
        // txtMailgunApiKey
        // 
        txtMailgunApiKey.Location = new System.Drawing.Point(119, 22);
        txtMailgunApiKey.Name = "txtMailgunApiKey";
        txtMailgunApiKey.PasswordChar = '*';
        txtMailgunApiKey.Size = new System.Drawing.Size(320, 23);
        txtMailgunApiKey.TabIndex = 1;
        // 
        // lblMailgunDomain
        // 
        lblMailgunDomain.AutoSize = true;
        lblMailgunDomain.Location = new System.Drawing.Point(4, 54);
        lblMailgunDomain.Name = "lblMailgunDomain";
        lblMailgunDomain.Size = new System.Drawing.Size(110, 15);
        lblMailgunDomain.TabIndex = 2;
        lblMailgunDomain.Text = "Dominio remitente:";
        // 
        // txtMailgunDomain
        // 
        txtMailgunDomain.Location = new System.Drawing.Point(119, 51);
        txtMailgunDomain.Name = "txtMailgunDomain";
        txtMailgunDomain.PlaceholderText = "alertas.example";
        txtMailgunDomain.Size = new System.Drawing.Size(320, 23);
        txtMailgunDomain.TabIndex = 3;
        // 
        // lblMailgunFrom
        // 
        lblMailgunFrom.AutoSize = true;
        lblMailgunFrom.Location = new System.Drawing.Point(0, 85);
        lblMailgunFrom.Name = "lblMailgunFrom";
        lblMailgunFrom.Size = new System.Drawing.Size(114, 15);
        lblMailgunFrom.TabIndex = 4;
        lblMailgunFrom.Text = "Direccion remitente:";
        // 
        // txtMailgunFrom
        // 
        txtMailgunFrom.Location = new System.Drawing.Point(119, 82);
        txtMailgunFrom.Name = "txtMailgunFrom";
        txtMailgunFrom.Size = new System.Drawing.Size(320, 23);
        txtMailgunFrom.TabIndex = 5;
        // 
        // chkEmailEnabled
        // 
        chkEmailEnabled.AutoSize = true;
        chkEmailEnabled.Location = new System.Drawing.Point(6, 32);
        chkEmailEnabled.Name = "chkEmailEnabled";
        chkEmailEnabled.Size = new System.Drawing.Size(148, 19);
        chkEmailEnabled.TabIndex = 0;
        chkEmailEnabled.Text = "Habilitar notificaciones";
        // 
        // lblEmailProvider
        // 
        lblEmailProvider.AutoSize = true;
        lblEmailProvider.Location = new System.Drawing.Point(6, 64);
        lblEmailProvider.Name = "lblEmailProvider";
        lblEmailProvider.Size = new System.Drawing.Size(64, 15);
        lblEmailProvider.TabIndex = 1;
        lblEmailProvider.Text = "Proveedor:";
        // 
        // grpSmtp
        // 
        grpSmtp.Controls.Add(lblSmtpHost);
        grpSmtp.Controls.Add(txtSmtpHost);
        grpSmtp.Controls.Add(lblSmtpPort);
        grpSmtp.Controls.Add(numSmtpPort);
        grpSmtp.Controls.Add(lblSmtpUsername);
        grpSmtp.Controls.Add(txtSmtpUsername);
        grpSmtp.Controls.Add(lblSmtpPassword);
        grpSmtp.Controls.Add(txtSmtpPassword);
        grpSmtp.Controls.Add(chkSmtpSsl);
        grpSmtp.Controls.Add(lblSmtpFrom);
        grpSmtp.Controls.Add(txtSmtpFrom);
        grpSmtp.Location = new System.Drawing.Point(500, 22);
        grpSmtp.Name = "grpSmtp";
        grpSmtp.Size = new System.Drawing.Size(450, 207);
        grpSmtp.TabIndex = 3;
        grpSmtp.TabStop = false;
        grpSmtp.Text = "SMTP";
        // 
        // lblSmtpHost
        // 
        lblSmtpHost.AutoSize = true;
        lblSmtpHost.Location = new System.Drawing.Point(65, 23);
        lblSmtpHost.Name = "lblSmtpHost";
        lblSmtpHost.Size = new System.Drawing.Size(53, 15);
        lblSmtpHost.TabIndex = 0;
        lblSmtpHost.Text = "Servidor:";
        // 
        // txtSmtpHost
        // 
        txtSmtpHost.Location = new System.Drawing.Point(124, 19);
        txtSmtpHost.Name = "txtSmtpHost";
        txtSmtpHost.Size = new System.Drawing.Size(320, 23);
        txtSmtpHost.TabIndex = 1;
        // 
        // lblSmtpPort
        // 
        lblSmtpPort.AutoSize = true;
        lblSmtpPort.Location = new System.Drawing.Point(73, 53);
        lblSmtpPort.Name = "lblSmtpPort";
        lblSmtpPort.Size = new System.Drawing.Size(45, 15);
        lblSmtpPort.TabIndex = 2;
        lblSmtpPort.Text = "Puerto:";
        // 
        // numSmtpPort
        // 
        numSmtpPort.Location = new System.Drawing.Point(124, 49);
        numSmtpPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
        numSmtpPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numSmtpPort.Name = "numSmtpPort";
        numSmtpPort.Size = new System.Drawing.Size(80, 23);
        numSmtpPort.TabIndex = 3;
        numSmtpPort.Value = new decimal(new int[] { 587, 0, 0, 0 });
        // 
        // lblSmtpUsername
        // 
        lblSmtpUsername.AutoSize = true;
        lblSmtpUsername.Location = new System.Drawing.Point(68, 83);
        lblSmtpUsername.Name = "lblSmtpUsername";
        lblSmtpUsername.Size = new System.Drawing.Size(50, 15);
        lblSmtpUsername.TabIndex = 4;
        lblSmtpUsername.Text = "Usuario:";
        // 
        // txtSmtpUsername
        // 
        txtSmtpUsername.Location = new System.Drawing.Point(124, 79);
        txtSmtpUsername.Name = "txtSmtpUsername";
        txtSmtpUsername.Size = new System.Drawing.Size(320, 23);
        txtSmtpUsername.TabIndex = 5;
        // 
        // lblSmtpPassword
        // 
        lblSmtpPassword.AutoSize = true;
        lblSmtpPassword.Location = new System.Drawing.Point(48, 113);
        lblSmtpPassword.Name = "lblSmtpPassword";
        lblSmtpPassword.Size = new System.Drawing.Size(70, 15);
        lblSmtpPassword.TabIndex = 6;
        lblSmtpPassword.Text = "Contrasena:";
        // 
        // txtSmtpPassword
        // 
        txtSmtpPassword.Location = new System.Drawing.Point(124, 109);
        txtSmtpPassword.Name = "txtSmtpPassword";
        txtSmtpPassword.PasswordChar = '*';
        txtSmtpPassword.Size = new System.Drawing.Size(320, 23);
        txtSmtpPassword.TabIndex = 7;
        // 
        // chkSmtpSsl
        // 
        chkSmtpSsl.AutoSize = true;
        chkSmtpSsl.Checked = true;
        chkSmtpSsl.CheckState = CheckState.Checked;
        chkSmtpSsl.Location = new System.Drawing.Point(124, 139);
        chkSmtpSsl.Name = "chkSmtpSsl";
        chkSmtpSsl.Size = new System.Drawing.Size(70, 19);
        chkSmtpSsl.TabIndex = 8;
        chkSmtpSsl.Text = "Usar SSL";
        // 
        // lblSmtpFrom
        // 
        lblSmtpFrom.AutoSize = true;
        lblSmtpFrom.Location = new System.Drawing.Point(4, 169);
        lblSmtpFrom.Name = "lblSmtpFrom";
        lblSmtpFrom.Size = new System.Drawing.Size(114, 15);
        lblSmtpFrom.TabIndex = 9;
        lblSmtpFrom.Text = "Direccion remitente:";
        // 
        // txtSmtpFrom
        // 
        txtSmtpFrom.Location = new System.Drawing.Point(124, 165);
        txtSmtpFrom.Name = "txtSmtpFrom";
        txtSmtpFrom.Size = new System.Drawing.Size(320, 23);
        txtSmtpFrom.TabIndex = 10;
        // 
        // cboEmailProvider
        // 
        cboEmailProvider.DropDownStyle = ComboBoxStyle.DropDownList;
        cboEmailProvider.FormattingEnabled = true;
        cboEmailProvider.Items.AddRange(new object[] { "SMTP", "MAILGUN" });
        cboEmailProvider.Location = new System.Drawing.Point(94, 61);
        cboEmailProvider.Name = "cboEmailProvider";
        cboEmailProvider.Size = new System.Drawing.Size(140, 23);
        cboEmailProvider.TabIndex = 2;
        // 
        // numEmailRetryDelaySeconds
        // 
        numEmailRetryDelaySeconds.Location = new System.Drawing.Point(389, 62);
        numEmailRetryDelaySeconds.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
        numEmailRetryDelaySeconds.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numEmailRetryDelaySeconds.Name = "numEmailRetryDelaySeconds";
        numEmailRetryDelaySeconds.Size = new System.Drawing.Size(80, 23);
        numEmailRetryDelaySeconds.TabIndex = 8;
        numEmailRetryDelaySeconds.Value = new decimal(new int[] { 60, 0, 0, 0 });
        // 
        // lblRetryDelaySeconds
        // 
        lblRetryDelaySeconds.AutoSize = true;
        lblRetryDelaySeconds.Location = new System.Drawing.Point(260, 65);
        lblRetryDelaySeconds.Name = "lblRetryDelaySeconds";
        lblRetryDelaySeconds.Size = new System.Drawing.Size(124, 15);
        lblRetryDelaySeconds.TabIndex = 7;
        lblRetryDelaySeconds.Text = "Espera reintento (seg):";
        // 
        // lblMaxRetries
        // 
        lblMaxRetries.AutoSize = true;
        lblMaxRetries.Location = new System.Drawing.Point(260, 36);
        lblMaxRetries.Name = "lblMaxRetries";
        lblMaxRetries.Size = new System.Drawing.Size(91, 15);
        lblMaxRetries.TabIndex = 5;
        lblMaxRetries.Text = "Max. reintentos:";
        // 
        // numEmailMaxRetries
        // 
        numEmailMaxRetries.Location = new System.Drawing.Point(389, 34);
        numEmailMaxRetries.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
        numEmailMaxRetries.Name = "numEmailMaxRetries";
        numEmailMaxRetries.Size = new System.Drawing.Size(80, 23);
        numEmailMaxRetries.TabIndex = 6;
        numEmailMaxRetries.Value = new decimal(new int[] { 3, 0, 0, 0 });
        // 
        // grpTelegram
        // 
        grpTelegram.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        grpTelegram.Controls.Add(lblTelegramBotToken);
        grpTelegram.Controls.Add(txtTelegramBotToken);
        grpTelegram.Controls.Add(lblTelegramApiBaseUrl);
        grpTelegram.Controls.Add(txtTelegramApiBaseUrl);
        grpTelegram.Controls.Add(lblTelegramMaxRetries);
        grpTelegram.Controls.Add(numTelegramMaxRetries);
        grpTelegram.Controls.Add(lblTelegramRetryDelaySeconds);
        grpTelegram.Controls.Add(numTelegramRetryDelaySeconds);
        grpTelegram.Controls.Add(chkTelegramEnabled);
        grpTelegram.Controls.Add(lblTelegramHint);
        grpTelegram.Location = new System.Drawing.Point(12, 470);
        grpTelegram.Name = "grpTelegram";
        grpTelegram.Size = new System.Drawing.Size(1121, 170);
        grpTelegram.TabIndex = 9;
        grpTelegram.TabStop = false;
        grpTelegram.Text = "Telegram";
        // 
        // lblTelegramBotToken
        // 
        lblTelegramBotToken.AutoSize = true;
        lblTelegramBotToken.Location = new System.Drawing.Point(16, 61);
        lblTelegramBotToken.Name = "lblTelegramBotToken";
        lblTelegramBotToken.Size = new System.Drawing.Size(82, 15);
        lblTelegramBotToken.TabIndex = 1;
        lblTelegramBotToken.Text = "Token del bot:";
        // 
        // txtTelegramBotToken
        // 
        txtTelegramBotToken.Location = new System.Drawing.Point(130, 58);
        txtTelegramBotToken.Name = "txtTelegramBotToken";
        txtTelegramBotToken.Size = new System.Drawing.Size(400, 23);
        txtTelegramBotToken.TabIndex = 2;
        txtTelegramBotToken.UseSystemPasswordChar = true;
        // 
        // lblTelegramApiBaseUrl
        // 
        lblTelegramApiBaseUrl.AutoSize = true;
        lblTelegramApiBaseUrl.Location = new System.Drawing.Point(16, 91);
        lblTelegramApiBaseUrl.Name = "lblTelegramApiBaseUrl";
        lblTelegramApiBaseUrl.Size = new System.Drawing.Size(107, 15);
        lblTelegramApiBaseUrl.TabIndex = 3;
        lblTelegramApiBaseUrl.Text = "URL base de la API:";
        // 
        // txtTelegramApiBaseUrl
        // 
        txtTelegramApiBaseUrl.Location = new System.Drawing.Point(130, 88);
        txtTelegramApiBaseUrl.Name = "txtTelegramApiBaseUrl";
        txtTelegramApiBaseUrl.Size = new System.Drawing.Size(400, 23);
        txtTelegramApiBaseUrl.TabIndex = 4;
        // 
        // lblTelegramMaxRetries
        // 
        lblTelegramMaxRetries.AutoSize = true;
        lblTelegramMaxRetries.Location = new System.Drawing.Point(600, 61);
        lblTelegramMaxRetries.Name = "lblTelegramMaxRetries";
        lblTelegramMaxRetries.Size = new System.Drawing.Size(91, 15);
        lblTelegramMaxRetries.TabIndex = 5;
        lblTelegramMaxRetries.Text = "Máx. reintentos:";
        // 
        // numTelegramMaxRetries
        // 
        numTelegramMaxRetries.Location = new System.Drawing.Point(725, 58);
        numTelegramMaxRetries.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
        numTelegramMaxRetries.Name = "numTelegramMaxRetries";
        numTelegramMaxRetries.Size = new System.Drawing.Size(120, 23);
        numTelegramMaxRetries.TabIndex = 6;
        // 
        // lblTelegramRetryDelaySeconds
        // 
        lblTelegramRetryDelaySeconds.AutoSize = true;
        lblTelegramRetryDelaySeconds.Location = new System.Drawing.Point(600, 91);
        lblTelegramRetryDelaySeconds.Name = "lblTelegramRetryDelaySeconds";
        lblTelegramRetryDelaySeconds.Size = new System.Drawing.Size(124, 15);
        lblTelegramRetryDelaySeconds.TabIndex = 7;
        lblTelegramRetryDelaySeconds.Text = "Espera reintento (seg):";
        // 
        // numTelegramRetryDelaySeconds
        // 
        numTelegramRetryDelaySeconds.Location = new System.Drawing.Point(725, 88);
        numTelegramRetryDelaySeconds.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
        numTelegramRetryDelaySeconds.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numTelegramRetryDelaySeconds.Name = "numTelegramRetryDelaySeconds";
        numTelegramRetryDelaySeconds.Size = new System.Drawing.Size(120, 23);
        numTelegramRetryDelaySeconds.TabIndex = 8;
        numTelegramRetryDelaySeconds.Value = new decimal(new int[] { 1, 0, 0, 0 });
        // 
        // chkTelegramEnabled
        // 
        chkTelegramEnabled.AutoSize = true;
        chkTelegramEnabled.Location = new System.Drawing.Point(16, 28);
        chkTelegramEnabled.Name = "chkTelegramEnabled";
        chkTelegramEnabled.Size = new System.Drawing.Size(193, 19);
        chkTelegramEnabled.TabIndex = 0;
        chkTelegramEnabled.Text = "Habilitar Telegram para alarmas";
        chkTelegramEnabled.UseVisualStyleBackColor = true;
        // 
        // lblTelegramHint
        // 
        lblTelegramHint.AutoSize = true;
        lblTelegramHint.Location = new System.Drawing.Point(16, 122);
        lblTelegramHint.Name = "lblTelegramHint";
        lblTelegramHint.Size = new System.Drawing.Size(421, 15);
        lblTelegramHint.TabIndex = 9;
        lblTelegramHint.Text = "Los destinatarios Telegram usan el ID de chat numérico en el campo Dirección.";
        // 
        // _whatsAppGroup
        // 
        _whatsAppGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        _whatsAppGroup.Controls.Add(_lblWhatsAppHint);
        _whatsAppGroup.Controls.Add(_chkWhatsAppEnabled);
        _whatsAppGroup.Controls.Add(_lblWhatsAppAccessToken);
        _whatsAppGroup.Controls.Add(_txtWhatsAppAccessToken);
        _whatsAppGroup.Controls.Add(_lblWhatsAppPhoneNumberId);
        _whatsAppGroup.Controls.Add(_txtWhatsAppPhoneNumberId);
        _whatsAppGroup.Controls.Add(_lblWhatsAppApiVersion);
        _whatsAppGroup.Controls.Add(_txtWhatsAppApiVersion);
        _whatsAppGroup.Controls.Add(_lblWhatsAppApiBaseUrl);
        _whatsAppGroup.Controls.Add(_txtWhatsAppApiBaseUrl);
        _whatsAppGroup.Controls.Add(_lblWhatsAppLanguageCode);
        _whatsAppGroup.Controls.Add(_txtWhatsAppLanguageCode);
        _whatsAppGroup.Controls.Add(_lblWhatsAppMaxRetries);
        _whatsAppGroup.Controls.Add(_numWhatsAppMaxRetries);
        _whatsAppGroup.Controls.Add(_lblWhatsAppGeneralAlarmTemplate);
        _whatsAppGroup.Controls.Add(_txtWhatsAppGeneralAlarmTemplate);
        _whatsAppGroup.Controls.Add(_lblWhatsAppRecoveryTemplate);
        _whatsAppGroup.Controls.Add(_txtWhatsAppRecoveryTemplate);
        _whatsAppGroup.Controls.Add(_lblWhatsAppRetryDelaySeconds);
        _whatsAppGroup.Controls.Add(_numWhatsAppRetryDelaySeconds);
        _whatsAppGroup.Controls.Add(_lblWhatsAppPacketErrorTemplate);
        _whatsAppGroup.Controls.Add(_txtWhatsAppPacketErrorTemplate);
        _whatsAppGroup.Controls.Add(_lblWhatsAppNoReportTemplate);
        _whatsAppGroup.Controls.Add(_txtWhatsAppNoReportTemplate);
        _whatsAppGroup.Location = new System.Drawing.Point(8, 252);
        _whatsAppGroup.Name = "_whatsAppGroup";
        _whatsAppGroup.Size = new System.Drawing.Size(1125, 212);
        _whatsAppGroup.TabIndex = 11;
        _whatsAppGroup.TabStop = false;
        _whatsAppGroup.Text = "WhatsApp";
        // 
        // _lblWhatsAppHint
        // 
        _lblWhatsAppHint.AutoSize = true;
        _lblWhatsAppHint.Location = new System.Drawing.Point(16, 186);
        _lblWhatsAppHint.Name = "_lblWhatsAppHint";
        _lblWhatsAppHint.Size = new System.Drawing.Size(575, 15);
        _lblWhatsAppHint.TabIndex = 23;
        _lblWhatsAppHint.Text = "Los destinatarios WhatsApp usan el número de teléfono de destino en formato E.164 en el campo Dirección.";
        // 
        // _chkWhatsAppEnabled
        // 
        _chkWhatsAppEnabled.AutoSize = true;
        _chkWhatsAppEnabled.Location = new System.Drawing.Point(16, 28);
        _chkWhatsAppEnabled.Name = "_chkWhatsAppEnabled";
        _chkWhatsAppEnabled.Size = new System.Drawing.Size(199, 19);
        _chkWhatsAppEnabled.TabIndex = 0;
        _chkWhatsAppEnabled.Text = "Habilitar WhatsApp para alarmas";
        _chkWhatsAppEnabled.UseVisualStyleBackColor = true;
        // 
        // _lblWhatsAppAccessToken
        // 
        _lblWhatsAppAccessToken.AutoSize = true;
        _lblWhatsAppAccessToken.Location = new System.Drawing.Point(16, 61);
        _lblWhatsAppAccessToken.Name = "_lblWhatsAppAccessToken";
        _lblWhatsAppAccessToken.Size = new System.Drawing.Size(97, 15);
        _lblWhatsAppAccessToken.TabIndex = 1;
        _lblWhatsAppAccessToken.Text = "Token de acceso:";
        // 
        // _txtWhatsAppAccessToken
        // 
        _txtWhatsAppAccessToken.Location = new System.Drawing.Point(130, 58);
        _txtWhatsAppAccessToken.Name = "_txtWhatsAppAccessToken";
        _txtWhatsAppAccessToken.Size = new System.Drawing.Size(337, 23);
        _txtWhatsAppAccessToken.TabIndex = 2;
        _txtWhatsAppAccessToken.UseSystemPasswordChar = true;
        // 
        // _lblWhatsAppPhoneNumberId
        // 
        _lblWhatsAppPhoneNumberId.AutoSize = true;
        _lblWhatsAppPhoneNumberId.Location = new System.Drawing.Point(490, 61);
        _lblWhatsAppPhoneNumberId.Name = "_lblWhatsAppPhoneNumberId";
        _lblWhatsAppPhoneNumberId.Size = new System.Drawing.Size(148, 15);
        _lblWhatsAppPhoneNumberId.TabIndex = 3;
        _lblWhatsAppPhoneNumberId.Text = "ID del número de teléfono:";
        // 
        // _txtWhatsAppPhoneNumberId
        // 
        _txtWhatsAppPhoneNumberId.Location = new System.Drawing.Point(650, 58);
        _txtWhatsAppPhoneNumberId.Name = "_txtWhatsAppPhoneNumberId";
        _txtWhatsAppPhoneNumberId.Size = new System.Drawing.Size(180, 23);
        _txtWhatsAppPhoneNumberId.TabIndex = 4;
        // 
        // _lblWhatsAppApiVersion
        // 
        _lblWhatsAppApiVersion.AutoSize = true;
        _lblWhatsAppApiVersion.Location = new System.Drawing.Point(850, 61);
        _lblWhatsAppApiVersion.Name = "_lblWhatsAppApiVersion";
        _lblWhatsAppApiVersion.Size = new System.Drawing.Size(97, 15);
        _lblWhatsAppApiVersion.TabIndex = 5;
        _lblWhatsAppApiVersion.Text = "Versión de la API:";
        // 
        // _txtWhatsAppApiVersion
        // 
        _txtWhatsAppApiVersion.Location = new System.Drawing.Point(976, 58);
        _txtWhatsAppApiVersion.Name = "_txtWhatsAppApiVersion";
        _txtWhatsAppApiVersion.Size = new System.Drawing.Size(120, 23);
        _txtWhatsAppApiVersion.TabIndex = 6;
        // 
        // _lblWhatsAppApiBaseUrl
        // 
        _lblWhatsAppApiBaseUrl.AutoSize = true;
        _lblWhatsAppApiBaseUrl.Location = new System.Drawing.Point(16, 91);
        _lblWhatsAppApiBaseUrl.Name = "_lblWhatsAppApiBaseUrl";
        _lblWhatsAppApiBaseUrl.Size = new System.Drawing.Size(107, 15);
        _lblWhatsAppApiBaseUrl.TabIndex = 7;
        _lblWhatsAppApiBaseUrl.Text = "URL base de la API:";
        // 
        // _txtWhatsAppApiBaseUrl
        // 
        _txtWhatsAppApiBaseUrl.Location = new System.Drawing.Point(130, 88);
        _txtWhatsAppApiBaseUrl.Name = "_txtWhatsAppApiBaseUrl";
        _txtWhatsAppApiBaseUrl.Size = new System.Drawing.Size(337, 23);
        _txtWhatsAppApiBaseUrl.TabIndex = 8;
        // 
        // _lblWhatsAppLanguageCode
        // 
        _lblWhatsAppLanguageCode.AutoSize = true;
        _lblWhatsAppLanguageCode.Location = new System.Drawing.Point(490, 91);
        _lblWhatsAppLanguageCode.Name = "_lblWhatsAppLanguageCode";
        _lblWhatsAppLanguageCode.Size = new System.Drawing.Size(105, 15);
        _lblWhatsAppLanguageCode.TabIndex = 9;
        _lblWhatsAppLanguageCode.Text = "Código de idioma:";
        // 
        // _txtWhatsAppLanguageCode
        // 
        _txtWhatsAppLanguageCode.Location = new System.Drawing.Point(650, 88);
        _txtWhatsAppLanguageCode.Name = "_txtWhatsAppLanguageCode";
        _txtWhatsAppLanguageCode.Size = new System.Drawing.Size(180, 23);
        _txtWhatsAppLanguageCode.TabIndex = 10;
        // 
        // _lblWhatsAppMaxRetries
        // 
        _lblWhatsAppMaxRetries.AutoSize = true;
        _lblWhatsAppMaxRetries.Location = new System.Drawing.Point(850, 91);
        _lblWhatsAppMaxRetries.Name = "_lblWhatsAppMaxRetries";
        _lblWhatsAppMaxRetries.Size = new System.Drawing.Size(91, 15);
        _lblWhatsAppMaxRetries.TabIndex = 11;
        _lblWhatsAppMaxRetries.Text = "Máx. reintentos:";
        // 
        // _numWhatsAppMaxRetries
        // 
        _numWhatsAppMaxRetries.Location = new System.Drawing.Point(976, 88);
        _numWhatsAppMaxRetries.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
        _numWhatsAppMaxRetries.Name = "_numWhatsAppMaxRetries";
        _numWhatsAppMaxRetries.Size = new System.Drawing.Size(120, 23);
        _numWhatsAppMaxRetries.TabIndex = 12;
        // 
        // _lblWhatsAppGeneralAlarmTemplate
        // 
        _lblWhatsAppGeneralAlarmTemplate.AutoSize = true;
        _lblWhatsAppGeneralAlarmTemplate.Location = new System.Drawing.Point(16, 121);
        _lblWhatsAppGeneralAlarmTemplate.Name = "_lblWhatsAppGeneralAlarmTemplate";
        _lblWhatsAppGeneralAlarmTemplate.Size = new System.Drawing.Size(94, 15);
        _lblWhatsAppGeneralAlarmTemplate.TabIndex = 13;
        _lblWhatsAppGeneralAlarmTemplate.Text = "Plantilla general:";
        // 
        // _txtWhatsAppGeneralAlarmTemplate
        // 
        _txtWhatsAppGeneralAlarmTemplate.Location = new System.Drawing.Point(130, 118);
        _txtWhatsAppGeneralAlarmTemplate.Name = "_txtWhatsAppGeneralAlarmTemplate";
        _txtWhatsAppGeneralAlarmTemplate.Size = new System.Drawing.Size(337, 23);
        _txtWhatsAppGeneralAlarmTemplate.TabIndex = 14;
        // 
        // _lblWhatsAppRecoveryTemplate
        // 
        _lblWhatsAppRecoveryTemplate.AutoSize = true;
        _lblWhatsAppRecoveryTemplate.Location = new System.Drawing.Point(490, 121);
        _lblWhatsAppRecoveryTemplate.Name = "_lblWhatsAppRecoveryTemplate";
        _lblWhatsAppRecoveryTemplate.Size = new System.Drawing.Size(140, 15);
        _lblWhatsAppRecoveryTemplate.TabIndex = 15;
        _lblWhatsAppRecoveryTemplate.Text = "Plantilla de recuperación:";
        // 
        // _txtWhatsAppRecoveryTemplate
        // 
        _txtWhatsAppRecoveryTemplate.Location = new System.Drawing.Point(650, 118);
        _txtWhatsAppRecoveryTemplate.Name = "_txtWhatsAppRecoveryTemplate";
        _txtWhatsAppRecoveryTemplate.Size = new System.Drawing.Size(180, 23);
        _txtWhatsAppRecoveryTemplate.TabIndex = 16;
        // 
        // _lblWhatsAppRetryDelaySeconds
        // 
        _lblWhatsAppRetryDelaySeconds.AutoSize = true;
        _lblWhatsAppRetryDelaySeconds.Location = new System.Drawing.Point(850, 121);
        _lblWhatsAppRetryDelaySeconds.Name = "_lblWhatsAppRetryDelaySeconds";
        _lblWhatsAppRetryDelaySeconds.Size = new System.Drawing.Size(124, 15);
        _lblWhatsAppRetryDelaySeconds.TabIndex = 17;
        _lblWhatsAppRetryDelaySeconds.Text = "Espera reintento (seg):";
        // 
        // _numWhatsAppRetryDelaySeconds
        // 
        _numWhatsAppRetryDelaySeconds.Location = new System.Drawing.Point(976, 118);
        _numWhatsAppRetryDelaySeconds.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
        _numWhatsAppRetryDelaySeconds.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        _numWhatsAppRetryDelaySeconds.Name = "_numWhatsAppRetryDelaySeconds";
        _numWhatsAppRetryDelaySeconds.Size = new System.Drawing.Size(120, 23);
        _numWhatsAppRetryDelaySeconds.TabIndex = 18;
        _numWhatsAppRetryDelaySeconds.Value = new decimal(new int[] { 1, 0, 0, 0 });
        // 
        // _lblWhatsAppPacketErrorTemplate
        // 
        _lblWhatsAppPacketErrorTemplate.AutoSize = true;
        _lblWhatsAppPacketErrorTemplate.Location = new System.Drawing.Point(16, 151);
        _lblWhatsAppPacketErrorTemplate.Name = "_lblWhatsAppPacketErrorTemplate";
        _lblWhatsAppPacketErrorTemplate.Size = new System.Drawing.Size(158, 15);
        _lblWhatsAppPacketErrorTemplate.TabIndex = 19;
        _lblWhatsAppPacketErrorTemplate.Text = "Plantilla de error de paquete:";
        // 
        // _txtWhatsAppPacketErrorTemplate
        // 
        _txtWhatsAppPacketErrorTemplate.Location = new System.Drawing.Point(180, 148);
        _txtWhatsAppPacketErrorTemplate.Name = "_txtWhatsAppPacketErrorTemplate";
        _txtWhatsAppPacketErrorTemplate.Size = new System.Drawing.Size(287, 23);
        _txtWhatsAppPacketErrorTemplate.TabIndex = 20;
        // 
        // _lblWhatsAppNoReportTemplate
        // 
        _lblWhatsAppNoReportTemplate.AutoSize = true;
        _lblWhatsAppNoReportTemplate.Location = new System.Drawing.Point(490, 151);
        _lblWhatsAppNoReportTemplate.Name = "_lblWhatsAppNoReportTemplate";
        _lblWhatsAppNoReportTemplate.Size = new System.Drawing.Size(126, 15);
        _lblWhatsAppNoReportTemplate.TabIndex = 21;
        _lblWhatsAppNoReportTemplate.Text = "Plantilla de no reporte:";
        // 
        // _txtWhatsAppNoReportTemplate
        // 
        _txtWhatsAppNoReportTemplate.Location = new System.Drawing.Point(650, 148);
        _txtWhatsAppNoReportTemplate.Name = "_txtWhatsAppNoReportTemplate";
        _txtWhatsAppNoReportTemplate.Size = new System.Drawing.Size(180, 23);
        _txtWhatsAppNoReportTemplate.TabIndex = 22;
        // 
        // tabFormats
        // 
        tabFormats.Controls.Add(groupBox8);
        tabFormats.Controls.Add(groupBox7);
        tabFormats.Controls.Add(groupBox6);
        tabFormats.Controls.Add(btnDeleteFormat);
        tabFormats.Controls.Add(btnAddFormat);
        tabFormats.Controls.Add(lblFormatName);
        tabFormats.Controls.Add(txtFormatName);
        tabFormats.Controls.Add(tbAttachmentFilename);
        tabFormats.Controls.Add(cbSendAttachment);
        tabFormats.Controls.Add(label4);
        tabFormats.Controls.Add(tbAttachmentBody);
        tabFormats.Controls.Add(label3);
        tabFormats.Controls.Add(label2);
        tabFormats.Controls.Add(tbSubject);
        tabFormats.Controls.Add(tbFormat);
        tabFormats.Controls.Add(cboFormat);
        tabFormats.Location = new System.Drawing.Point(4, 24);
        tabFormats.Name = "tabFormats";
        tabFormats.Padding = new Padding(3);
        tabFormats.Size = new System.Drawing.Size(1141, 705);
        tabFormats.TabIndex = 2;
        tabFormats.Text = "Formatos";
        tabFormats.UseVisualStyleBackColor = true;
        // 
        // groupBox8
        // 
        groupBox8.Controls.Add(label7);
        groupBox8.Location = new System.Drawing.Point(494, 392);
        groupBox8.Name = "groupBox8";
        groupBox8.Size = new System.Drawing.Size(642, 252);
        groupBox8.TabIndex = 16;
        groupBox8.TabStop = false;
        groupBox8.Text = "Payload";
        // 
        // label7
        // 
        label7.AutoSize = true;
        label7.Location = new System.Drawing.Point(6, 19);
        label7.Name = "label7";
        label7.Size = new System.Drawing.Size(469, 165);
        label7.TabIndex = 2;
        label7.Text = resources.GetString("label7.Text");
        // 
        // groupBox7
        // 
        groupBox7.Controls.Add(label6);
        groupBox7.Location = new System.Drawing.Point(494, 134);
        groupBox7.Name = "groupBox7";
        groupBox7.Size = new System.Drawing.Size(642, 252);
        groupBox7.TabIndex = 15;
        groupBox7.TabStop = false;
        groupBox7.Text = "SBD MO/DirectIP Header";
        // 
        // label6
        // 
        label6.AutoSize = true;
        label6.Location = new System.Drawing.Point(6, 19);
        label6.Name = "label6";
        label6.Size = new System.Drawing.Size(483, 225);
        label6.TabIndex = 2;
        label6.Text = resources.GetString("label6.Text");
        // 
        // groupBox6
        // 
        groupBox6.Controls.Add(label1);
        groupBox6.Location = new System.Drawing.Point(494, 6);
        groupBox6.Name = "groupBox6";
        groupBox6.Size = new System.Drawing.Size(642, 122);
        groupBox6.TabIndex = 14;
        groupBox6.TabStop = false;
        groupBox6.Text = "Sistema";
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new System.Drawing.Point(6, 19);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(632, 90);
        label1.TabIndex = 2;
        label1.Text = resources.GetString("label1.Text");
        // 
        // btnDeleteFormat
        // 
        btnDeleteFormat.Location = new System.Drawing.Point(255, 6);
        btnDeleteFormat.Name = "btnDeleteFormat";
        btnDeleteFormat.Size = new System.Drawing.Size(75, 23);
        btnDeleteFormat.TabIndex = 13;
        btnDeleteFormat.Text = "Eliminar";
        btnDeleteFormat.UseVisualStyleBackColor = true;
        // 
        // btnAddFormat
        // 
        btnAddFormat.Location = new System.Drawing.Point(174, 6);
        btnAddFormat.Name = "btnAddFormat";
        btnAddFormat.Size = new System.Drawing.Size(75, 23);
        btnAddFormat.TabIndex = 12;
        btnAddFormat.Text = "Agregar";
        btnAddFormat.UseVisualStyleBackColor = true;
        // 
        // lblFormatName
        // 
        lblFormatName.AutoSize = true;
        lblFormatName.Location = new System.Drawing.Point(8, 38);
        lblFormatName.Name = "lblFormatName";
        lblFormatName.Size = new System.Drawing.Size(100, 15);
        lblFormatName.TabIndex = 10;
        lblFormatName.Text = "Nombre formato:";
        // 
        // txtFormatName
        // 
        txtFormatName.Location = new System.Drawing.Point(114, 35);
        txtFormatName.Name = "txtFormatName";
        txtFormatName.Size = new System.Drawing.Size(372, 23);
        txtFormatName.TabIndex = 11;
        // 
        // tbAttachmentFilename
        // 
        tbAttachmentFilename.Location = new System.Drawing.Point(128, 347);
        tbAttachmentFilename.Name = "tbAttachmentFilename";
        tbAttachmentFilename.Size = new System.Drawing.Size(360, 23);
        tbAttachmentFilename.TabIndex = 9;
        tbAttachmentFilename.Text = "%MRN.dec"
        ;
        // 
        // cbSendAttachment
        // 
        cbSendAttachment.AutoSize = true;
        cbSendAttachment.Location = new System.Drawing.Point(13, 347);
        cbSendAttachment.Name = "cbSendAttachment";
        cbSendAttachment.Size = new System.Drawing.Size(107, 19);
        cbSendAttachment.TabIndex = 8;
        cbSendAttachment.Text = "Enviar adjunto?";
        cbSendAttachment.UseVisualStyleBackColor = true;
        // 
        // label4
        // 
        label4.AutoSize = true;
        label4.Location = new System.Drawing.Point(13, 371);
        label4.Name = "label4";
        label4.Size = new System.Drawing.Size(51, 15);
        label4.TabIndex = 7;
        label4.Text = "Archivo:";
        // 
        // tbAttachmentBody
        // 
        tbAttachmentBody.Location = new System.Drawing.Point(13, 389);
        tbAttachmentBody.Multiline = true;
        tbAttachmentBody.Name = "tbAttachmentBody";
        tbAttachmentBody.Size = new System.Drawing.Size(473, 227);
        tbAttachmentBody.TabIndex = 6;
        tbAttachmentBody.Text = resources.GetString("tbAttachmentBody.Text");
        // 
        // label3
        // 
        label3.AutoSize = true;
        label3.Location = new System.Drawing.Point(8, 96);
        label3.Name = "label3";
        label3.Size = new System.Drawing.Size(49, 15);
        label3.TabIndex = 5;
        label3.Text = "Cuerpo:";
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Location = new System.Drawing.Point(8, 67);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(48, 15);
        label2.TabIndex = 4;
        label2.Text = "Asunto:";
        // 
        // tbSubject
        // 
        tbSubject.Location = new System.Drawing.Point(60, 64);
        tbSubject.Name = "tbSubject";
        tbSubject.Size = new System.Drawing.Size(426, 23);
        tbSubject.TabIndex = 3;
        tbSubject.Text = "REPORTE DE DATOS de %DNID Ref %MRN"
        ;
        // 
        // tbFormat
        // 
        tbFormat.Location = new System.Drawing.Point(8, 114);
        tbFormat.Multiline = true;
        tbFormat.Name = "tbFormat";
        tbFormat.Size = new System.Drawing.Size(480, 227);
        tbFormat.TabIndex = 1;
        tbFormat.Text = resources.GetString("tbFormat.Text");
        // 
        // cboFormat
        // 
        cboFormat.DropDownStyle = ComboBoxStyle.DropDownList;
        cboFormat.FormattingEnabled = true;
        cboFormat.Location = new System.Drawing.Point(8, 6);
        cboFormat.Name = "cboFormat";
        cboFormat.Size = new System.Drawing.Size(160, 23);
        cboFormat.TabIndex = 0;
        // 
        // tabShipStatus
        // 
        tabShipStatus.Controls.Add(txtShipStatusRecentReports);
        tabShipStatus.Controls.Add(lblShipStatusRecentReports);
        tabShipStatus.Controls.Add(txtShipStatusRemitentes);
        tabShipStatus.Controls.Add(lblShipStatusRemitentes);
        tabShipStatus.Controls.Add(txtShipStatusLastAlarm);
        tabShipStatus.Controls.Add(lblShipStatusLastAlarm);
        tabShipStatus.Controls.Add(txtShipStatusLastSenderImei);
        tabShipStatus.Controls.Add(lblShipStatusLastSenderImei);
        tabShipStatus.Controls.Add(txtShipStatusLastReport);
        tabShipStatus.Controls.Add(lblShipStatusLastReport);
        tabShipStatus.Controls.Add(txtShipStatusCurrentState);
        tabShipStatus.Controls.Add(lblShipStatusCurrentState);
        tabShipStatus.Controls.Add(txtShipStatusAlarmMinutes);
        tabShipStatus.Controls.Add(lblShipStatusAlarmMinutes);
        tabShipStatus.Controls.Add(txtShipStatusAlarmEnabled);
        tabShipStatus.Controls.Add(lblShipStatusAlarmEnabled);
        tabShipStatus.Controls.Add(txtShipStatusDnid);
        tabShipStatus.Controls.Add(lblShipStatusDnid);
        tabShipStatus.Controls.Add(txtShipStatusName);
        tabShipStatus.Controls.Add(lblShipStatusName);
        tabShipStatus.Controls.Add(tvShipStatus);
        tabShipStatus.Controls.Add(btnRefreshShipStatus);
        tabShipStatus.Location = new System.Drawing.Point(4, 24);
        tabShipStatus.Name = "tabShipStatus";
        tabShipStatus.Padding = new Padding(3);
        tabShipStatus.Size = new System.Drawing.Size(1141, 705);
        tabShipStatus.TabIndex = 4;
        tabShipStatus.Text = "Estado barcos";
        tabShipStatus.UseVisualStyleBackColor = true;
        // 
        // txtShipStatusRecentReports
        // 
        txtShipStatusRecentReports.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        txtShipStatusRecentReports.Font = new System.Drawing.Font("Consolas", 9F);
        txtShipStatusRecentReports.Location = new System.Drawing.Point(370, 334);
        txtShipStatusRecentReports.Multiline = true;
        txtShipStatusRecentReports.Name = "txtShipStatusRecentReports";
        txtShipStatusRecentReports.ReadOnly = true;
        txtShipStatusRecentReports.ScrollBars = ScrollBars.Both;
        txtShipStatusRecentReports.Size = new System.Drawing.Size(748, 240);
        txtShipStatusRecentReports.TabIndex = 19;
        txtShipStatusRecentReports.WordWrap = false;
        // 
        // lblShipStatusRecentReports
        // 
        lblShipStatusRecentReports.AutoSize = true;
        lblShipStatusRecentReports.Location = new System.Drawing.Point(367, 316);
        lblShipStatusRecentReports.Name = "lblShipStatusRecentReports";
        lblShipStatusRecentReports.Size = new System.Drawing.Size(106, 15);
        lblShipStatusRecentReports.TabIndex = 18;
        lblShipStatusRecentReports.Text = "Reportes recientes:";
        // 
        // txtShipStatusRemitentes
        // 
        txtShipStatusRemitentes.Location = new System.Drawing.Point(497, 217);
        txtShipStatusRemitentes.Multiline = true;
        txtShipStatusRemitentes.Name = "txtShipStatusRemitentes";
        txtShipStatusRemitentes.ReadOnly = true;
        txtShipStatusRemitentes.ScrollBars = ScrollBars.Vertical;
        txtShipStatusRemitentes.Size = new System.Drawing.Size(360, 90);
        txtShipStatusRemitentes.TabIndex = 17;
        // 
        // lblShipStatusRemitentes
        // 
        lblShipStatusRemitentes.AutoSize = true;
        lblShipStatusRemitentes.Location = new System.Drawing.Point(367, 220);
        lblShipStatusRemitentes.Name = "lblShipStatusRemitentes";
        lblShipStatusRemitentes.Size = new System.Drawing.Size(69, 15);
        lblShipStatusRemitentes.TabIndex = 16;
        lblShipStatusRemitentes.Text = "Remitentes:";
        // 
        // txtShipStatusLastAlarm
        // 
        txtShipStatusLastAlarm.Location = new System.Drawing.Point(497, 188);
        txtShipStatusLastAlarm.Name = "txtShipStatusLastAlarm";
        txtShipStatusLastAlarm.ReadOnly = true;
        txtShipStatusLastAlarm.Size = new System.Drawing.Size(360, 23);
        txtShipStatusLastAlarm.TabIndex = 15;
        // 
        // lblShipStatusLastAlarm
        // 
        lblShipStatusLastAlarm.AutoSize = true;
        lblShipStatusLastAlarm.Location = new System.Drawing.Point(367, 191);
        lblShipStatusLastAlarm.Name = "lblShipStatusLastAlarm";
        lblShipStatusLastAlarm.Size = new System.Drawing.Size(96, 15);
        lblShipStatusLastAlarm.TabIndex = 14;
        lblShipStatusLastAlarm.Text = "En alarma desde:";
        // 
        // txtShipStatusLastSenderImei
        // 
        txtShipStatusLastSenderImei.Location = new System.Drawing.Point(497, 159);
        txtShipStatusLastSenderImei.Name = "txtShipStatusLastSenderImei";
        txtShipStatusLastSenderImei.ReadOnly = true;
        txtShipStatusLastSenderImei.Size = new System.Drawing.Size(360, 23);
        txtShipStatusLastSenderImei.TabIndex = 13;
        // 
        // lblShipStatusLastSenderImei
        // 
        lblShipStatusLastSenderImei.AutoSize = true;
        lblShipStatusLastSenderImei.Location = new System.Drawing.Point(367, 162);
        lblShipStatusLastSenderImei.Name = "lblShipStatusLastSenderImei";
        lblShipStatusLastSenderImei.Size = new System.Drawing.Size(126, 15);
        lblShipStatusLastSenderImei.TabIndex = 12;
        lblShipStatusLastSenderImei.Text = "Ultimo IMEI remitente:";
        // 
        // txtShipStatusLastReport
        // 
        txtShipStatusLastReport.Location = new System.Drawing.Point(497, 130);
        txtShipStatusLastReport.Name = "txtShipStatusLastReport";
        txtShipStatusLastReport.ReadOnly = true;
        txtShipStatusLastReport.Size = new System.Drawing.Size(360, 23);
        txtShipStatusLastReport.TabIndex = 11;
        // 
        // lblShipStatusLastReport
        // 
        lblShipStatusLastReport.AutoSize = true;
        lblShipStatusLastReport.Location = new System.Drawing.Point(367, 133);
        lblShipStatusLastReport.Name = "lblShipStatusLastReport";
        lblShipStatusLastReport.Size = new System.Drawing.Size(122, 15);
        lblShipStatusLastReport.TabIndex = 10;
        lblShipStatusLastReport.Text = "Ultimo reporte valido:";
        // 
        // txtShipStatusCurrentState
        // 
        txtShipStatusCurrentState.Location = new System.Drawing.Point(497, 101);
        txtShipStatusCurrentState.Name = "txtShipStatusCurrentState";
        txtShipStatusCurrentState.ReadOnly = true;
        txtShipStatusCurrentState.Size = new System.Drawing.Size(120, 23);
        txtShipStatusCurrentState.TabIndex = 9;
        // 
        // lblShipStatusCurrentState
        // 
        lblShipStatusCurrentState.AutoSize = true;
        lblShipStatusCurrentState.Location = new System.Drawing.Point(367, 104);
        lblShipStatusCurrentState.Name = "lblShipStatusCurrentState";
        lblShipStatusCurrentState.Size = new System.Drawing.Size(84, 15);
        lblShipStatusCurrentState.TabIndex = 8;
        lblShipStatusCurrentState.Text = "Estado alarma:";
        // 
        // txtShipStatusAlarmMinutes
        // 
        txtShipStatusAlarmMinutes.Location = new System.Drawing.Point(737, 72);
        txtShipStatusAlarmMinutes.Name = "txtShipStatusAlarmMinutes";
        txtShipStatusAlarmMinutes.ReadOnly = true;
        txtShipStatusAlarmMinutes.Size = new System.Drawing.Size(120, 23);
        txtShipStatusAlarmMinutes.TabIndex = 7;
        // 
        // lblShipStatusAlarmMinutes
        // 
        lblShipStatusAlarmMinutes.AutoSize = true;
        lblShipStatusAlarmMinutes.Location = new System.Drawing.Point(637, 75);
        lblShipStatusAlarmMinutes.Name = "lblShipStatusAlarmMinutes";
        lblShipStatusAlarmMinutes.Size = new System.Drawing.Size(93, 15);
        lblShipStatusAlarmMinutes.TabIndex = 6;
        lblShipStatusAlarmMinutes.Text = "Minutos alarma:";
        // 
        // txtShipStatusAlarmEnabled
        // 
        txtShipStatusAlarmEnabled.Location = new System.Drawing.Point(497, 72);
        txtShipStatusAlarmEnabled.Name = "txtShipStatusAlarmEnabled";
        txtShipStatusAlarmEnabled.ReadOnly = true;
        txtShipStatusAlarmEnabled.Size = new System.Drawing.Size(120, 23);
        txtShipStatusAlarmEnabled.TabIndex = 5;
        // 
        // lblShipStatusAlarmEnabled
        // 
        lblShipStatusAlarmEnabled.AutoSize = true;
        lblShipStatusAlarmEnabled.Location = new System.Drawing.Point(367, 75);
        lblShipStatusAlarmEnabled.Name = "lblShipStatusAlarmEnabled";
        lblShipStatusAlarmEnabled.Size = new System.Drawing.Size(103, 15);
        lblShipStatusAlarmEnabled.TabIndex = 4;
        lblShipStatusAlarmEnabled.Text = "Alarma habilitada:";
        // 
        // txtShipStatusDnid
        // 
        txtShipStatusDnid.Location = new System.Drawing.Point(497, 43);
        txtShipStatusDnid.Name = "txtShipStatusDnid";
        txtShipStatusDnid.ReadOnly = true;
        txtShipStatusDnid.Size = new System.Drawing.Size(360, 23);
        txtShipStatusDnid.TabIndex = 3;
        // 
        // lblShipStatusDnid
        // 
        lblShipStatusDnid.AutoSize = true;
        lblShipStatusDnid.Location = new System.Drawing.Point(367, 46);
        lblShipStatusDnid.Name = "lblShipStatusDnid";
        lblShipStatusDnid.Size = new System.Drawing.Size(38, 15);
        lblShipStatusDnid.TabIndex = 2;
        lblShipStatusDnid.Text = "DNID:";
        // 
        // txtShipStatusName
        // 
        txtShipStatusName.Location = new System.Drawing.Point(497, 14);
        txtShipStatusName.Name = "txtShipStatusName";
        txtShipStatusName.ReadOnly = true;
        txtShipStatusName.Size = new System.Drawing.Size(360, 23);
        txtShipStatusName.TabIndex = 1;
        // 
        // lblShipStatusName
        // 
        lblShipStatusName.AutoSize = true;
        lblShipStatusName.Location = new System.Drawing.Point(367, 17);
        lblShipStatusName.Name = "lblShipStatusName";
        lblShipStatusName.Size = new System.Drawing.Size(54, 15);
        lblShipStatusName.TabIndex = 0;
        lblShipStatusName.Text = "Nombre:";
        // 
        // tvShipStatus
        // 
        tvShipStatus.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        tvShipStatus.Location = new System.Drawing.Point(8, 4);
        tvShipStatus.Name = "tvShipStatus";
        tvShipStatus.Size = new System.Drawing.Size(339, 535);
        tvShipStatus.TabIndex = 1;
        // 
        // btnRefreshShipStatus
        // 
        btnRefreshShipStatus.Location = new System.Drawing.Point(6, 627);
        btnRefreshShipStatus.Name = "btnRefreshShipStatus";
        btnRefreshShipStatus.Size = new System.Drawing.Size(110, 27);
        btnRefreshShipStatus.TabIndex = 0;
        btnRefreshShipStatus.Text = "Actualizar estado";
        btnRefreshShipStatus.UseVisualStyleBackColor = true;
        // 
        // tabLogs
        // 
        tabLogs.Controls.Add(txtLogContent);
        tabLogs.Controls.Add(lblLogContent);
        tabLogs.Controls.Add(lstErrorLogs);
        tabLogs.Controls.Add(lblErrorLogs);
        tabLogs.Controls.Add(lstOperationLogs);
        tabLogs.Controls.Add(lblOperationLogs);
        tabLogs.Controls.Add(btnRefreshLogList);
        tabLogs.Location = new System.Drawing.Point(4, 24);
        tabLogs.Name = "tabLogs";
        tabLogs.Padding = new Padding(3);
        tabLogs.Size = new System.Drawing.Size(1141, 705);
        tabLogs.TabIndex = 5;
        tabLogs.Text = "Registros";
        tabLogs.UseVisualStyleBackColor = true;
        // 
        // txtLogContent
        // 
        txtLogContent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        txtLogContent.Font = new System.Drawing.Font("Consolas", 9F);
        txtLogContent.Location = new System.Drawing.Point(360, 37);
        txtLogContent.Multiline = true;
        txtLogContent.Name = "txtLogContent";
        txtLogContent.ReadOnly = true;
        txtLogContent.ScrollBars = ScrollBars.Both;
        txtLogContent.Size = new System.Drawing.Size(764, 649);
        txtLogContent.TabIndex = 1;
        txtLogContent.WordWrap = false;
        // 
        // lblLogContent
        // 
        lblLogContent.AutoSize = true;
        lblLogContent.Location = new System.Drawing.Point(360, 6);
        lblLogContent.Name = "lblLogContent";
        lblLogContent.Padding = new Padding(0, 8, 0, 8);
        lblLogContent.Size = new System.Drawing.Size(83, 31);
        lblLogContent.TabIndex = 0;
        lblLogContent.Text = "Contenido log";
        // 
        // lstErrorLogs
        // 
        lstErrorLogs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        lstErrorLogs.FormattingEnabled = true;
        lstErrorLogs.ItemHeight = 15;
        lstErrorLogs.Location = new System.Drawing.Point(6, 300);
        lstErrorLogs.Name = "lstErrorLogs";
        lstErrorLogs.Size = new System.Drawing.Size(339, 364);
        lstErrorLogs.TabIndex = 4;
        // 
        // lblErrorLogs
        // 
        lblErrorLogs.AutoSize = true;
        lblErrorLogs.Location = new System.Drawing.Point(6, 282);
        lblErrorLogs.Name = "lblErrorLogs";
        lblErrorLogs.Size = new System.Drawing.Size(76, 15);
        lblErrorLogs.TabIndex = 3;
        lblErrorLogs.Text = "Logs de error";
        // 
        // lstOperationLogs
        // 
        lstOperationLogs.FormattingEnabled = true;
        lstOperationLogs.ItemHeight = 15;
        lstOperationLogs.Location = new System.Drawing.Point(6, 59);
        lstOperationLogs.Name = "lstOperationLogs";
        lstOperationLogs.Size = new System.Drawing.Size(339, 214);
        lstOperationLogs.TabIndex = 2;
        // 
        // lblOperationLogs
        // 
        lblOperationLogs.AutoSize = true;
        lblOperationLogs.Location = new System.Drawing.Point(6, 41);
        lblOperationLogs.Name = "lblOperationLogs";
        lblOperationLogs.Size = new System.Drawing.Size(104, 15);
        lblOperationLogs.TabIndex = 1;
        lblOperationLogs.Text = "Logs de operacion";
        // 
        // btnRefreshLogList
        // 
        btnRefreshLogList.Location = new System.Drawing.Point(6, 6);
        btnRefreshLogList.Name = "btnRefreshLogList";
        btnRefreshLogList.Size = new System.Drawing.Size(339, 27);
        btnRefreshLogList.TabIndex = 0;
        btnRefreshLogList.Text = "Actualizar logs";
        btnRefreshLogList.UseVisualStyleBackColor = true;
        // 
        // txtAlarmasGenerales
        // 
        txtAlarmasGenerales.Location = new System.Drawing.Point(0, 0);
        txtAlarmasGenerales.Name = "txtAlarmasGenerales";
        txtAlarmasGenerales.Size = new System.Drawing.Size(100, 23);
        txtAlarmasGenerales.TabIndex = 0;
        // 
        // txtAlarmasPaquetesErrados
        // 
        txtAlarmasPaquetesErrados.Location = new System.Drawing.Point(0, 0);
        txtAlarmasPaquetesErrados.Name = "txtAlarmasPaquetesErrados";
        txtAlarmasPaquetesErrados.Size = new System.Drawing.Size(100, 23);
        txtAlarmasPaquetesErrados.TabIndex = 0;
        // 
        // txtShipDestinatariosAlarmas
        // 
        txtShipDestinatariosAlarmas.Location = new System.Drawing.Point(0, 0);
        txtShipDestinatariosAlarmas.Name = "txtShipDestinatariosAlarmas";
        txtShipDestinatariosAlarmas.Size = new System.Drawing.Size(100, 23);
        txtShipDestinatariosAlarmas.TabIndex = 0;
        // 
        // menuStrip1
        // 
        menuStrip1.Items.AddRange(new ToolStripItem[] { archivoToolStripMenuItem, servidorToolStripMenuItem, acercaDeToolStripMenuItem });
        menuStrip1.Location = new System.Drawing.Point(0, 0);
        menuStrip1.Name = "menuStrip1";
        menuStrip1.Size = new System.Drawing.Size(1161, 24);
        menuStrip1.TabIndex = 12;
        menuStrip1.Text = "menuStrip1";
        // 
        // archivoToolStripMenuItem
        // 
        archivoToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { mnuNew, mnuOpen, mnuSave, mnuSaveAs, toolStripSeparator1, mnuExit });
        archivoToolStripMenuItem.Name = "archivoToolStripMenuItem";
        archivoToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
        archivoToolStripMenuItem.Text = "Archivo";
        // 
        // mnuNew
        // 
        mnuNew.Name = "mnuNew";
        mnuNew.Size = new System.Drawing.Size(159, 22);
        mnuNew.Text = "Nuevo";
        // 
        // mnuOpen
        // 
        mnuOpen.Name = "mnuOpen";
        mnuOpen.Size = new System.Drawing.Size(159, 22);
        mnuOpen.Text = "Abrir";
        // 
        // mnuSave
        // 
        mnuSave.Name = "mnuSave";
        mnuSave.Size = new System.Drawing.Size(159, 22);
        mnuSave.Text = "Guardar";
        // 
        // mnuSaveAs
        // 
        mnuSaveAs.Name = "mnuSaveAs";
        mnuSaveAs.Size = new System.Drawing.Size(159, 22);
        mnuSaveAs.Text = "Guardar como...";
        // 
        // toolStripSeparator1
        // 
        toolStripSeparator1.Name = "toolStripSeparator1";
        toolStripSeparator1.Size = new System.Drawing.Size(156, 6);
        // 
        // mnuExit
        // 
        mnuExit.Name = "mnuExit";
        mnuExit.Size = new System.Drawing.Size(159, 22);
        mnuExit.Text = "Salir";
        // 
        // servidorToolStripMenuItem
        // 
        servidorToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { mnuReadConfiguration, mnuSendConfiguration, toolStripSeparator2, mnuSettings });
        servidorToolStripMenuItem.Name = "servidorToolStripMenuItem";
        servidorToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
        servidorToolStripMenuItem.Text = "Servidor";
        // 
        // mnuReadConfiguration
        // 
        mnuReadConfiguration.Name = "mnuReadConfiguration";
        mnuReadConfiguration.Size = new System.Drawing.Size(148, 22);
        mnuReadConfiguration.Text = "Leer Config.";
        // 
        // mnuSendConfiguration
        // 
        mnuSendConfiguration.Name = "mnuSendConfiguration";
        mnuSendConfiguration.Size = new System.Drawing.Size(148, 22);
        mnuSendConfiguration.Text = "Enviar Config.";
        // 
        // toolStripSeparator2
        // 
        toolStripSeparator2.Name = "toolStripSeparator2";
        toolStripSeparator2.Size = new System.Drawing.Size(145, 6);
        // 
        // mnuSettings
        // 
        mnuSettings.Name = "mnuSettings";
        mnuSettings.Size = new System.Drawing.Size(148, 22);
        mnuSettings.Text = "Ajustes";
        // 
        // acercaDeToolStripMenuItem
        // 
        acercaDeToolStripMenuItem.Name = "acercaDeToolStripMenuItem";
        acercaDeToolStripMenuItem.Size = new System.Drawing.Size(80, 20);
        acercaDeToolStripMenuItem.Text = "Acerca de...";
        acercaDeToolStripMenuItem.Click += mnuAcercaDe_Click;
        // 
        // dgvEmpresaDestinatariosAlarmasFormatoColumn
        // 
        dgvEmpresaDestinatariosAlarmasFormatoColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        dgvEmpresaDestinatariosAlarmasFormatoColumn.FillWeight = 40F;
        dgvEmpresaDestinatariosAlarmasFormatoColumn.HeaderText = "formato";
        dgvEmpresaDestinatariosAlarmasFormatoColumn.Name = "dgvEmpresaDestinatariosAlarmasFormatoColumn";
        // 
        // MainForm
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(1161, 772);
        Controls.Add(menuStrip1);
        Controls.Add(tabControl);
        Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        Name = "MainForm";
        Text = "Configurador TalveRel";
        tabControl.ResumeLayout(false);
        tabGeneral.ResumeLayout(false);
        groupBox5.ResumeLayout(false);
        groupBox5.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)dgvAlarmasPaquetesErrados).EndInit();
        ((System.ComponentModel.ISupportInitialize)dgvAlarmasGenerales).EndInit();
        groupBox4.ResumeLayout(false);
        groupBox4.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)numTcpSocket).EndInit();
        ((System.ComponentModel.ISupportInitialize)numCurrentMrn).EndInit();
        groupBox3.ResumeLayout(false);
        groupBox3.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)numWatchdogPort).EndInit();
        tabEmpresas.ResumeLayout(false);
        tabEmpresas.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)dgvEmpresaDestinatariosAlarmas).EndInit();
        tabShips.ResumeLayout(false);
        tabShips.PerformLayout();
        groupBox2.ResumeLayout(false);
        groupBox2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)numShipTiempoAlarma).EndInit();
        ((System.ComponentModel.ISupportInitialize)dgvShipDestinatariosAlarmas).EndInit();
        ((System.ComponentModel.ISupportInitialize)dgvPares).EndInit();
        tabDatabase.ResumeLayout(false);
        tabDatabase.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)_databaseSearchResultsGrid).EndInit();
        ((System.ComponentModel.ISupportInitialize)_databaseSearchPageSizeInput).EndInit();
        ((System.ComponentModel.ISupportInitialize)_databaseSearchPageNumberInput).EndInit();
        tabEmail.ResumeLayout(false);
        groupBox1.ResumeLayout(false);
        groupBox1.PerformLayout();
        grpMailgun.ResumeLayout(false);
        grpMailgun.PerformLayout();
        grpSmtp.ResumeLayout(false);
        grpSmtp.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)numSmtpPort).EndInit();
        ((System.ComponentModel.ISupportInitialize)numEmailRetryDelaySeconds).EndInit();
        ((System.ComponentModel.ISupportInitialize)numEmailMaxRetries).EndInit();
        grpTelegram.ResumeLayout(false);
        grpTelegram.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)numTelegramMaxRetries).EndInit();
        ((System.ComponentModel.ISupportInitialize)numTelegramRetryDelaySeconds).EndInit();
        _whatsAppGroup.ResumeLayout(false);
        _whatsAppGroup.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)_numWhatsAppMaxRetries).EndInit();
        ((System.ComponentModel.ISupportInitialize)_numWhatsAppRetryDelaySeconds).EndInit();
        tabFormats.ResumeLayout(false);
        tabFormats.PerformLayout();
        groupBox8.ResumeLayout(false);
        groupBox8.PerformLayout();
        groupBox7.ResumeLayout(false);
        groupBox7.PerformLayout();
        groupBox6.ResumeLayout(false);
        groupBox6.PerformLayout();
        tabShipStatus.ResumeLayout(false);
        tabShipStatus.PerformLayout();
        tabLogs.ResumeLayout(false);
        tabLogs.PerformLayout();
        menuStrip1.ResumeLayout(false);
        menuStrip1.PerformLayout();
        ResumeLayout(false);
        PerformLayout();

    }
}
