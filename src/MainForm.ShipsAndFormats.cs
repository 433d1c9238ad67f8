/*
 * Shows ship alarm statuses in a tree, edits ship and message-format settings, and copies the
 * editor controls into a Config. LoadSelectedShipStatusToFields finds the selected status node's
 * key in _shipStatuses. LoadSelectedShipToFields fills the editor from the ShipConfig selected in
 * tvShips, and SaveShipFieldsToSelected writes edits back into that same object before any add,
 * duplicate or config read. ReadConfigFromUi commits pending company, ship and format edits into
 * _config, copies in the other controls, and throws if one IMEI sits on two ships. Adding or
 * deleting a format rebinds the main format combo and each recipient pair grid's format column.
 */
using System.Globalization;
using System.Net.Mail;
using System.Text;

namespace LormeVel;

public partial class MainForm : Form
{
    /// <summary>
    /// Each node's Tag is the ship key, which LoadSelectedShipStatusToFields uses to find the
    /// status again. The node for preferredShipKey is selected if one exists, otherwise the first
    /// node. With no nodes the fields are cleared.
    /// </summary>
    private void PopulateShipStatusTree(IEnumerable<ShipStatusItem> statuses, string? preferredShipKey = null)
    {
        // The flag stays set while the tree is cleared and the selection is set, so
        // LoadSelectedShipStatusToFields returns early for these events. It is reset in finally
        // even if population throws, and the selected ship's fields are then loaded once.
        _loadingShipStatus = true;
        try
        {
            tvShipStatus.BeginUpdate();
            tvShipStatus.Nodes.Clear();

            TreeNode? preferredNode = null;
            foreach (var status in statuses)
            {
                var node = new TreeNode(BuildShipStatusNodeText(status))
                {
                    Tag = status.ShipKey
                };
                tvShipStatus.Nodes.Add(node);

                // A blank preferred key never matches, even a status whose own key is blank. The
                // match is ordinal and case-sensitive. If several statuses share the key, the last
                // one wins, because preferredNode is overwritten.
                if (!string.IsNullOrWhiteSpace(preferredShipKey) &&
                    string.Equals(status.ShipKey, preferredShipKey, StringComparison.Ordinal))
                {
                    preferredNode = node;
                }
            }

            tvShipStatus.EndUpdate();

            // These returns still run the finally block, which resets the flag and then loads the
            // fields for the node just selected.
            if (preferredNode is not null)
            {
                tvShipStatus.SelectedNode = preferredNode;
                return;
            }

            if (tvShipStatus.Nodes.Count > 0)
            {
                tvShipStatus.SelectedNode = tvShipStatus.Nodes[0];
                return;
            }

            // Reached only when statuses was empty. The finally block then finds no selected node
            // and clears the fields again.
            ClearShipStatusFields();
        }
        finally
        {
            _loadingShipStatus = false;
            LoadSelectedShipStatusToFields();
        }
    }

    /// <summary>
    /// Looks the selected node's key up in _shipStatuses, not in the list passed to
    /// PopulateShipStatusTree. A node whose key is not in _shipStatuses shows empty fields. The
    /// fields are also cleared when nothing is selected or the Tag is not a string.
    /// </summary>
    private void LoadSelectedShipStatusToFields()
    {
        if (_loadingShipStatus)
        {
            return;
        }

        if (tvShipStatus.SelectedNode?.Tag is not string shipKey)
        {
            ClearShipStatusFields();
            return;
        }

        // With duplicate keys, the first matching status in _shipStatuses is shown.
        var status = _shipStatuses.FirstOrDefault(item => string.Equals(item.ShipKey, shipKey, StringComparison.Ordinal));
        if (status is null)
        {
            ClearShipStatusFields();
            return;
        }

        txtShipStatusName.Text = status.ShipName ?? "";
        txtShipStatusDnid.Text = status.Dnid ?? "";
        txtShipStatusAlarmEnabled.Text = status.AlarmEnabled ? "Si" : "No";
        // The number is formatted with the current culture, unlike the member number in the ship
        // editor, which uses the invariant culture.
        txtShipStatusAlarmMinutes.Text = status.AlarmMinutes.ToString();
        txtShipStatusCurrentState.Text = status.IsInAlarm ? "ALARMA" : "OK";
        txtShipStatusLastReport.Text = FormatUtc(status.LastValidReportReceivedUtc);
        txtShipStatusLastSenderImei.Text = status.LastSenderImei ?? "";
        txtShipStatusLastAlarm.Text = FormatUtc(status.LastAlarmRaisedUtc);
        // One sender per line. A null list shows as an empty box.
        txtShipStatusRemitentes.Text = string.Join(Environment.NewLine, status.Remitentes ?? new List<string>());
        txtShipStatusRecentReports.Text = status.RecentReports is null || status.RecentReports.Count == 0
            ? "No hay reportes validos registrados."
            : string.Join(Environment.NewLine, status.RecentReports);
    }

