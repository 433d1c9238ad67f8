/*
 * Holds the alarm-recipient grid mapping, the normalisation of channel and database settings, and
 * the company (empresa) editor of the main form. Recipients move from a company's list into a grid
 * and back through the column finders, which locate columns by name with positional fallbacks. Two
 * flags, _loadingEmpresa and _loadingShip, are set while code fills controls so that selection and
 * change events raised by that filling do not write half-loaded values back into _config. Company
 * renames and removals also rewrite the Empresa field of every ship that referenced the old name,
 * compared case-insensitively, and then rebuild both trees.
 */
using System.Text.Json;

namespace LormeVel;

public partial class MainForm : Form
{
    /// <summary>
    /// Clears the grid and adds one row per recipient, writing only into columns the finders
    /// located, so a grid without a format column still loads. A null recipient list just leaves
    /// the grid empty.
    /// </summary>
    private static void LoadAlarmRecipientsToGrid(DataGridView grid, IEnumerable<AlarmRecipient>? recipients)
    {
        var enabledColumn = FindAlarmEnabledColumn(grid);
        var channelColumn = FindAlarmChannelColumn(grid);
        var addressColumn = FindAlarmAddressColumn(grid);
        var formatColumn = FindAlarmFormatColumn(grid);

        grid.Rows.Clear();

        // The channel is stored as its enum name so the read path can parse it back.
        foreach (var recipient in recipients ?? Array.Empty<AlarmRecipient>())
        {
            var rowIndex = grid.Rows.Add();
            var row = grid.Rows[rowIndex];
            if (enabledColumn != null)
            {
                row.Cells[enabledColumn.Index].Value = recipient.Enabled;
            }

            if (channelColumn != null)
            {
                row.Cells[channelColumn.Index].Value = recipient.Channel.ToString();
            }

            if (addressColumn != null)
            {
                row.Cells[addressColumn.Index].Value = recipient.Address;
            }

            if (formatColumn != null)
            {
                row.Cells[formatColumn.Index].Value = recipient.Formato;
            }
        }
    }

    /// <summary>
    /// Converts grid rows back into recipients, skipping the uncommitted new row and any row whose
    /// trimmed address is blank. A missing enabled column, or an empty enabled cell, counts as
    /// enabled. Channel text is parsed ignoring case and falls back to EMAIL, so a cell holding
    /// "xyz" becomes an EMAIL recipient. When normalizeFormat is false, or no format column exists,
    /// Formato is always the empty string.
    /// </summary>
    private List<AlarmRecipient> ReadAlarmRecipientsFromGrid(
        DataGridView grid,
        bool normalizeFormat = true)
    {
        var enabledColumn = FindAlarmEnabledColumn(grid);
        var channelColumn = FindAlarmChannelColumn(grid);
        var addressColumn = FindAlarmAddressColumn(grid);
        var formatColumn = FindAlarmFormatColumn(grid);

        return grid.Rows
            .Cast<DataGridViewRow>()
            .Where(row => !row.IsNewRow)
            .Select(row =>
            {
                var enabled = enabledColumn == null ||
                              Convert.ToBoolean(row.Cells[enabledColumn.Index].Value ?? true);
                var channelText = Convert.ToString(channelColumn == null ? null : row.Cells[channelColumn.Index].Value);
                var addressText = Convert.ToString(addressColumn == null ? null : row.Cells[addressColumn.Index].Value);
                var formatText = normalizeFormat && formatColumn != null
                    ? Convert.ToString(row.Cells[formatColumn.Index].Value)?.Trim() ?? string.Empty
                    : string.Empty;

                // Also reached when channelText is null because no channel column exists.
                var channel = Enum.TryParse<AlarmChannel>(channelText, ignoreCase: true, out var parsedChannel)
                    ? parsedChannel
                    : AlarmChannel.EMAIL;

                return new AlarmRecipient
                {
                    Enabled = enabled,
                    Channel = channel,
                    Address = addressText?.Trim() ?? string.Empty,
                    Formato = formatText
                };
            })
            .Where(recipient =>
                !string.IsNullOrWhiteSpace(recipient.Address))
            .ToList();
    }

