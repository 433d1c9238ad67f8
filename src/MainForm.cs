/*
 * MainForm is the main window of a WinForms configuration editor. The constructor builds the
 * designer controls and sets default selections and date ranges. It shows an empty Config, calls
 * CaptureSavedConfigSnapshot, and only then attaches every event handler in WireEvents, so none of
 * that setup reaches those handlers. Menu items, buttons, trees and grids are routed to load,
 * save, send, search and edit methods. Five grids that pair recipients with formats share a set of
 * combo-cell handlers, so format ids are stored in the cells while the names are shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LormeVel;

public partial class MainForm : Form
{
    private readonly ConfigClient _client = new();
    /// <summary>
    /// Starts as the result of CreateEmptyConfig, so the constructor has a Config to pass to
    /// PopulateFromConfig before any file or server has been read.
    /// </summary>
    private Config _config = CreateEmptyConfig();
    private string? _currentFilePath;
    private string _savedConfigSnapshot = string.Empty;
    private bool _loadingShip;
    private bool _loadingFormat;
    private bool _loadingLogSelection;
    private bool _loadingShipStatus;
    private bool _loadingEmpresa;
    private bool _loadingArchiveSearchResults;
    private bool _showingArchivePacketDetails;
    private string? _loadedFormatId;
    /// <summary>
    /// The five recipient grids that get the shared DataError, click, formatting, value and
    /// editing-control handlers in WireEvents; it is filled in the constructor, after
    /// InitializeComponent and before WireEvents walks it.
    /// </summary>
    private readonly List<DataGridView> _recipientPairGrids = [];
    /// <summary>
    /// Grids whose combo cell was clicked in OnRecipientGridCellClick; being a set, a second click
    /// on the same grid adds nothing.
    /// </summary>
    private readonly HashSet<DataGridView> _comboDropDownPendingGrids = [];
    private List<ShipStatusItem> _shipStatuses = [];

    private System.ComponentModel.IContainer components;
    private TabControl tabControl;
    private TabPage tabGeneral;
    private TabPage tabDatabase;
    private TabPage tabShips;
    private TextBox txtConfigToken;
    private CheckBox chkSendConfigToken;
    private NumericUpDown numTcpSocket;
    private CheckBox chkVerboseLogs;
    private NumericUpDown numCurrentMrn;
    private NumericUpDown numWatchdogPort;
    private TextBox txtAlarmasGenerales;
    private TextBox txtAlarmasPaquetesErrados;
    private TextBox txtShipDestinatariosAlarmas;
    private Button btnRefreshLogList;
    private Label lblOperationLogs;
    private ListBox lstOperationLogs;
    private Label lblErrorLogs;
    private ListBox lstErrorLogs;
    private Label lblLogContent;
    private TextBox txtLogContent;
    private Label lblConfigToken;
    private Label lblTcpSocket;
    private Label lblCurrentMrn;
    private Label lblWatchdogPort;
    private Label lblAlarmasGenerales;
    private Label lblAlarmasPaquetesErrados;
    private DataGridView dgvAlarmasGenerales;
    private DataGridView dgvAlarmasPaquetesErrados;
    private TabPage tabFormats;
    private CheckBox _databaseEnabledCheckBox;
    private ComboBox _databaseProviderComboBox;
    private Label _databaseProviderLabel;
    private Label _databaseConnectionStringLabel;
    private TextBox _databaseConnectionStringTextBox;
    private Label _databaseTableNameLabel;
    private TextBox _databaseTableNameTextBox;
    private Label _databaseSearchStartLabel;
    private DateTimePicker _databaseSearchStartPicker;
    private Label _databaseSearchEndLabel;
    private DateTimePicker _databaseSearchEndPicker;
    private Label _databaseSearchShipNameLabel;
    private TextBox _databaseSearchShipNameTextBox;
    private Label _databaseSearchImeiLabel;
    private TextBox _databaseSearchImeiTextBox;
    private Label _databaseSearchMrnLabel;
    private TextBox _databaseSearchMrnTextBox;
    private Label _databaseSearchPageNumberLabel;
    private NumericUpDown _databaseSearchPageNumberInput;
    private Label _databaseSearchPageSizeLabel;
    private NumericUpDown _databaseSearchPageSizeInput;
    private Button _databaseSearchButton;
    private Button _databaseExportButton;
    private Label _databaseSearchResultsLabel;
    private Label _databaseSearchStatusLabel;
    private DataGridView _databaseSearchResultsGrid;
    private DataGridViewTextBoxColumn _databaseSearchResultsIdColumn;
    private DataGridViewTextBoxColumn _databaseSearchResultsReceivedUtcColumn;
    private DataGridViewTextBoxColumn _databaseSearchResultsShipNameColumn;
    private DataGridViewTextBoxColumn _databaseSearchResultsSenderImeiColumn;
    private DataGridViewTextBoxColumn _databaseSearchResultsAssignedMrnColumn;
    private DataGridViewTextBoxColumn _databaseSearchResultsPayloadTimestampUtcColumn;
    private DataGridViewTextBoxColumn _databaseSearchResultsLatitudeColumn;
    private DataGridViewTextBoxColumn _databaseSearchResultsLongitudeColumn;
    private TextBox tbFormat;
    private ComboBox cboFormat;
    private Button btnDeleteFormat;
    private Button btnAddFormat;
    private Label lblFormatName;
    private TextBox txtFormatName;
    private Label label1;
    private TabPage tabEmail;
    private CheckBox chkEmailEnabled;
    private Label lblEmailProvider;
    private ComboBox cboEmailProvider;
    private GroupBox grpTelegram;
    private Label lblTelegramBotToken;
    private TextBox txtTelegramBotToken;
    private Label lblTelegramApiBaseUrl;
    private TextBox txtTelegramApiBaseUrl;
    private Label lblTelegramMaxRetries;
    private NumericUpDown numTelegramMaxRetries;
    private Label lblTelegramRetryDelaySeconds;
    private NumericUpDown numTelegramRetryDelaySeconds;
    private CheckBox chkTelegramEnabled;
    private Label lblTelegramHint;
    private GroupBox _whatsAppGroup;
    private Label _lblWhatsAppAccessToken;
    private TextBox _txtWhatsAppAccessToken;
    private Label _lblWhatsAppPhoneNumberId;
    private TextBox _txtWhatsAppPhoneNumberId;
    private Label _lblWhatsAppApiVersion;
    private TextBox _txtWhatsAppApiVersion;
    private Label _lblWhatsAppApiBaseUrl;
    private TextBox _txtWhatsAppApiBaseUrl;
    private Label _lblWhatsAppLanguageCode;
    private TextBox _txtWhatsAppLanguageCode;
    private Label _lblWhatsAppMaxRetries;
    private NumericUpDown _numWhatsAppMaxRetries;
    private Label _lblWhatsAppGeneralAlarmTemplate;
    private TextBox _txtWhatsAppGeneralAlarmTemplate;
    private Label _lblWhatsAppRecoveryTemplate;
    private TextBox _txtWhatsAppRecoveryTemplate;
    private Label _lblWhatsAppRetryDelaySeconds;
    private NumericUpDown _numWhatsAppRetryDelaySeconds;
    private Label _lblWhatsAppPacketErrorTemplate;
    private TextBox _txtWhatsAppPacketErrorTemplate;
    private Label _lblWhatsAppNoReportTemplate;
    private TextBox _txtWhatsAppNoReportTemplate;
    private CheckBox _chkWhatsAppEnabled;
    private Label _lblWhatsAppHint;
    private GroupBox grpSmtp;
    private Label lblSmtpHost;
    private TextBox txtSmtpHost;
    private Label lblSmtpPort;
    private NumericUpDown numSmtpPort;
    private Label lblSmtpUsername;
    private TextBox txtSmtpUsername;
    private Label lblSmtpPassword;
    private TextBox txtSmtpPassword;
    private CheckBox chkSmtpSsl;
    private Label lblSmtpFrom;
    private TextBox txtSmtpFrom;
    private GroupBox grpMailgun;
    private Label lblMailgunApiKey;
    private TextBox txtMailgunApiKey;
    private Label lblMailgunDomain;
    private TextBox txtMailgunDomain;
    private Label lblMailgunFrom;
    private TextBox txtMailgunFrom;
    private Label lblMaxRetries;
    private NumericUpDown numEmailMaxRetries;
    private Label lblRetryDelaySeconds;
    private NumericUpDown numEmailRetryDelaySeconds;
    private Label label4;
    private TextBox tbAttachmentBody;
    private Label label3;
    private Label label2;
    private TextBox tbSubject;
    private CheckBox cbSendAttachment;
    private TextBox tbAttachmentFilename;
    private TabPage tabShipStatus;
    private Button btnRefreshShipStatus;
    private TreeView tvShipStatus;
    private Label lblShipStatusName;
    private TextBox txtShipStatusName;
    private Label lblShipStatusDnid;
    private TextBox txtShipStatusDnid;
    private Label lblShipStatusAlarmEnabled;
    private TextBox txtShipStatusAlarmEnabled;
    private Label lblShipStatusAlarmMinutes;
    private TextBox txtShipStatusAlarmMinutes;
    private Label lblShipStatusCurrentState;
    private TextBox txtShipStatusCurrentState;
    private Label lblShipStatusLastReport;
    private TextBox txtShipStatusLastReport;
    private Label lblShipStatusLastSenderImei;
    private TextBox txtShipStatusLastSenderImei;
    private Label lblShipStatusLastAlarm;
    private TextBox txtShipStatusLastAlarm;
    private Label lblShipStatusRemitentes;
    private TextBox txtShipStatusRemitentes;
    private Label lblShipStatusRecentReports;
    private TextBox txtShipStatusRecentReports;
    private TabPage tabLogs;
    private DataGridView dgvShipDestinatariosAlarmas;
    private DataGridViewTextBoxColumn dgvShipDestinatariosAlarmasFormatoColumn;
    private Label lblShipDestinatariosAlarmas;
    private NumericUpDown numShipTiempoAlarma;
    private CheckBox chkShipAlarmaHabilitada;
    private Label lblShipAlarmSettings;
    private DataGridView dgvPares;
    private Label lblShipParesDestinatarios;
    private TextBox txtShipRemitentes;
    private Label lblShipRemitentes;
    private TextBox txtShipDnid;
    private TextBox txtShipMemberNumber;
    private Button btnAddShip;
    private Button btnRemoveShip;
    private Label lblShipDnid;
    private Label lblShipMemberNumber;
    private TextBox txtShipNombre;
    private Label lblShipNombre;
    private TreeView tvShips;
    private TabPage tabEmpresas;
    private ComboBox cbEmpresa;
    private Label label5;
    private DataGridView dgvEmpresaDestinatariosAlarmas;
    private TreeView tvEmpresas;
    private Button btnDuplicateEmpresa;
    private Button btnRemoveEmpresa;
    private Button btnAddEmpresa;
    private TextBox txtEmpresaNombre;
    private Label lblEmpresaNombre;
    private Button btnDuplicateShip;
    private GroupBox groupBox1;
    private DataGridViewTextBoxColumn dgvEmpresaDestinatariosAlarmasFormatoColumn;
    private GroupBox groupBox2;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
    private DataGridViewCheckBoxColumn dgvEmpresaDestinatariosAlarmasEnabledColumn;
    private DataGridViewComboBoxColumn dgvEmpresaDestinatariosAlarmasChannelColumn;
    private DataGridViewTextBoxColumn dgvEmpresaDestinatariosAlarmasAddressColumn;
    private DataGridViewCheckBoxColumn dgvShipDestinatariosAlarmasEnabledColumn;
    private DataGridViewComboBoxColumn dgvShipDestinatariosAlarmasChannelColumn;
    private DataGridViewTextBoxColumn dgvShipDestinatariosAlarmasEmailColumn;
    private GroupBox groupBox4;
    private GroupBox groupBox3;
    private GroupBox groupBox5;
    private DataGridViewCheckBoxColumn dgvAlarmasPaquetesErradosEnabledColumn;
    private DataGridViewComboBoxColumn dgvAlarmasPaquetesErradosChannelColumn;
    private DataGridViewTextBoxColumn dgvAlarmasPaquetesErradosEmailColumn;
    private DataGridViewCheckBoxColumn dgvAlarmasGeneralesEnabledColumn;
    private DataGridViewComboBoxColumn dgvAlarmasGeneralesChannelColumn;
    private DataGridViewTextBoxColumn dgvAlarmasGeneralesEmailColumn;
    private CheckBox chkSendMRN;
    private GroupBox groupBox6;
    private GroupBox groupBox8;
    private Label label7;
    private GroupBox groupBox7;
    private Label label6;
    private MenuStrip menuStrip1;
    private ToolStripMenuItem archivoToolStripMenuItem;
    private ToolStripMenuItem mnuNew;
    private ToolStripMenuItem mnuOpen;
    private ToolStripMenuItem mnuSave;
    private ToolStripMenuItem mnuSaveAs;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem mnuExit;
    private ToolStripMenuItem servidorToolStripMenuItem;
    private ToolStripMenuItem mnuReadConfiguration;
    private ToolStripMenuItem mnuSendConfiguration;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem mnuSettings;
    private ToolStripMenuItem acercaDeToolStripMenuItem;

    public MainForm()
    {
        // The designer laid the form out for Segoe UI 9, the default font of newer .NET. With
        // .NET Framework's smaller default, short buttons lose their text.
        Font = new Font("Segoe UI", 9F);
        InitializeComponent();
        // These fields exist only once InitializeComponent has run, and the list must be complete
        // before WireEvents loops over it, or a grid would miss the shared handlers.
        _recipientPairGrids.Add(dgvPares);
        _recipientPairGrids.Add(dgvAlarmasGenerales);
        _recipientPairGrids.Add(dgvAlarmasPaquetesErrados);
        _recipientPairGrids.Add(dgvShipDestinatariosAlarmas);
        _recipientPairGrids.Add(dgvEmpresaDestinatariosAlarmas);

        Text = "Configurador TalveRel";

        // When the designer leaves no item selected, the first one is chosen;
        // UpdateEmailProviderVisibility reads index 0 as SMTP, so a fresh form starts with the
        // SMTP group enabled.
        if (cboEmailProvider.SelectedIndex < 0)
        {
            cboEmailProvider.SelectedIndex = 0;
        }

        if (_databaseProviderComboBox.SelectedIndex < 0)
        {
            _databaseProviderComboBox.SelectedIndex = 0;
        }

        // The archive search range defaults to the last 24 hours in local time: a form opened at
        // 10:00 searches from 10:00 yesterday to 10:00 today.
        _databaseSearchStartPicker.Value = DateTime.Now.AddDays(-1);
        _databaseSearchEndPicker.Value = DateTime.Now;
        // Both options start off, so the Update calls below disable the MRN input and the token
        // box.
        chkSendMRN.Checked = false;
        chkSendConfigToken.Checked = false;

        // The CheckedChanged and SelectedIndexChanged handlers are only attached in WireEvents, so
        // the control states that follow from the defaults above have to be applied by hand here.
        UpdateEmailProviderVisibility();
        UpdateDatabaseControlState();
        UpdateSendMrnControlState();
        UpdateSendConfigTokenControlState();
        // PopulateFromConfig runs before CaptureSavedConfigSnapshot and WireEvents; text and value
        // changes it causes while filling controls reach no field handler, because none is
        // attached yet.
        PopulateFromConfig(_config);
        CaptureSavedConfigSnapshot();
        WireEvents();
    }

    private void mnuAcercaDe_Click(object sender, EventArgs e)
    {
        // A form shown with ShowDialog is not disposed when it closes, so using disposes the About
        // dialog once the modal call returns.
        using var form = new About();
        form.ShowDialog(this);
    }
    
    /// <summary>
    /// Despite the name, this toggles Enabled, not Visible; index 0 enables SMTP and any other
    /// index, -1 included, enables Mailgun instead, so exactly one group is enabled.
    /// </summary>
    private void UpdateEmailProviderVisibility()
    {
        var isSmtp = cboEmailProvider.SelectedIndex == 0;
        grpSmtp.Enabled = isSmtp;
        grpMailgun.Enabled = !isSmtp;
    }

    /// <summary>
    /// Only the provider, table name and connection string follow the checkbox; the search fields,
    /// search and export buttons, and results grid stay enabled either way.
    /// </summary>
    private void UpdateDatabaseControlState()
    {
        var enabled = _databaseEnabledCheckBox.Checked;
        _databaseProviderComboBox.Enabled = enabled;
        _databaseTableNameTextBox.Enabled = enabled;
        _databaseConnectionStringTextBox.Enabled = enabled;
    }

    private void UpdateSendMrnControlState()
    {
        numCurrentMrn.Enabled = chkSendMRN.Checked;
    }

    private void UpdateSendConfigTokenControlState()
    {
        txtConfigToken.Enabled = chkSendConfigToken.Checked;
    }

    /// <summary>
    /// Each async lambda awaits its task inside the event, so the UI thread stays free while it
    /// runs; handlers run in the order they were attached.
    /// </summary>
    private void WireEvents()
    {
        WireEmpresaEvents();
        mnuReadConfiguration.Click += async (_, _) => await ReadConfigurationAsync();
        mnuSendConfiguration.Click += async (_, _) => await SendConfigurationAsync();
        mnuSettings.Click += (_, _) => OpenSettingsDialog();
        mnuNew.Click += (_, _) => NewConfig();
        mnuOpen.Click += (_, _) => ReadFile();
        mnuSave.Click += (_, _) => SaveFile();
        mnuSaveAs.Click += (_, _) => SaveAs();
        mnuExit.Click += (_, _) => Close();
        FormClosing += OnMainFormClosing;

        btnAddShip.Click += (_, _) => AddShip();
        btnDuplicateShip.Click += (_, _) => DuplicateSelectedShip();
        btnRemoveShip.Click += (_, _) => RemoveSelectedShip();
        tvShips.AfterSelect += (_, _) => LoadSelectedShipToFields();
        cboEmailProvider.SelectedIndexChanged += (_, _) => UpdateEmailProviderVisibility();
        chkSendMRN.CheckedChanged += (_, _) => UpdateSendMrnControlState();
        chkSendConfigToken.CheckedChanged += (_, _) => UpdateSendConfigTokenControlState();
        _databaseEnabledCheckBox.CheckedChanged += (_, _) => UpdateDatabaseControlState();
        _databaseSearchButton.Click += async (_, _) => await SearchArchivedPacketsAsync();
        _databaseExportButton.Click += async (_, _) => await ExportArchiveSearchResultsAsync();
        _databaseSearchResultsGrid.SelectionChanged += async (_, _) => await OnArchiveSearchSelectionChangedAsync();

        cboFormat.SelectedIndexChanged += OnFormatComboBoxSelectionChanged;
        txtFormatName.TextChanged += OnFormatFieldChanged;
        tbSubject.TextChanged += OnFormatFieldChanged;
        tbFormat.TextChanged += OnFormatTextBoxChanged;
        cbSendAttachment.CheckedChanged += OnFormatFieldChanged;
        tbAttachmentFilename.TextChanged += OnFormatFieldChanged;
        tbAttachmentBody.TextChanged += OnFormatFieldChanged;
        btnAddFormat.Click += (_, _) => AddFormat();
        btnDeleteFormat.Click += (_, _) => DeleteSelectedFormat();
        btnRefreshLogList.Click += async (_, _) => await RefreshLogListAsync();
        btnRefreshShipStatus.Click += async (_, _) => await RefreshShipStatusAsync();
        lstOperationLogs.SelectedIndexChanged += async (_, _) => await OnLogSelectionChangedAsync(lstOperationLogs, lstErrorLogs);
        lstErrorLogs.SelectedIndexChanged += async (_, _) => await OnLogSelectionChangedAsync(lstErrorLogs, lstOperationLogs);
        tvShipStatus.AfterSelect += (_, _) => LoadSelectedShipStatusToFields();

        txtShipNombre.TextChanged += OnShipFieldChanged;
        txtShipDnid.TextChanged += OnShipDnidChanged;
        txtShipMemberNumber.TextChanged += OnShipMemberNumberChanged;
        txtShipRemitentes.TextChanged += OnShipFieldChanged;
        numShipTiempoAlarma.ValueChanged += OnShipFieldChanged;
        chkShipAlarmaHabilitada.CheckedChanged += OnShipFieldChanged;
        cbEmpresa.SelectedIndexChanged += OnShipEmpresaChanged;
        // Attached before the loop below adds OnRecipientGridCellValueChanged, so on a combo edit
        // OnShipFieldChanged runs first and sees the committed value before a name is replaced by
        // its id, then runs again for the id.
        dgvPares.CellValueChanged += (_, _) => OnShipFieldChanged(null, EventArgs.Empty);
        dgvShipDestinatariosAlarmas.CellValueChanged += (_, _) => OnShipFieldChanged(null, EventArgs.Empty);
        // Each grid commits its dirty cell at once, so a checkbox or combo change raises
        // CellValueChanged straight away instead of when the cell loses focus.
        dgvPares.CurrentCellDirtyStateChanged += (_, _) => CommitCurrentCell(dgvPares);
        dgvShipDestinatariosAlarmas.CurrentCellDirtyStateChanged += (_, _) => CommitCurrentCell(dgvShipDestinatariosAlarmas);
        dgvAlarmasGenerales.CurrentCellDirtyStateChanged += (_, _) => CommitCurrentCell(dgvAlarmasGenerales);
        dgvAlarmasPaquetesErrados.CurrentCellDirtyStateChanged += (_, _) => CommitCurrentCell(dgvAlarmasPaquetesErrados);
        dgvEmpresaDestinatariosAlarmas.CurrentCellDirtyStateChanged += (_, _) => CommitCurrentCell(dgvEmpresaDestinatariosAlarmas);
        // The company grid has no OnShipFieldChanged hook; its edits go to
        // SaveSelectedEmpresaAlarmRecipients instead.
        dgvEmpresaDestinatariosAlarmas.CellValueChanged += (_, _) => SaveSelectedEmpresaAlarmRecipients();

        foreach (var grid in _recipientPairGrids)
        {
            grid.DataError += OnGridDataError;
            grid.CellClick += OnRecipientGridCellClick;
            // Two EditingControlShowing handlers go on each grid; the second one only adds the
            // combo commit hook described on OnRecipientGridComboEditingControlShowing.
            grid.EditingControlShowing += OnRecipientGridEditingControlShowing;
            grid.CellFormatting += OnRecipientGridCellFormatting;
            grid.CellValueChanged += OnRecipientGridCellValueChanged;
            grid.EditingControlShowing += OnRecipientGridComboEditingControlShowing;
        }

        // Without this, binding a data source would let DataGridView add a column for every public
        // property next to the designer columns.
        dgvPares.AutoGenerateColumns = false;
        dgvShipDestinatariosAlarmas.AutoGenerateColumns = false;
        dgvAlarmasGenerales.AutoGenerateColumns = false;
        dgvAlarmasPaquetesErrados.AutoGenerateColumns = false;
        dgvEmpresaDestinatariosAlarmas.AutoGenerateColumns = false;
        _databaseSearchResultsGrid.AutoGenerateColumns = false;
        // The results grid is not among the recipient grids, so of the shared handlers it gets
        // only DataError.
        _databaseSearchResultsGrid.DataError += OnGridDataError;
    }

    private static void CommitCurrentCell(DataGridView grid)
    {
        // CommitEdit clears the dirty flag, which raises CurrentCellDirtyStateChanged again; this
        // check makes that second call do nothing instead of committing twice.
        if (grid.IsCurrentCellDirty)
        {
            grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
    }

    /// <summary>
    /// Opens a combo cell for editing on a single click, instead of first selecting the cell and
    /// then needing another click to edit it.
    /// </summary>
    private void OnRecipientGridCellClick(object? sender, DataGridViewCellEventArgs e)
    {
        if (sender is not DataGridView grid)
        {
            return;
        }

        // Header clicks come with -1 as the row or column index, and they are ignored here.
        if (e.RowIndex < 0 || e.ColumnIndex < 0)
        {
            return;
        }

        if (grid.Columns[e.ColumnIndex] is not DataGridViewComboBoxColumn)
        {
            return;
        }

        // Only an actual change of cell is assigned, since setting CurrentCell can end an edit in
        // progress and move focus.
        if (!ReferenceEquals(grid.CurrentCell, grid[e.ColumnIndex, e.RowIndex]))
        {
            grid.CurrentCell = grid[e.ColumnIndex, e.RowIndex];
        }

        // The grid is added before BeginEdit because BeginEdit raises EditingControlShowing in the
        // same call, so the handlers attached in WireEvents already find it in the set.
        _comboDropDownPendingGrids.Add(grid);

        // If the cell is already in edit mode it is left as it is, but the grid has still been
        // added to the pending set above.
        if (!grid.IsCurrentCellInEditMode)
        {
            grid.BeginEdit(true);
        }
    }

    /// <summary>
    /// A format combo cell holds the format id. .NET shows the name of the matching choice, but
    /// Mono's combo cells show the id itself, so the name is given here.
    /// </summary>
    private static void OnRecipientGridCellFormatting(object? sender, DataGridViewCellFormattingEventArgs e)
    {
        // Only string values in combo columns bound to a FormatChoiceItem list are touched; null
        // values and columns bound to other lists keep the default formatting.
        if (sender is DataGridView grid && e.ColumnIndex >= 0 && e.Value is string formatId &&
            grid.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn { DataSource: IEnumerable<FormatChoiceItem> choices })
        {
            // For example, a cell holding "f1" with a choice whose Id is "f1" and whose Name is
            // "Daily" shows "Daily"; an id with no matching choice is shown as it is, with
            // FormattingApplied left false.
            FormatChoiceItem? choice = choices.FirstOrDefault(item => item.Id == formatId);
            if (choice != null)
            {
                e.Value = choice.Name;
                e.FormattingApplied = true;
            }
        }
    }

    /// <summary>
    /// The mirror of OnRecipientGridCellFormatting. .NET parses the name picked in a combo cell
    /// back to its choice's id, but Mono's combo cells commit the name itself, so it is replaced
    /// here by its format's id.
    /// </summary>
    private static void OnRecipientGridCellValueChanged(object? sender, DataGridViewCellEventArgs e)
    {
        // The value is read from the cell itself, not from the event, since CellValueChanged
        // carries only the row and column indexes.
        if (sender is DataGridView grid && e.RowIndex >= 0 && e.ColumnIndex >= 0 && grid[e.ColumnIndex, e.RowIndex].Value is string formatName &&
            grid.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn { DataSource: IEnumerable<FormatChoiceItem> choices })
        {
            // The first choice with an equal name wins, so two formats with the same name both map
            // to the id of the one listed first.
            FormatChoiceItem? choice = choices.FirstOrDefault(item => item.Name == formatName);
            if (choice != null)
            {
                // Setting Value raises CellValueChanged again; on that pass the cell holds an id,
                // which normally matches no name, so the change stops there.
                grid[e.ColumnIndex, e.RowIndex].Value = choice.Id;
            }
        }
    }

    /// <summary>
    /// .NET's combo editing control marks its cell dirty when an item is picked, so
    /// CommitCurrentCell commits the pick at once. Mono's does not, so the pick is committed here.
    /// </summary>
    private static void OnRecipientGridComboEditingControlShowing(object? sender, DataGridViewEditingControlShowingEventArgs e)
    {
        // Text box editing controls from other columns fail this check and are left alone.
        if (e.Control is ComboBox comboBox)
        {
            // The editing control is reused from one edit to the next, so the handler is attached
            // once.
            comboBox.SelectionChangeCommitted -= OnEditingComboSelectionChangeCommitted;
            comboBox.SelectionChangeCommitted += OnEditingComboSelectionChangeCommitted;
        }
    }

    /// <summary>
    /// SelectionChangeCommitted is raised by a user's pick, not by code setting SelectedIndex, so
    /// this commits only choices made by hand.
    /// </summary>
    private static void OnEditingComboSelectionChangeCommitted(object? sender, EventArgs e)
    {
        // The editing control knows its hosting grid, so one static handler serves all five
        // recipient grids without keeping a reference to any of them.
        if (sender is IDataGridViewEditingControl { EditingControlDataGridView: DataGridView grid })
        {
            grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
    }
}