    private void ClearShipStatusFields()
    {
        txtShipStatusName.Clear();
        txtShipStatusDnid.Clear();
        txtShipStatusAlarmEnabled.Clear();
        txtShipStatusAlarmMinutes.Clear();
        txtShipStatusCurrentState.Clear();
        txtShipStatusLastReport.Clear();
        txtShipStatusLastSenderImei.Clear();
        txtShipStatusLastAlarm.Clear();
        txtShipStatusRemitentes.Clear();
        txtShipStatusRecentReports.Clear();
    }

    /// <summary>
    /// Builds the tree label as name plus state. For example, "Aurora" in alarm gives "Aurora
    /// [ALARMA]", and a blank name that is not in alarm gives "(barco sin nombre) [OK]".
    /// </summary>
    private static string BuildShipStatusNodeText(ShipStatusItem status)
    {
        var shipName = string.IsNullOrWhiteSpace(status.ShipName)
            ? "(barco sin nombre)"
            : status.ShipName;
        var suffix = status.IsInAlarm ? " [ALARMA]" : " [OK]";
        return shipName + suffix;
    }

    /// <summary>
    /// _loadingShip stays true while the controls are written, so other code can tell these writes
    /// apart from user edits. It is reset in finally, on the early return and on an exception too.
    /// </summary>
    private void LoadSelectedShipToFields()
    {
        _loadingShip = true;

        try
        {
            var ship = GetSelectedShipFromTree();
            if (ship is null)
            {
                ClearShipFields();
                return;
            }

            txtShipNombre.Text = ship.Nombre ?? "";
            SetSelectedEmpresaInCombo(ship.Empresa);
            // The DNID and the senders are shown already normalized: trimmed and upper-cased, or
            // padded to 15 characters and de-duplicated. Saving unchanged fields therefore gives
            // the same values.
            txtShipDnid.Text = NormalizeDnidValue(ship.Dnid);
            txtShipMemberNumber.Text = ship.MemberNumber?.ToString(CultureInfo.InvariantCulture) ?? string.Empty;
            txtShipRemitentes.Text = string.Join(Environment.NewLine, NormalizeImeis(ship.Remitentes));
            numShipTiempoAlarma.Value = Clamp(numShipTiempoAlarma, ship.TiempoAlarma);
            chkShipAlarmaHabilitada.Checked = ship.AlarmaHabilitada;
            LoadAlarmRecipientsToGrid(dgvShipDestinatariosAlarmas, ship.DestinatariosAlarmas);
            LoadRecipientPairsToGrid(dgvPares, ship.ParesDestinatarios);
        }
        finally
        {
            _loadingShip = false;
        }
    }

    /// <summary>
    /// Writes the editor controls into the selected ShipConfig in place, so _config changes at
    /// once. It does nothing when no ship is selected. The senders are split one per line, then
    /// normalized and de-duplicated.
    /// </summary>
    private void SaveShipFieldsToSelected()
    {
        var ship = GetSelectedShipFromTree();
        if (ship is null)
        {
            return;
        }

        var previousEmpresa = ship.Empresa;
        ship.Nombre = txtShipNombre.Text.Trim();
        ship.Empresa = SelectedEmpresaValue();
        ship.Dnid = NormalizeDnidValue(txtShipDnid.Text);
        ship.MemberNumber = ParseMemberNumberValue(txtShipMemberNumber.Text);
        ship.Remitentes = NormalizeImeis(SplitLines(txtShipRemitentes.Text));
        ship.TiempoAlarma = (int)numShipTiempoAlarma.Value;
        ship.AlarmaHabilitada = chkShipAlarmaHabilitada.Checked;
        ship.DestinatariosAlarmas = ReadAlarmRecipientsFromGrid(dgvShipDestinatariosAlarmas, false);
        ship.ParesDestinatarios = ReadRecipientPairsFromGrid(dgvPares);

        // Only the selected node's label is refreshed here, which is cheaper than rebuilding the
        // whole tree.
        if (tvShips.SelectedNode?.Tag is ShipConfig)
        {
            tvShips.SelectedNode.Text = GetShipDisplayName(ship);
        }

        // A change of company, compared ordinally so a change of case alone counts, rebuilds the
        // whole tree and passes the edited ship to RebuildShipsTree.
        if (!string.Equals(previousEmpresa, ship.Empresa, StringComparison.Ordinal))
        {
            RebuildShipsTree(_config, ship);
        }
    }