    /// <summary>
    /// Prefers a checkbox column that ColumnMatches accepts for "enabled"; otherwise takes the
    /// first checkbox column, or null if there is none.
    /// </summary>
    private static DataGridViewCheckBoxColumn? FindAlarmEnabledColumn(DataGridView grid)
    {
        return grid.Columns.Cast<DataGridViewColumn>()
                   .OfType<DataGridViewCheckBoxColumn>()
                   .FirstOrDefault(column => ColumnMatches(column, "enabled"))
               ?? grid.Columns.Cast<DataGridViewColumn>()
                   .OfType<DataGridViewCheckBoxColumn>()
                   .FirstOrDefault();
    }

    private static DataGridViewColumn? FindAlarmChannelColumn(DataGridView grid)
    {
        return FindGridColumn(grid, "channel", "medio");
    }

    /// <summary>
    /// Tries the listed names in order on text-box columns only, then falls back to the first
    /// text-box column, so any grid with a text column yields some address column.
    /// </summary>
    private static DataGridViewTextBoxColumn? FindAlarmAddressColumn(DataGridView grid)
    {
        return grid.Columns.Cast<DataGridViewColumn>()
                   .OfType<DataGridViewTextBoxColumn>()
                   .FirstOrDefault(column =>
                       ColumnMatches(column, "address") ||
                       ColumnMatches(column, "direccion") ||
                       ColumnMatches(column, "destinatario") ||
                       ColumnMatches(column, "email"))
               ?? grid.Columns.Cast<DataGridViewColumn>()
                   .OfType<DataGridViewTextBoxColumn>()
                   .FirstOrDefault();
    }

    private static DataGridViewColumn? FindAlarmFormatColumn(DataGridView grid)
    {
        return FindGridColumn(grid, "formato", "format");
    }

    /// <summary>
    /// Builds new recipient objects rather than editing the input: null entries and blank addresses
    /// are dropped, addresses are trimmed, and Formato is kept (trimmed) only for EMAIL recipients
    /// when normalizeFormat is true; every other case gets an empty Formato.
    /// </summary>
    private static List<AlarmRecipient> NormalizeAlarmRecipients(
        IEnumerable<AlarmRecipient>? recipients,
        IReadOnlyList<MessageFormat> formats,
        bool normalizeFormat = true)
    {
        var normalized = new List<AlarmRecipient>();
        foreach (var recipient in recipients ?? Array.Empty<AlarmRecipient>())
        {
            if (recipient == null)
            {
                continue;
            }

            var address = recipient.Address?.Trim() ?? string.Empty;
            if (string.IsNullOrWhiteSpace(address))
            {
                continue;
            }

            normalized.Add(new AlarmRecipient
            {
                Enabled = recipient.Enabled,
                Channel = recipient.Channel,
                Address = address,
                Formato = normalizeFormat && recipient.Channel == AlarmChannel.EMAIL
                    ? recipient.Formato?.Trim() ?? string.Empty
                    : string.Empty
            });
        }

        return normalized;
    }

    /// <summary>
    /// Edits the recipients in place: an EMAIL recipient whose Formato equals deletedFormatId
    /// exactly (ordinal, case-sensitive) is pointed at fallbackFormatId. Other channels keep their
    /// value.
    /// </summary>
    private static void ReassignFormatReferences(
        IEnumerable<AlarmRecipient>? recipients,
        string deletedFormatId,
        string fallbackFormatId)
    {
        foreach (var recipient in recipients ?? Array.Empty<AlarmRecipient>())
        {
            if (recipient.Channel == AlarmChannel.EMAIL &&
                string.Equals(recipient.Formato, deletedFormatId, StringComparison.Ordinal))
            {
                recipient.Formato = fallbackFormatId;
            }
        }
    }

    /// <summary>
    /// Fills defaults and clamps ranges in place. A blank base URL gets the built-in default, and a
    /// given one loses surrounding spaces and trailing slashes. MaxRetries of -3 becomes 0, and
    /// RetryDelaySeconds of 0 becomes 1.
    /// </summary>
    private static void NormalizeTelegramSettings(TelegramSettings settings)
    {
        settings.BotToken = settings.BotToken?.Trim() ?? string.Empty;
        settings.ApiBaseUrl = string.IsNullOrWhiteSpace(settings.ApiBaseUrl)
            ? "https://api.telegram.org"
            : settings.ApiBaseUrl.Trim().TrimEnd('/');
        settings.MaxRetries = Math.Max(0, settings.MaxRetries);
        settings.RetryDelaySeconds = Math.Max(1, settings.RetryDelaySeconds);
    }