    /// <summary>
    /// Makes the same assignments as SaveShipFieldsToSelected, but into the ship at the selected
    /// index of any config, and it leaves the tree alone. An index of -1 or one past the end does
    /// nothing. When a ship field is added, it has to be added to both methods.
    /// </summary>
    private void ApplySelectedShipFieldsToConfig(Config config)
    {
        var index = GetSelectedShipIndex();
        if (index < 0 || index >= config.Ships.Count)
        {
            return;
        }

        var ship = config.Ships[index];
        ship.Nombre = txtShipNombre.Text.Trim();
        ship.Empresa = SelectedEmpresaValue();
        ship.Dnid = NormalizeDnidValue(txtShipDnid.Text);
        ship.MemberNumber = ParseMemberNumberValue(txtShipMemberNumber.Text);
        ship.Remitentes = NormalizeImeis(SplitLines(txtShipRemitentes.Text));
        ship.TiempoAlarma = (int)numShipTiempoAlarma.Value;
        ship.AlarmaHabilitada = chkShipAlarmaHabilitada.Checked;
        ship.DestinatariosAlarmas = ReadAlarmRecipientsFromGrid(dgvShipDestinatariosAlarmas, false);
        ship.ParesDestinatarios = ReadRecipientPairsFromGrid(dgvPares);
    }

    private void AddShip()
    {
        // Pending edits to the current ship are saved first, or they would be lost when the tree
        // is rebuilt.
        SaveShipFieldsToSelected();

        // The defaults match ClearShipFields: a 60-minute alarm, enabled, and the company taken
        // from the current selection.
        var ship = new ShipConfig
        {
            Nombre = "NuevoBarco",
            Empresa = GetCurrentEmpresaNameFromSelection(),
            Dnid = "",
            MemberNumber = null,
            Remitentes = new List<string>(),
            ParesDestinatarios = new List<ParesDestinatariosEntry>(),
            TiempoAlarma = 60,
            AlarmaHabilitada = true,
            DestinatariosAlarmas = new List<AlarmRecipient>()
        };

        _config.Ships.Add(ship);
        RebuildShipsTree(_config, ship);
    }

    private void DuplicateSelectedShip()
    {
        SaveShipFieldsToSelected();
        var ship = GetSelectedShipFromTree();
        if (ship is null)
        {
            return;
        }

        // The senders are emptied because ValidateUniqueShipImeis rejects an IMEI found on two
        // ships, so an exact copy would make the next config read throw. A name of "Aurora " gives
        // "Copia de Aurora", and a null name gives "Copia de ".
        var clone = CloneShip(ship);
        var cloneBaseName = (ship.Nombre ?? string.Empty).Trim();
        clone.Nombre = $"Copia de {cloneBaseName}";
        clone.Remitentes = new List<string>();
        _config.Ships.Add(clone);
        RebuildShipsTree(_config, clone);
    }

    /// <summary>
    /// Takes the ship from the node's Tag without saving the editor first, since the ship is being
    /// removed. Passing null to RebuildShipsTree supplies no ship to select afterwards.
    /// </summary>
    private void RemoveSelectedShip()
    {
        if (tvShips.SelectedNode?.Tag is not ShipConfig ship)
        {
            return;
        }

        _config.Ships.Remove(ship);
        RebuildShipsTree(_config, null);
    }

    /// <summary>
    /// Resets the controls to the same defaults that AddShip gives a new ship.
    /// </summary>
    private void ClearShipFields()
    {
        txtShipNombre.Text = "";
        SetSelectedEmpresaInCombo("");
        txtShipDnid.Text = "";
        txtShipMemberNumber.Text = "";
        txtShipRemitentes.Text = "";
        numShipTiempoAlarma.Value = Clamp(numShipTiempoAlarma, 60);
        chkShipAlarmaHabilitada.Checked = true;
        dgvShipDestinatariosAlarmas.Rows.Clear();
        dgvPares.Rows.Clear();
    }

    /// <summary>
    /// The order matters. Company, ship and format edits still held in controls are committed into
    /// _config before the rest is copied, or they would be missing from the result. The returned
    /// object is _config itself, changed in place, not a copy.
    /// </summary>
    private Config ReadConfigFromUi()
    {
        CommitSelectedEmpresaNameChange();
        SaveShipFieldsToSelected();
        SaveFormatToConfig();
        var cfg = ApplyCurrentUiValuesToConfig(_config);
        ValidateShipDefinitions(cfg);
        return cfg;
    }

    /// <summary>
    /// Mutates cfg and returns the same instance. If ValidateUniqueShipImeis throws at the end, cfg
    /// has already been updated.
    /// </summary>
    private Config ApplyCurrentUiValuesToConfig(Config cfg)
    {
        cfg.ConfigToken = string.IsNullOrWhiteSpace(txtConfigToken.Text) ? null : txtConfigToken.Text.Trim();
        cfg.General.TcpSocket = (int)numTcpSocket.Value;
        cfg.General.VerboseLogs = chkVerboseLogs.Checked;
        cfg.General.CurrentMRN = (int)numCurrentMrn.Value;
        // The watchdog URL and period are fixed here and are not read from any control.
        cfg.General.WatchDogUrl = null;
        cfg.General.WatchdogPort = (int)numWatchdogPort.Value;
        cfg.General.WatchdogPeriodSeconds = 30;
        cfg.General.DestinatarioAlarmasGenerales = ReadAlarmRecipientsFromGrid(dgvAlarmasGenerales, false);
        cfg.General.DestinatarioAlarmasPaquetesErrados = ReadAlarmRecipientsFromGrid(dgvAlarmasPaquetesErrados, false);
        NormalizeFormats(cfg.General);

        cfg.Email ??= new EmailSettings
        {
            Smtp = new SmtpEmailSettings(),
            Mailgun = new MailgunEmailSettings()
        };

        cfg.Email.Enabled = chkEmailEnabled.Checked;
        // Index 0 means SMTP. Any other index, including -1 when nothing is selected, means
        // Mailgun.
        cfg.Email.Provider = cboEmailProvider.SelectedIndex == 0 ? EmailProviderType.SMTP : EmailProviderType.MAILGUN;
        cfg.Email.MaxRetries = (int)numEmailMaxRetries.Value;
        cfg.Email.RetryDelaySeconds = (int)numEmailRetryDelaySeconds.Value;

        cfg.Email.Smtp ??= new SmtpEmailSettings();
        cfg.Email.Smtp.Host = txtSmtpHost.Text.Trim();
        cfg.Email.Smtp.Port = (int)numSmtpPort.Value;
        cfg.Email.Smtp.Username = txtSmtpUsername.Text.Trim();
        // The password is stored as typed, without trimming. The Mailgun API key is trimmed later
        // by NormalizeMailgunSettings.
        cfg.Email.Smtp.Password = txtSmtpPassword.Text;
        cfg.Email.Smtp.EnableSsl = chkSmtpSsl.Checked;
        cfg.Email.Smtp.From = txtSmtpFrom.Text.Trim();

        cfg.Email.Mailgun ??= new MailgunEmailSettings();
        cfg.Email.Mailgun.ApiKey = txtMailgunApiKey.Text;
        cfg.Email.Mailgun.Domain = txtMailgunDomain.Text.Trim();
        cfg.Email.Mailgun.From = txtMailgunFrom.Text.Trim();
        NormalizeMailgunSettings(cfg.Email.Mailgun);

        UpdateTelegramConfigFromUi(cfg);
        UpdateWhatsAppConfigFromUi(cfg);
        UpdateDatabaseConfigFromUi(cfg);

        ValidateUniqueShipImeis(cfg);
        return cfg;
    }