    /// <summary>
    /// Same clamping as the Telegram settings, plus defaults for the API version and language code.
    /// The version is trimmed of slashes on both ends so that "/x/" becomes "x". A null Templates
    /// object is replaced before its four template names are trimmed, so later code can read them
    /// without null checks.
    /// </summary>
    private static void NormalizeWhatsAppSettings(WhatsAppSettings settings)
    {
        settings.AccessToken = settings.AccessToken?.Trim() ?? string.Empty;
        settings.PhoneNumberId = settings.PhoneNumberId?.Trim() ?? string.Empty;
        settings.ApiVersion = string.IsNullOrWhiteSpace(settings.ApiVersion)
            ? "v23.0"
            : settings.ApiVersion.Trim().Trim('/');
        settings.ApiBaseUrl = string.IsNullOrWhiteSpace(settings.ApiBaseUrl)
            ? "https://graph.facebook.com"
            : settings.ApiBaseUrl.Trim().TrimEnd('/');
        settings.DefaultLanguageCode = string.IsNullOrWhiteSpace(settings.DefaultLanguageCode)
            ? "en_US"
            : settings.DefaultLanguageCode.Trim();
        settings.MaxRetries = Math.Max(0, settings.MaxRetries);
        settings.RetryDelaySeconds = Math.Max(1, settings.RetryDelaySeconds);
        settings.Templates ??= new WhatsAppTemplateSettings();
        settings.Templates.GeneralAlarm = settings.Templates.GeneralAlarm?.Trim() ?? string.Empty;
        settings.Templates.PacketError = settings.Templates.PacketError?.Trim() ?? string.Empty;
        settings.Templates.NoReportAlarm = settings.Templates.NoReportAlarm?.Trim() ?? string.Empty;
        settings.Templates.NoReportRecovery = settings.Templates.NoReportRecovery?.Trim() ?? string.Empty;
    }

    /// <summary>
    /// A blank table name falls back to the built-in default, and the connection string is only
    /// trimmed.
    /// </summary>
    private static void NormalizeDatabaseSettings(DatabaseSettings settings)
    {
        settings.ConnectionString = settings.ConnectionString?.Trim() ?? string.Empty;
        settings.TableName = string.IsNullOrWhiteSpace(settings.TableName)
            ? "sbd_packets"
            : settings.TableName.Trim();
    }

    /// <summary>
    /// Skipped while the company editor is being filled, otherwise the grid's partial contents
    /// would overwrite the stored list. Because normalizeFormat is false here, every stored
    /// recipient gets an empty Formato.
    /// </summary>
    private void SaveSelectedEmpresaAlarmRecipients()
    {
        if (_loadingEmpresa)
        {
            return;
        }

        var selectedEmpresa = GetSelectedEmpresa();
        if (selectedEmpresa == null)
        {
            return;
        }

        selectedEmpresa.DestinatariosAlarmas = ReadAlarmRecipientsFromGrid(
            dgvEmpresaDestinatariosAlarmas,
            normalizeFormat: false);
    }