    /// <summary>
    /// Normalizes the DNID, member number and senders of every ship in place, using the same rules
    /// the editor applies on save.
    /// </summary>
    private static void NormalizeShipImeis(Config config)
    {
        foreach (var ship in config.Ships)
        {
            ship.Dnid = NormalizeDnidValue(ship.Dnid);
            ship.MemberNumber = NormalizeMemberNumberValue(ship.MemberNumber);
            ship.Remitentes = NormalizeImeis(ship.Remitentes);
        }
    }

    /// <summary>
    /// Maps each normalized IMEI to the first ship that lists it and throws on the next ship that
    /// lists it again. For example, "12345" on one ship and "000000000012345" on another both
    /// normalize to "000000000012345" and conflict. Two raw forms on the same ship conflict too,
    /// and the message then names that ship twice.
    /// </summary>
    private static void ValidateUniqueShipImeis(Config config)
    {
        var imeiOwners = new Dictionary<string, string>(StringComparer.Ordinal);

        foreach (var ship in config.Ships)
        {
            var shipName = string.IsNullOrWhiteSpace(ship.Nombre) ? "(barco sin nombre)" : ship.Nombre.Trim();
            foreach (var imei in ship.Remitentes ?? new List<string>())
            {
                var normalized = NormalizeImei(imei);
                if (string.IsNullOrWhiteSpace(normalized))
                {
                    continue;
                }

                if (imeiOwners.TryGetValue(normalized, out var existingShipName))
                {
                    throw new InvalidOperationException(
                        $"El IMEI {normalized} esta repetido en los barcos '{existingShipName}' y '{shipName}'. Cada IMEI debe pertenecer a un solo barco.");
                }

                imeiOwners[normalized] = shipName;
            }
        }
    }

    /// <summary>
    /// A null input gives an empty list. The result keeps first-seen order after normalizing,
    /// dropping blanks and removing ordinal duplicates.
    /// </summary>
    private static List<string> NormalizeImeis(IEnumerable<string>? imeis)
    {
        return (imeis ?? Array.Empty<string>())
            .Select(NormalizeImei)
            .Where(s => !string.IsNullOrWhiteSpace(s))
            .Distinct(StringComparer.Ordinal)
            .ToList();
    }

    /// <summary>
    /// Null becomes "". Otherwise the value is trimmed and upper-cased with the invariant culture,
    /// so " ab12 " gives "AB12".
    /// </summary>
    private static string NormalizeDnidValue(string? dnid)
    {
        return (dnid?.Trim() ?? string.Empty).ToUpperInvariant();
    }

    private static void NormalizeMailgunSettings(MailgunEmailSettings settings)
    {
        // From is trimmed before the domain is worked out, so it can serve as the fallback source
        // of the domain.
        settings.ApiKey = settings.ApiKey?.Trim() ?? string.Empty;
        settings.From = settings.From?.Trim() ?? string.Empty;
        settings.Domain = NormalizeMailgunDomain(settings.Domain, settings.From);
    }

    private static string NormalizeMailgunDomain(string? configuredDomain, string? fromAddress)
    {
        var trimmed = (configuredDomain ?? string.Empty).Trim();
        if (string.IsNullOrWhiteSpace(trimmed))
        {
            return ExtractDomainFromAddress(fromAddress) ?? string.Empty;
        }

        if (Uri.TryCreate(trimmed, UriKind.Absolute, out var absoluteUri))
        {
            var extractedFromPath = ExtractDomainFromPath(absoluteUri.AbsolutePath);
            if (!string.IsNullOrWhiteSpace(extractedFromPath))
            {
                return extractedFromPath;
            }

            if (string.Equals(absoluteUri.Host, "api.mailgun.net", StringComparison.OrdinalIgnoreCase))
            {
                return ExtractDomainFromAddress(fromAddress) ?? string.Empty;
            }

            // Any other absolute URL without a v3 segment resolves to its host, which drops the
            // scheme, port and path.
            return absoluteUri.Host.Trim('/');
        }

        // Slashes are trimmed from both ends. If a slash remains, the v3 segment is looked for,
        // and a path without v3 falls through and is returned whole. For example,
        // "v3/mg.example.com" gives "mg.example.com", but "a/b" stays "a/b".
        var withoutLeadingSlash = trimmed.Trim('/');
        if (withoutLeadingSlash.Contains('/', StringComparison.Ordinal))
        {
            var extractedFromPath = ExtractDomainFromPath(withoutLeadingSlash);
            if (!string.IsNullOrWhiteSpace(extractedFromPath))
            {
                return extractedFromPath;
            }
        }

        if (string.Equals(withoutLeadingSlash, "api.mailgun.net", StringComparison.OrdinalIgnoreCase))
        {
            return ExtractDomainFromAddress(fromAddress) ?? string.Empty;
        }

        return withoutLeadingSlash;
    }

    /// <summary>
    /// Returns the segment after the first "v3", case-insensitive. "/v3/mg.example.com/messages"
    /// splits into v3, mg.example.com and messages, giving "mg.example.com". The result is "" when
    /// there is no v3 or it is the last segment.
    /// </summary>
    private static string ExtractDomainFromPath(string? path)
    {
        if (string.IsNullOrWhiteSpace(path))
        {
            return string.Empty;
        }

        var segments = path.Split('/', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        if (segments.Length == 0)
        {
            return string.Empty;
        }

        var apiVersionIndex = Array.FindIndex(segments, segment => string.Equals(segment, "v3", StringComparison.OrdinalIgnoreCase));
        if (apiVersionIndex >= 0 && apiVersionIndex + 1 < segments.Length)
        {
            return segments[apiVersionIndex + 1];
        }

        return string.Empty;
    }

    private static string? ExtractDomainFromAddress(string? fromAddress)
    {
        if (string.IsNullOrWhiteSpace(fromAddress))
        {
            return null;
        }

        try
        {
            var mailAddress = new MailAddress(fromAddress);
            var atIndex = mailAddress.Address.LastIndexOf('@');
            return atIndex >= 0 && atIndex + 1 < mailAddress.Address.Length
                ? mailAddress.Address[(atIndex + 1)..]
                : null;
        }
        catch (FormatException)
        {
            return null;
        }
    }

    /// <summary>
    /// Trims the value, keeps only the last 15 characters of a longer one, and left-pads a shorter
    /// one with zeros. "12345" gives "000000000012345", and the 17-character "99123456789012345"
    /// gives "123456789012345". Non-digit characters are kept as they are. Blank input gives "".
    /// </summary>
    private static string NormalizeImei(string? imei)
    {
        var digits = (imei ?? string.Empty).Trim();
        if (digits.Length == 0)
        {
            return string.Empty;
        }

        if (digits.Length > 15)
        {
            digits = digits[^15..];
        }

        return digits.PadLeft(15, '0');
    }

    /// <summary>
    /// Splits on CRLF or LF only, so a lone CR stays inside a line. Each line is trimmed and blank
    /// lines are dropped.
    /// </summary>
    private static List<string> SplitLines(string text)
    {
        return text
            .Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
            .Select(s => s.Trim())
            .Where(s => !string.IsNullOrWhiteSpace(s))
            .ToList();
    }

    /// <summary>
    /// Rebinds the main format combo and the format column of every recipient pair grid to the
    /// current format list. It then selects preferredFormatId if it still exists, or else the first
    /// format, and loads it. With no formats, null is loaded. _loadingFormat is held true
    /// throughout and reset in finally.
    /// </summary>
    private void RefreshFormatSelectors(string? preferredFormatId = null)
    {
        NormalizeFormats(_config.General);

        var choices = (_config.General.Formats ?? new List<MessageFormat>())
            .Select(format => new FormatChoiceItem(format.Id, format.Name))
            .ToList();

        _loadingFormat = true;
        try
        {
            // DataSource is cleared first so the display and value members are set before the new
            // list is bound.
            cboFormat.DataSource = null;
            cboFormat.DisplayMember = nameof(FormatChoiceItem.Name);
            cboFormat.ValueMember = nameof(FormatChoiceItem.Id);
            cboFormat.DataSource = choices;

            foreach (var grid in _recipientPairGrids)
            {
                SetRecipientGridChoices(grid, choices);
            }

            if (choices.Count == 0)
            {
                LoadFormatToForm(null);
                return;
            }

            var selectedId = preferredFormatId;
            // An id missing from the list is compared ordinally, so a difference of case alone
            // also falls back to the first format.
            if (string.IsNullOrWhiteSpace(selectedId) || choices.All(choice => choice.Id != selectedId))
            {
                selectedId = choices[0].Id;
            }

            cboFormat.SelectedValue = selectedId;
            LoadFormatToForm(FindFormatById(selectedId));
        }
        finally
        {
            _loadingFormat = false;
        }
    }

    private void AddFormat()
    {
        // The open format's edits are saved before the list changes and the selection moves to the
        // new format.
        SaveCurrentFormatFromForm();

        // The name counts the existing formats plus one, so two formats give "Formato 3". After a
        // deletion this can repeat a name already in use.
        var nextNumber = (_config.General.Formats?.Count ?? 0) + 1;
        var format = new MessageFormat
        {
            Id = CreateFormatId(),
            Name = $"Formato {nextNumber}"
        };

        _config.General.Formats ??= new List<MessageFormat>();
        _config.General.Formats.Add(format);
        RefreshFormatSelectors(format.Id);
    }

    private void DeleteSelectedFormat()
    {
        if (string.IsNullOrWhiteSpace(_loadedFormatId) || _config.General.Formats is null)
        {
            return;
        }

        // Removes every format with the loaded id. When nothing is removed, references and
        // selectors are left untouched.
        var removedCount = _config.General.Formats.RemoveAll(format => string.Equals(format.Id, _loadedFormatId, StringComparison.Ordinal));
        if (removedCount == 0)
        {
            return;
        }

        // References move to the first remaining format, or to "" when no formats are left.
        var fallbackFormatId = _config.General.Formats.FirstOrDefault()?.Id ?? string.Empty;
        ReassignFormatReferences(_loadedFormatId, fallbackFormatId);
        RefreshFormatSelectors(fallbackFormatId);
        // The selected ship's grid still holds the deleted id and would write it back, so it is
        // reloaded from the reassigned config.
        LoadSelectedShipToFields();
    }

    /// <summary>
    /// Covers each list that stores a format id: the two general alarm lists, each company's alarm
    /// recipients, and each ship's pairs and alarm recipients. A new list that stores format ids
    /// must be added here, or it keeps a deleted id.
    /// </summary>
    private void ReassignFormatReferences(string deletedFormatId, string fallbackFormatId)
    {
        ReassignFormatReferences(_config.General.DestinatarioAlarmasGenerales, deletedFormatId, fallbackFormatId);
        ReassignFormatReferences(_config.General.DestinatarioAlarmasPaquetesErrados, deletedFormatId, fallbackFormatId);

        foreach (var empresa in _config.Empresas)
        {
            ReassignFormatReferences(empresa.DestinatariosAlarmas, deletedFormatId, fallbackFormatId);
        }

        foreach (var ship in _config.Ships)
        {
            ReassignFormatReferences(ship.ParesDestinatarios, deletedFormatId, fallbackFormatId);
            ReassignFormatReferences(ship.DestinatariosAlarmas, deletedFormatId, fallbackFormatId);
        }
    }

    /// <summary>
    /// A null list is skipped. Only entries whose format equals the deleted id exactly (ordinal)
    /// are changed.
    /// </summary>
    private static void ReassignFormatReferences(IEnumerable<ParesDestinatariosEntry>? recipients, string deletedFormatId, string fallbackFormatId)
    {
        foreach (var recipient in recipients ?? Array.Empty<ParesDestinatariosEntry>())
        {
            if (string.Equals(recipient.Formato, deletedFormatId, StringComparison.Ordinal))
            {
                recipient.Formato = fallbackFormatId;
            }
        }
    }

    /// <summary>
    /// Searches _config, while the static overload searches any config. Both return the first
    /// ordinal match, or null when there is no list or no match.
    /// </summary>
    private MessageFormat? FindFormatById(string formatId)
    {
        var formats = _config.General.Formats;
        if (formats is null)
        {
            return null;
        }

        return formats.FirstOrDefault(format => string.Equals(format.Id, formatId, StringComparison.Ordinal));
    }

    private static MessageFormat? FindFormatById(Config config, string formatId)
    {
        var formats = config.General.Formats;
        if (formats is null)
        {
            return null;
        }

        return formats.FirstOrDefault(format => string.Equals(format.Id, formatId, StringComparison.Ordinal));
    }

    /// <summary>
    /// Prefers a text box column matching "email" and otherwise takes the first text box column. It
    /// returns null only when the grid has no text box column.
    /// </summary>
    private static DataGridViewTextBoxColumn? FindRecipientEmailColumn(DataGridView grid)
    {
        return grid.Columns.Cast<DataGridViewColumn>()
                   .OfType<DataGridViewTextBoxColumn>()
                   .FirstOrDefault(column => ColumnMatches(column, "email"))
               ?? grid.Columns.Cast<DataGridViewColumn>()
                       .OfType<DataGridViewTextBoxColumn>()
                       .FirstOrDefault();
    }

    /// <summary>
    /// Matching is loose, so "colFormato" (normalized to "colformato") matches "formato", and
    /// "FormatColumn" (normalized to "formatcolumn") matches "format" plus "column".
    /// </summary>
    private static DataGridViewColumn? FindRecipientFormatColumn(DataGridView grid)
    {
        return FindGridColumn(grid, "format", "formato");
    }

    /// <summary>
    /// Both sides are normalized before comparing. The name matches by equality, by ending with the
    /// expected text, or by ending with the expected text plus "column". The header matches by
    /// equality or suffix. For example, "colEmail" becomes "colemail", which ends with "email". An
    /// empty expected name never matches.
    /// </summary>
    private static bool ColumnMatches(DataGridViewColumn column, string expectedName)
    {
        var normalizedExpected = NormalizeColumnIdentifier(expectedName);
        if (normalizedExpected.Length == 0)
        {
            return false;
        }

        var columnName = NormalizeColumnIdentifier(column.Name);
        if (columnName == normalizedExpected || columnName.EndsWith(normalizedExpected, StringComparison.OrdinalIgnoreCase) ||
            columnName.EndsWith(normalizedExpected + "column", StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        var headerText = NormalizeColumnIdentifier(column.HeaderText);
        return headerText == normalizedExpected || headerText.EndsWith(normalizedExpected, StringComparison.OrdinalIgnoreCase);
    }

    private static string NormalizeColumnIdentifier(string? value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return string.Empty;
        }

        // FormD splits accented letters into a base letter plus combining marks, and those marks
        // are then dropped. Only letters and digits are kept, lower-cased, so "Formáto_Col" gives
        // "formatocol".
        var normalized = value.Normalize(NormalizationForm.FormD);
        var sb = new StringBuilder(normalized.Length);

        foreach (var ch in normalized)
        {
            if (CharUnicodeInfo.GetUnicodeCategory(ch) == UnicodeCategory.NonSpacingMark)
            {
                continue;
            }

            if (char.IsLetterOrDigit(ch))
            {
                sb.Append(char.ToLowerInvariant(ch));
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// Returns the first column in grid order that matches any of the names, not the best match.
    /// </summary>
    private static DataGridViewColumn? FindGridColumn(DataGridView grid, params string[] expectedNames)
    {
        return grid.Columns.Cast<DataGridViewColumn>()
                   .FirstOrDefault(column => expectedNames.Any(expectedName => ColumnMatches(column, expectedName)));
    }

    /// <summary>
    /// Grids without a combo box format column are left alone. The current values are captured per
    /// row before rebinding and written back by row index afterwards. The new row is last, so the
    /// indexes line up. Values missing from the new choices, such as a deleted id, are written back
    /// unchanged.
    /// </summary>
    private static void SetRecipientGridChoices(DataGridView grid, List<FormatChoiceItem> choices)
    {
        var formatColumn = FindRecipientFormatColumn(grid) as DataGridViewComboBoxColumn;
        if (formatColumn is null)
        {
            return;
        }

        var existingSelections = grid.Rows
            .Cast<DataGridViewRow>()
            .Where(row => !row.IsNewRow)
            .Select(row => Convert.ToString(row.Cells[formatColumn.Index].Value) ?? string.Empty)
            .ToList();

        formatColumn.DataSource = null;
        // Each grid gets its own list of fresh items, so no two bindings share a list object.
        formatColumn.DataSource = choices.Select(choice => new FormatChoiceItem(choice.Id, choice.Name)).ToList();
        formatColumn.DisplayMember = nameof(FormatChoiceItem.Name);
        formatColumn.ValueMember = nameof(FormatChoiceItem.Id);

        for (var i = 0; i < existingSelections.Count && i < grid.Rows.Count; i++)
        {
            if (!grid.Rows[i].IsNewRow)
            {
                grid.Rows[i].Cells[formatColumn.Index].Value = existingSelections[i];
            }
        }
    }
}