    private void WireEmpresaEvents()
    {
        tvEmpresas.AfterSelect += (_, _) => LoadSelectedEmpresaToFields();
        btnAddEmpresa.Click += (_, _) => AddEmpresa();
        btnRemoveEmpresa.Click += (_, _) => RemoveSelectedEmpresa();
        btnDuplicateEmpresa.Click += (_, _) => DuplicateSelectedEmpresa();
        txtEmpresaNombre.Leave += (_, _) => CommitSelectedEmpresaNameChange();
        // Enter commits the name immediately; SuppressKeyPress stops the key from being processed
        // further by the text box.
        txtEmpresaNombre.KeyDown += (_, e) =>
        {
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }

            CommitSelectedEmpresaNameChange();
            e.SuppressKeyPress = true;
        };
    }

    /// <summary>
    /// With no preferred name, reselects the currently selected company, so a refresh keeps the
    /// user's place. The combo is refreshed before the tree.
    /// </summary>
    private void RefreshEmpresaUi(string? preferredEmpresaName = null)
    {
        var resolvedPreferred = NormalizeEmpresaName(preferredEmpresaName);
        if (string.IsNullOrWhiteSpace(resolvedPreferred))
        {
            resolvedPreferred = NormalizeEmpresaName(GetSelectedEmpresa()?.Nombre);
        }

        RefreshEmpresaChoices(resolvedPreferred);
        PopulateEmpresasTree(resolvedPreferred);
    }

    /// <summary>
    /// The first choice, with an empty value, stands for "no company"; every configured company
    /// follows in list order.
    /// </summary>
    private void RefreshEmpresaChoices(string? preferredEmpresaName = null)
    {
        var choices = new List<EmpresaChoiceItem>
        {
            new("", "(Sin empresa)")
        };
        choices.AddRange(_config.Empresas.Select(empresa => new EmpresaChoiceItem(empresa.Nombre, empresa.Nombre)));

        // _loadingShip is raised while the combo is rebound so OnShipEmpresaChanged ignores the
        // selection changes this causes. The previous value is restored afterwards instead of
        // being set to false, so an outer caller that already set it stays protected.
        var wasLoading = _loadingShip;
        _loadingShip = true;
        try
        {
            // Clearing the DataSource first lets DisplayMember and ValueMember be set before the
            // new list binds.
            cbEmpresa.DataSource = null;
            cbEmpresa.DisplayMember = nameof(EmpresaChoiceItem.DisplayName);
            cbEmpresa.ValueMember = nameof(EmpresaChoiceItem.Value);
            cbEmpresa.DataSource = choices;

            SetSelectedEmpresaInCombo(preferredEmpresaName);
        }
        finally
        {
            _loadingShip = wasLoading;
        }
    }

    /// <summary>
    /// A name not among the items, or null, selects the empty-value entry. The lookup ignores case,
    /// so the value set is the normalised input, not the item's own spelling.
    /// </summary>
    private void SetSelectedEmpresaInCombo(string? empresaName)
    {
        var normalized = NormalizeEmpresaName(empresaName);
        var knownValues = cbEmpresa.Items.Cast<object>()
            .OfType<EmpresaChoiceItem>()
            .Select(item => item.Value)
            .ToHashSet(StringComparer.OrdinalIgnoreCase);

        cbEmpresa.SelectedValue = knownValues.Contains(normalized) ? normalized : string.Empty;
    }

    /// <summary>
    /// Reads the bound item first and only falls back to SelectedValue when no EmpresaChoiceItem is
    /// selected.
    /// </summary>
    private string SelectedEmpresaValue()
    {
        if (cbEmpresa.SelectedItem is EmpresaChoiceItem item)
        {
            return NormalizeEmpresaName(item.Value);
        }

        return NormalizeEmpresaName(cbEmpresa.SelectedValue as string);
    }

    /// <summary>
    /// Rebuilds the company tree, storing each EmpresaConfig in its node's Tag. Selection picks the
    /// node whose name matches case-insensitively, otherwise the first node, and the fields are
    /// cleared when there are no companies. _loadingEmpresa is true while SelectedNode is set, so
    /// the AfterSelect handler returns early; the fields are then loaded once, explicitly, after
    /// the flag is cleared.
    /// </summary>
    private void PopulateEmpresasTree(string? preferredEmpresaName = null)
    {
        var loaded = false;
        _loadingEmpresa = true;
        try
        {
            tvEmpresas.BeginUpdate();
            tvEmpresas.Nodes.Clear();

            TreeNode? preferredNode = null;
            foreach (var empresa in _config.Empresas)
            {
                var node = new TreeNode(empresa.Nombre)
                {
                    Tag = empresa
                };

                tvEmpresas.Nodes.Add(node);
                if (string.Equals(empresa.Nombre, preferredEmpresaName, StringComparison.OrdinalIgnoreCase))
                {
                    preferredNode = node;
                }
            }

            tvEmpresas.EndUpdate();

            if (preferredNode != null)
            {
                tvEmpresas.SelectedNode = preferredNode;
                loaded = true;
            }
            else if (tvEmpresas.Nodes.Count > 0)
            {
                tvEmpresas.SelectedNode = tvEmpresas.Nodes[0];
                loaded = true;
            }
            else
            {
                ClearEmpresaFields();
            }
        }
        finally
        {
            _loadingEmpresa = false;
        }

        if (loaded)
        {
            LoadSelectedEmpresaToFields();
        }
    }

    /// <summary>
    /// Raising _loadingEmpresa during the load stops the name and grid handlers from saving the
    /// values as they are written.
    /// </summary>
    private void LoadSelectedEmpresaToFields()
    {
        if (_loadingEmpresa)
        {
            return;
        }

        _loadingEmpresa = true;
        try
        {
            var empresa = GetSelectedEmpresa();
            if (empresa == null)
            {
                ClearEmpresaFields();
                return;
            }

            txtEmpresaNombre.Text = empresa.Nombre;
            LoadAlarmRecipientsToGrid(dgvEmpresaDestinatariosAlarmas, empresa.DestinatariosAlarmas);
        }
        finally
        {
            _loadingEmpresa = false;
        }
    }

    private void ClearEmpresaFields()
    {
        txtEmpresaNombre.Text = string.Empty;
        dgvEmpresaDestinatariosAlarmas.Rows.Clear();
    }

    /// <summary>
    /// Returns null when nothing is selected or the node's Tag is not an EmpresaConfig.
    /// </summary>
    private EmpresaConfig? GetSelectedEmpresa()
    {
        return tvEmpresas.SelectedNode?.Tag as EmpresaConfig;
    }

    /// <summary>
    /// Applies the editor to the company at the same position in config as the selection has in
    /// _config, so config must list companies in the same order. This lets it work on a copy such
    /// as one made by CloneConfig. Out-of-range positions do nothing.
    /// </summary>
    private void ApplySelectedEmpresaFieldsToConfig(Config config)
    {
        var empresaIndex = GetSelectedEmpresaIndex();
        if (empresaIndex < 0 || empresaIndex >= config.Empresas.Count)
        {
            return;
        }

        var empresa = config.Empresas[empresaIndex];
        var originalName = empresa.Nombre;
        var newName = NormalizeEmpresaName(txtEmpresaNombre.Text);
        // A blank name leaves the old one. A change in case only, such as "Acme" to "ACME", counts
        // as a rename, and it is allowed because the duplicate check skips the company's own
        // position.
        if (!string.IsNullOrWhiteSpace(newName) && !string.Equals(originalName, newName, StringComparison.Ordinal))
        {
            if (config.Empresas.Where((_, index) => index != empresaIndex)
                    .Any(existing => string.Equals(existing.Nombre, newName, StringComparison.OrdinalIgnoreCase)))
            {
                // Unlike CommitSelectedEmpresaNameChange, a duplicate here throws instead of
                // reverting, so callers must handle the exception.
                throw new InvalidOperationException("Ya existe una empresa con ese nombre.");
            }

            empresa.Nombre = newName;

            // Ships follow the rename when their Empresa matches the old name ignoring case.
            foreach (var ship in config.Ships.Where(ship => string.Equals(ship.Empresa, originalName, StringComparison.OrdinalIgnoreCase)))
            {
                ship.Empresa = newName;
            }
        }

        empresa.DestinatariosAlarmas = ReadAlarmRecipientsFromGrid(
            dgvEmpresaDestinatariosAlarmas,
            normalizeFormat: false);
    }

    /// <summary>
    /// The new company starts with an empty recipient list and is selected by the refresh.
    /// </summary>
    private void AddEmpresa()
    {
        var newName = CreateUniqueEmpresaName("NuevaEmpresa");
        _config.Empresas.Add(new EmpresaConfig
        {
            Nombre = newName,
            DestinatariosAlarmas = new List<AlarmRecipient>()
        });

        RefreshEmpresaUi(newName);
    }

    private void DuplicateSelectedEmpresa()
    {
        var source = GetSelectedEmpresa();
        if (source == null)
        {
            return;
        }

        var duplicateName = CreateUniqueEmpresaName(source.Nombre + " copia");
        _config.Empresas.Add(new EmpresaConfig
        {
            Nombre = duplicateName,
            DestinatariosAlarmas = source.DestinatariosAlarmas
                .Select(recipient => new AlarmRecipient
                {
                    Enabled = recipient.Enabled,
                    Channel = recipient.Channel,
                    Address = recipient.Address,
                    Formato = recipient.Formato
                })
                .ToList()
        });

        RefreshEmpresaUi(duplicateName);
    }

    private void RemoveSelectedEmpresa()
    {
        var empresa = GetSelectedEmpresa();
        if (empresa == null)
        {
            return;
        }

        // The selected ship is captured before the company trees are refreshed, so the ships tree
        // can reselect it afterwards.
        var selectedShip = GetSelectedShipFromTree();
        var empresaName = empresa.Nombre;
        _config.Empresas.Remove(empresa);

        // Ships of the removed company are left without a company rather than removed.
        foreach (var ship in _config.Ships.Where(ship => string.Equals(ship.Empresa, empresaName, StringComparison.OrdinalIgnoreCase)))
        {
            ship.Empresa = string.Empty;
        }

        RefreshEmpresaUi();
        RebuildShipsTree(_config, selectedShip);
    }

    /// <summary>
    /// Commits a rename directly on _config. A blank name, or one already used by another company
    /// ignoring case, restores the old text; an identical name does nothing. Otherwise it renames
    /// the company, retargets the ships, and rebuilds both trees around the new name.
    /// </summary>
    private void CommitSelectedEmpresaNameChange()
    {
        if (_loadingEmpresa)
        {
            return;
        }

        var empresa = GetSelectedEmpresa();
        if (empresa == null)
        {
            return;
        }

        var originalName = empresa.Nombre;
        var newName = NormalizeEmpresaName(txtEmpresaNombre.Text);
        if (string.IsNullOrWhiteSpace(newName))
        {
            txtEmpresaNombre.Text = originalName;
            return;
        }

        if (string.Equals(originalName, newName, StringComparison.Ordinal))
        {
            return;
        }

        if (_config.Empresas.Any(existing => !ReferenceEquals(existing, empresa) &&
                                             string.Equals(existing.Nombre, newName, StringComparison.OrdinalIgnoreCase)))
        {
            MessageBox.Show(
                this,
                "Ya existe una empresa con ese nombre.",
                "Empresa duplicada",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
            txtEmpresaNombre.Text = originalName;
            return;
        }

        empresa.Nombre = newName;

        foreach (var ship in _config.Ships.Where(ship => string.Equals(ship.Empresa, originalName, StringComparison.OrdinalIgnoreCase)))
        {
            ship.Empresa = newName;
        }

        RefreshEmpresaUi(newName);
        RebuildShipsTree(_config, GetSelectedShipFromTree());
    }

    /// <summary>
    /// Ignored while the combo is being rebound or when no ship node is selected, so only user
    /// changes for a real ship are saved.
    /// </summary>
    private void OnShipEmpresaChanged(object? sender, EventArgs e)
    {
        if (_loadingShip)
        {
            return;
        }

        if (GetSelectedShipFromTree() == null)
        {
            return;
        }

        SaveShipFieldsToSelected();
    }

    /// <summary>
    /// Resolves the company name in priority order: the selected ship's company, then the selected
    /// company, then the text of a selected ships-tree node. A node labelled "(Sin empresa)" maps
    /// to the empty name.
    /// </summary>
    private string GetCurrentEmpresaNameFromSelection()
    {
        var ship = GetSelectedShipFromTree();
        if (ship != null)
        {
            return NormalizeEmpresaName(ship.Empresa);
        }

        var empresa = GetSelectedEmpresa();
        if (empresa != null)
        {
            return NormalizeEmpresaName(empresa.Nombre);
        }

        if (tvShips.SelectedNode != null)
        {
            return NormalizeEmpresaName(tvShips.SelectedNode.Text == "(Sin empresa)" ? "" : tvShips.SelectedNode.Text);
        }

        return string.Empty;
    }

    private ShipConfig? GetSelectedShipFromTree()
    {
        return tvShips.SelectedNode?.Tag as ShipConfig;
    }

    /// <summary>
    /// Checks the ships in list order and throws on the first failure, giving a one-based position
    /// for unnamed ships, so the third ship is reported as position 3. An empty DNID is accepted; a
    /// non-empty one must match ShipDnidRegex. A MemberNumber of 0 or 10 is rejected.
    /// </summary>
    private static void ValidateShipDefinitions(Config config)
    {
        for (var i = 0; i < config.Ships.Count; i++)
        {
            var ship = config.Ships[i];
            if (string.IsNullOrWhiteSpace(ship.Nombre))
            {
                throw new InvalidOperationException($"El barco en la posicion {i + 1} no tiene nombre.");
            }

            if (!string.IsNullOrWhiteSpace(ship.Dnid) && !ShipDnidRegex.IsMatch(ship.Dnid))
            {
                throw new InvalidOperationException(
                    $"El barco '{ship.Nombre}' tiene un DNID invalido. Debe tener exactamente 4 letras o numeros en mayusculas.");
            }

            if (ship.MemberNumber is < 1 or > 9)
            {
                throw new InvalidOperationException(
                    $"El barco '{ship.Nombre}' tiene un numero de miembro invalido. Debe estar entre 1 y 9.");
            }
        }
    }

    /// <summary>
    /// IndexOf compares references, so -1 also results when the ship object is not the one held in
    /// _config.
    /// </summary>
    private int GetSelectedShipIndex()
    {
        var ship = GetSelectedShipFromTree();
        return ship != null ? _config.Ships.IndexOf(ship) : -1;
    }

    private int GetSelectedEmpresaIndex()
    {
        var empresa = GetSelectedEmpresa();
        return empresa != null ? _config.Empresas.IndexOf(empresa) : -1;
    }

    /// <summary>
    /// Depth-first search in tree order: each node is checked before its children, and the first
    /// node tagged with a ShipConfig wins.
    /// </summary>
    private static TreeNode? FindFirstShipNode(TreeNodeCollection nodes)
    {
        foreach (TreeNode node in nodes)
        {
            if (node.Tag is ShipConfig)
            {
                return node;
            }

            var child = FindFirstShipNode(node.Nodes);
            if (child != null)
            {
                return child;
            }
        }

        return null;
    }

    private static string GetShipDisplayName(ShipConfig ship)
    {
        if (!string.IsNullOrWhiteSpace(ship.Nombre))
        {
            return ship.Nombre;
        }

        return "(barco sin nombre)";
    }

    /// <summary>
    /// Makes a deep copy by serialising to JSON and reading the result back, so only members the
    /// serializer writes are carried over. A null result throws rather than returning null.
    /// </summary>
    private static Config CloneConfig(Config source)
    {
        return JsonSerializer.Deserialize<Config>(JsonSerializer.Serialize(source)) ??
               throw new InvalidOperationException("No se pudo clonar la configuracion actual.");
    }

    /// <summary>
    /// Copies the ship field by field, building new lists and new entry objects so that the copy
    /// shares no mutable collections with the source. Null strings and lists become empty ones.
    /// </summary>
    private static ShipConfig CloneShip(ShipConfig source)
    {
        return new ShipConfig
        {
            Nombre = source.Nombre ?? string.Empty,
            Empresa = source.Empresa ?? string.Empty,
            Remitentes = source.Remitentes?.ToList() ?? new List<string>(),
            ParesDestinatarios = source.ParesDestinatarios?
                .Select(pair => new ParesDestinatariosEntry
                {
                    Email = pair.Email ?? string.Empty,
                    Formato = pair.Formato ?? string.Empty
                })
                .ToList() ?? new List<ParesDestinatariosEntry>(),
            Dnid = source.Dnid ?? string.Empty,
            MemberNumber = source.MemberNumber,
            TiempoAlarma = source.TiempoAlarma,
            AlarmaHabilitada = source.AlarmaHabilitada,
            DestinatariosAlarmas = source.DestinatariosAlarmas?
                .Select(recipient => new AlarmRecipient
                {
                    Channel = recipient.Channel,
                    Address = recipient.Address ?? string.Empty,
                    Formato = recipient.Formato ?? string.Empty,
                    Enabled = recipient.Enabled
                })
                .ToList() ?? new List<AlarmRecipient>()
        };
    }
}
