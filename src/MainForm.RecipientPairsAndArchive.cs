/*
 * Moves recipient email/format pairs and the Telegram, WhatsApp and database settings between the
 * Config object and the form's controls, and runs the SQL archive search, CSV export and
 * packet-detail views. The Populate methods create a missing config section, normalize it and copy
 * it into controls; the Update methods write trimmed control values back and then normalize again,
 * so the stored values end up normalized. A recipient's format reference may be an Id, a name or a
 * legacy one-based index, and the three format lookups resolve it in the same order: exact Id,
 * case-insensitive name, then index. Archive calls go through _client, and the
 * _loadingArchiveSearchResults and _showingArchivePacketDetails flags stop grid changes made in
 * code, or a detail lookup already under way, from starting another detail lookup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LormeVel;

public partial class MainForm : Form
{
    /// <summary>
    /// Rebuilds the grid from scratch, one row per pair; a null sequence leaves the grid empty. If
    /// a column cannot be found, rows are still added and that cell stays blank.
    /// </summary>
    private void LoadRecipientPairsToGrid(DataGridView grid, IEnumerable<ParesDestinatariosEntry>? pairs)
    {
        var emailColumn = FindRecipientEmailColumn(grid);
        var formatColumn = FindRecipientFormatColumn(grid);
        // Format names and Ids are resolved against the formats in the live _config, not against
        // any config passed elsewhere.
        var formats = _config.General.Formats;

        grid.Rows.Clear();

        foreach (var pair in pairs ?? Array.Empty<ParesDestinatariosEntry>())
        {
            var rowIndex = grid.Rows.Add();
            if (emailColumn != null)
            {
                grid.Rows[rowIndex].Cells[emailColumn.Index].Value = pair.Email;
            }

            if (formatColumn != null)
            {
                // A combo box column gets the Id form of the reference and a plain text column
                // gets the display name. For example, with formats [A: "Daily", B: "Weekly"], the
                // reference "F2" becomes B in a combo column and "Weekly" in a text column.
                grid.Rows[rowIndex].Cells[formatColumn.Index].Value = formatColumn is DataGridViewComboBoxColumn
                    ? GetFormatComboBoxValue(pair.Formato, formats)
                    : GetFormatDisplayValue(pair.Formato, formats);
            }
        }
    }

    /// <summary>
    /// Returns an empty list when the grid has no email column. Format text is returned trimmed but
    /// otherwise as the cell holds it, Id or name, with no lookup against the format list.
    /// </summary>
    private List<ParesDestinatariosEntry> ReadRecipientPairsFromGrid(DataGridView grid)
    {
        var emailColumn = FindRecipientEmailColumn(grid);
        if (emailColumn == null)
        {
            return new List<ParesDestinatariosEntry>();
        }

        // The placeholder new row is skipped. Rows whose trimmed email is blank are dropped only
        // after a pair has been built for them.
        return grid.Rows
            .Cast<DataGridViewRow>()
            .Where(row => !row.IsNewRow)
            .Select(row =>
            {
                var pair = new ParesDestinatariosEntry
                {
                    Email = Convert.ToString(row.Cells[emailColumn.Index].Value)?.Trim() ?? string.Empty
                };

                var formatColumn = FindRecipientFormatColumn(grid);
                pair.Formato = formatColumn == null
                    ? string.Empty
                    : (Convert.ToString(row.Cells[formatColumn.Index].Value)?.Trim() ?? string.Empty);

                return pair;
            })
            .Where(pair => !string.IsNullOrWhiteSpace(pair.Email))
            .ToList();
    }

    /// <summary>
    /// Copies pairs with trimmed emails and drops null entries and blank emails. Duplicates are
    /// kept, and order is preserved. When normalizeFormat is false, every copy gets an empty
    /// Formato. Otherwise Formato is only trimmed here, not resolved against the format list.
    /// </summary>
    private static List<ParesDestinatariosEntry> NormalizeRecipientPairs(
        IEnumerable<ParesDestinatariosEntry>? recipients,
        IReadOnlyList<MessageFormat> formats,
        bool normalizeFormat = true)
    {
        var recipientPairs = new List<ParesDestinatariosEntry>();
        foreach (var recipient in recipients ?? Array.Empty<ParesDestinatariosEntry>())
        {
            if (recipient == null)
            {
                continue;
            }

            var email = recipient.Email?.Trim() ?? string.Empty;
            if (string.IsNullOrWhiteSpace(email))
            {
                continue;
            }

            recipientPairs.Add(new ParesDestinatariosEntry
            {
                Email = email,
                Formato = normalizeFormat ? (recipient.Formato?.Trim() ?? string.Empty) : string.Empty
            });
        }

        return recipientPairs;
    }

    /// <summary>
    /// Always yields an Id from the list, or empty when there are no formats. Blank or unmatched
    /// references fall back to the first format. With three formats, "F2" or "2" gives
    /// formats[1].Id, while "5" is out of range and gives formats[0].Id.
    /// </summary>
    private static string NormalizeFormatReference(string? formatReference, IReadOnlyList<MessageFormat> formats)
    {
        if (formats == null || formats.Count == 0)
        {
            return string.Empty;
        }

        if (string.IsNullOrWhiteSpace(formatReference))
        {
            return formats[0].Id;
        }

        var normalized = formatReference.Trim();

        // An Id match is tried before a name match, so a reference equal to one format's Id wins
        // even if another format has it as its name.
        var byId = formats.FirstOrDefault(format => string.Equals(format.Id, normalized, StringComparison.Ordinal));
        if (byId != null)
        {
            return byId.Id;
        }

        var byName = formats.FirstOrDefault(format => string.Equals(format.Name, normalized, StringComparison.OrdinalIgnoreCase));
        if (byName != null)
        {
            return byName.Id;
        }

        // Backward compatibility for legacy references like F1/F2 or 1/2.
        if (TryParseLegacyFormatIndex(normalized, out var index) && index >= 0 && index < formats.Count)
        {
            return formats[index].Id;
        }

        return formats[0].Id;
    }

    /// <summary>
    /// Resolves a reference in the same order as NormalizeFormatReference but returns the format's
    /// Name. Unlike that method, an unmatched or blank reference comes back trimmed and unchanged
    /// instead of falling back to the first format.
    /// </summary>
    private static string GetFormatDisplayValue(string? formatReference, IReadOnlyList<MessageFormat> formats)
    {
        var normalized = formatReference?.Trim() ?? string.Empty;
        if (string.IsNullOrWhiteSpace(normalized) || formats == null || formats.Count == 0)
        {
            return normalized;
        }

        var byId = formats.FirstOrDefault(format => string.Equals(format.Id, normalized, StringComparison.Ordinal));
        if (byId != null)
        {
            return byId.Name;
        }

        var byName = formats.FirstOrDefault(format => string.Equals(format.Name, normalized, StringComparison.OrdinalIgnoreCase));
        if (byName != null)
        {
            return byName.Name;
        }

        if (TryParseLegacyFormatIndex(normalized, out var index) && index >= 0 && index < formats.Count)
        {
            return formats[index].Name;
        }

        return normalized;
    }

    /// <summary>
    /// Same lookup order, returning the Id. An unresolved reference is returned as typed, so the
    /// cell can hold a value that is not in the format list.
    /// </summary>
    private static string GetFormatComboBoxValue(string? formatReference, IReadOnlyList<MessageFormat> formats)
    {
        var normalized = formatReference?.Trim() ?? string.Empty;
        if (string.IsNullOrWhiteSpace(normalized) || formats == null || formats.Count == 0)
        {
            return normalized;
        }

        var byId = formats.FirstOrDefault(format => string.Equals(format.Id, normalized, StringComparison.Ordinal));
        if (byId != null)
        {
            return byId.Id;
        }

        var byName = formats.FirstOrDefault(format => string.Equals(format.Name, normalized, StringComparison.OrdinalIgnoreCase));
        if (byName != null)
        {
            return byName.Id;
        }

        if (TryParseLegacyFormatIndex(normalized, out var index) && index >= 0 && index < formats.Count)
        {
            return formats[index].Id;
        }

        return normalized;
    }

    /// <summary>
    /// Keeps only values from 1 to 9; 0, 10 and null all become null.
    /// </summary>
    private static int? NormalizeMemberNumberValue(int? memberNumber)
    {
        return memberNumber is >= 1 and <= 9 ? memberNumber : null;
    }

    /// <summary>
    /// Blank text, non-integers and out-of-range numbers all give null. For example, " 3 " gives 3
    /// and "10" gives null.
    /// </summary>
    private static int? ParseMemberNumberValue(string? memberNumberText)
    {
        var normalized = memberNumberText?.Trim() ?? string.Empty;
        if (normalized.Length == 0)
        {
            return null;
        }

        if (!int.TryParse(normalized, out var memberNumber) || memberNumber < 1 || memberNumber > 9)
        {
            return null;
        }

        return memberNumber;
    }

    /// <summary>
    /// Takes the first character from '1' to '9' found anywhere in the text, so "x07" gives "7",
    /// "12" gives "1" and "0" gives empty. The default char '\0' can never be in that range, so it
    /// works as a "not found" marker.
    /// </summary>
    private static string NormalizeMemberNumberText(string? memberNumberText)
    {
        var normalized = memberNumberText?.Trim() ?? string.Empty;
        var digit = normalized.FirstOrDefault(ch => ch >= '1' && ch <= '9');
        return digit == default ? string.Empty : digit.ToString();
    }

    /// <summary>
    /// Accepts "F&lt;n&gt;" (case-insensitive) or a bare "&lt;n&gt;" with n of at least 1, and
    /// returns n - 1. "F0", "0" and a lone "F" all fail and leave index at -1.
    /// </summary>
    private static bool TryParseLegacyFormatIndex(string? formatReference, out int index)
    {
        index = -1;
        if (string.IsNullOrWhiteSpace(formatReference))
        {
            return false;
        }

        var normalized = formatReference.Trim();
        // A lone "F" yields an empty substring, whose parse fails; the bare-number check that
        // follows also fails for it.
        if (normalized.StartsWith("F", StringComparison.OrdinalIgnoreCase)
            && int.TryParse(normalized.Substring(1, normalized.Length - 1), out var oneBasedFromF)
            && oneBasedFromF > 0)
        {
            index = oneBasedFromF - 1;
            return true;
        }

        if (int.TryParse(normalized, out var oneBased) && oneBased > 0)
        {
            index = oneBased - 1;
            return true;
        }

        return false;
    }

    private static ClientConnectionSettings GetConnectionSettingsOrThrow()
    {
        return ClientConnectionSettings.LoadFromAppSettings();
    }

    /// <summary>
    /// Keeps a value inside the control's range, because setting NumericUpDown.Value outside
    /// Minimum..Maximum throws. With a range of 0..10, the value 15 gives 10 and -2 gives 0.
    /// </summary>
    private static decimal Clamp(NumericUpDown control, int value)
    {
        if (value < (int)control.Minimum)
        {
            return control.Minimum;
        }

        if (value > (int)control.Maximum)
        {
            return control.Maximum;
        }

        return value;
    }

    /// <summary>
    /// DateTime values of Unspecified kind are treated as local time by ToUniversalTime before
    /// formatting.
    /// </summary>
    private static string FormatUtc(DateTime value)
    {
        return value.ToUniversalTime().ToString("yyyy-MM-dd HH:mm:ss 'UTC'");
    }

    private static string FormatUtc(DateTime? value)
    {
        if (!value.HasValue)
        {
            return string.Empty;
        }
        return FormatUtc(value.Value);
    }

    /// <summary>
    /// Normalizes the section before reading it, so the controls show normalized values; this also
    /// changes the config passed in.
    /// </summary>
    private void PopulateTelegramFromConfig(Config config)
    {
        config.Telegram ??= new TelegramSettings();
        NormalizeTelegramSettings(config.Telegram);
        chkTelegramEnabled.Checked = config.Telegram.Enabled;
        txtTelegramBotToken.Text = config.Telegram.BotToken ?? string.Empty;
        txtTelegramApiBaseUrl.Text = config.Telegram.ApiBaseUrl ?? "https://api.telegram.org";
        // The stored retry values pass through Clamp so that out-of-range config numbers cannot
        // throw when assigned to the spinners.
        numTelegramMaxRetries.Value = Clamp(numTelegramMaxRetries, config.Telegram.MaxRetries);
        numTelegramRetryDelaySeconds.Value = Clamp(numTelegramRetryDelaySeconds, config.Telegram.RetryDelaySeconds);
    }

    /// <summary>
    /// Normalization runs after the control values are written, so anything typed that
    /// normalization changes is stored in its normalized form.
    /// </summary>
    private void UpdateTelegramConfigFromUi(Config config)
    {
        config.Telegram ??= new TelegramSettings();
        config.Telegram.Enabled = chkTelegramEnabled.Checked;
        config.Telegram.BotToken = txtTelegramBotToken.Text.Trim();
        config.Telegram.ApiBaseUrl = txtTelegramApiBaseUrl.Text.Trim();
        config.Telegram.MaxRetries = (int)numTelegramMaxRetries.Value;
        config.Telegram.RetryDelaySeconds = (int)numTelegramRetryDelaySeconds.Value;
        NormalizeTelegramSettings(config.Telegram);
    }

    private void PopulateWhatsAppFromConfig(Config config)
    {
        config.WhatsApp ??= new WhatsAppSettings();
        NormalizeWhatsAppSettings(config.WhatsApp);

        // These controls may be null. If any is missing, the method returns after the config
        // section has already been created and normalized, and no control is touched.
        if (_chkWhatsAppEnabled == null ||
            _txtWhatsAppAccessToken == null ||
            _txtWhatsAppPhoneNumberId == null ||
            _txtWhatsAppApiVersion == null ||
            _txtWhatsAppApiBaseUrl == null ||
            _txtWhatsAppLanguageCode == null ||
            _numWhatsAppMaxRetries == null ||
            _numWhatsAppRetryDelaySeconds == null ||
            _txtWhatsAppGeneralAlarmTemplate == null ||
            _txtWhatsAppPacketErrorTemplate == null ||
            _txtWhatsAppNoReportTemplate == null ||
            _txtWhatsAppRecoveryTemplate == null)
        {
            return;
        }

        _chkWhatsAppEnabled.Checked = config.WhatsApp.Enabled;
        _txtWhatsAppAccessToken.Text = config.WhatsApp.AccessToken ?? string.Empty;
        _txtWhatsAppPhoneNumberId.Text = config.WhatsApp.PhoneNumberId ?? string.Empty;
        _txtWhatsAppApiVersion.Text = config.WhatsApp.ApiVersion ?? "v23.0";
        _txtWhatsAppApiBaseUrl.Text = config.WhatsApp.ApiBaseUrl ?? "https://graph.facebook.com";
        _txtWhatsAppLanguageCode.Text = config.WhatsApp.DefaultLanguageCode ?? "en_US";
        _numWhatsAppMaxRetries.Value = Clamp(_numWhatsAppMaxRetries, config.WhatsApp.MaxRetries);
        _numWhatsAppRetryDelaySeconds.Value = Clamp(_numWhatsAppRetryDelaySeconds, config.WhatsApp.RetryDelaySeconds);
        _txtWhatsAppGeneralAlarmTemplate.Text = config.WhatsApp.Templates?.GeneralAlarm ?? string.Empty;
        _txtWhatsAppPacketErrorTemplate.Text = config.WhatsApp.Templates?.PacketError ?? string.Empty;
        _txtWhatsAppNoReportTemplate.Text = config.WhatsApp.Templates?.NoReportAlarm ?? string.Empty;
        _txtWhatsAppRecoveryTemplate.Text = config.WhatsApp.Templates?.NoReportRecovery ?? string.Empty;
    }

    private void UpdateWhatsAppConfigFromUi(Config config)
    {
        config.WhatsApp ??= new WhatsAppSettings();
        // Templates is created before the control check, so the config has non-null WhatsApp and
        // Templates sections even when the method returns early; the template writes below rely on
        // this.
        config.WhatsApp.Templates ??= new WhatsAppTemplateSettings();
        if (_chkWhatsAppEnabled == null ||
            _txtWhatsAppAccessToken == null ||
            _txtWhatsAppPhoneNumberId == null ||
            _txtWhatsAppApiVersion == null ||
            _txtWhatsAppApiBaseUrl == null ||
            _txtWhatsAppLanguageCode == null ||
            _numWhatsAppMaxRetries == null ||
            _numWhatsAppRetryDelaySeconds == null ||
            _txtWhatsAppGeneralAlarmTemplate == null ||
            _txtWhatsAppPacketErrorTemplate == null ||
            _txtWhatsAppNoReportTemplate == null ||
            _txtWhatsAppRecoveryTemplate == null)
        {
            return;
        }

        config.WhatsApp.Enabled = _chkWhatsAppEnabled.Checked;
        config.WhatsApp.AccessToken = _txtWhatsAppAccessToken.Text.Trim();
        config.WhatsApp.PhoneNumberId = _txtWhatsAppPhoneNumberId.Text.Trim();
        config.WhatsApp.ApiVersion = _txtWhatsAppApiVersion.Text.Trim();
        config.WhatsApp.ApiBaseUrl = _txtWhatsAppApiBaseUrl.Text.Trim();
        config.WhatsApp.DefaultLanguageCode = _txtWhatsAppLanguageCode.Text.Trim();
        config.WhatsApp.MaxRetries = (int)_numWhatsAppMaxRetries.Value;
        config.WhatsApp.RetryDelaySeconds = (int)_numWhatsAppRetryDelaySeconds.Value;
        config.WhatsApp.Templates.GeneralAlarm = _txtWhatsAppGeneralAlarmTemplate.Text.Trim();
        config.WhatsApp.Templates.PacketError = _txtWhatsAppPacketErrorTemplate.Text.Trim();
        config.WhatsApp.Templates.NoReportAlarm = _txtWhatsAppNoReportTemplate.Text.Trim();
        config.WhatsApp.Templates.NoReportRecovery = _txtWhatsAppRecoveryTemplate.Text.Trim();
        NormalizeWhatsAppSettings(config.WhatsApp);
    }

    private void PopulateDatabaseFromConfig(Config config)
    {
        config.Database ??= new DatabaseSettings();
        NormalizeDatabaseSettings(config.Database);
        _databaseEnabledCheckBox.Checked = config.Database.Enabled;
        // The combo box is matched by the enum's name string.
        _databaseProviderComboBox.SelectedItem = config.Database.Provider.ToString();
        _databaseTableNameTextBox.Text = config.Database.TableName ?? "sbd_packets";
        _databaseConnectionStringTextBox.Text = config.Database.ConnectionString ?? string.Empty;
        // Runs only after every field is filled, so the control state reflects the loaded values.
        UpdateDatabaseControlState();
    }

    private void UpdateDatabaseConfigFromUi(Config config)
    {
        config.Database ??= new DatabaseSettings();
        config.Database.Enabled = _databaseEnabledCheckBox.Checked;
        // The provider is written as POSTGRESQL whatever the combo box shows.
        config.Database.Provider = DatabaseProviderType.POSTGRESQL;
        config.Database.TableName = _databaseTableNameTextBox.Text.Trim();
        config.Database.ConnectionString = _databaseConnectionStringTextBox.Text.Trim();
        NormalizeDatabaseSettings(config.Database);
    }
    private async Task SearchArchivedPacketsAsync()
    {
        try
        {
            // Settings and the request are built before the buttons are disabled, so a validation
            // exception from BuildArchiveSearchRequest goes to the catch below, and the finally
            // still re-enables the buttons.
            var connectionSettings = GetConnectionSettingsOrThrow();
            var request = BuildArchiveSearchRequest();

            SetArchiveSearchBusy(true);
            _databaseSearchStatusLabel.Text = "Buscando...";

            var response = await _client.SearchArchivePacketsAsync(connectionSettings, request);
            LoadArchiveSearchResults(response.Items);
            // TotalPages is floored at 1 for display. For example, 5 results with TotalPages 0
            // show "Pagina 1/1".
            _databaseSearchStatusLabel.Text = response.TotalCount == 0
                ? "0 resultados."
                : $"Pagina {response.PageNumber}/{Math.Max(response.TotalPages, 1)} - {response.TotalCount} resultado(s).";
        }
        catch (Exception ex)
        {
            // On failure the grid is emptied and the status cleared, so results from an earlier
            // search are not left on screen next to the error.
            LoadArchiveSearchResults(Array.Empty<ArchivePacketSearchItem>());
            _databaseSearchStatusLabel.Text = string.Empty;
            MessageBox.Show(this, ex.Message, "Error al buscar paquetes SQL", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
            SetArchiveSearchBusy(false);
        }
    }

    private async Task ExportArchiveSearchResultsAsync()
    {
        try
        {
            var connectionSettings = GetConnectionSettingsOrThrow();
            var request = BuildArchiveSearchRequest();

            using var dialog = new SaveFileDialog
            {
                Filter = "CSV (*.csv)|*.csv",
                Title = "Exportar resultados SQL",
                FileName = $"sql-search-{DateTime.Now:yyyyMMdd-HHmmss}.csv"
            };

            // Cancelling returns before anything is fetched; the finally block still runs and
            // re-enables the buttons, which is harmless here.
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            SetArchiveSearchBusy(true);
            _databaseSearchStatusLabel.Text = "Exportando...";

            var exportedItems = await ReadAllArchiveSearchPagesAsync(connectionSettings, request);
            var csv = BuildArchiveCsv(exportedItems);
            // UTF8Encoding(true) writes a byte-order mark at the start of the file.
            await File.WriteAllTextAsync(dialog.FileName, csv, new UTF8Encoding(true));
            _databaseSearchStatusLabel.Text = $"Exportados {exportedItems.Count} resultado(s).";
        }
        catch (Exception ex)
        {
            MessageBox.Show(this, ex.Message, "Error al exportar resultados SQL", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
            SetArchiveSearchBusy(false);
        }
    }

    /// <summary>
    /// Exports every matching row whatever page the user picked. The filters are copied, and paging
    /// is reset to page 1 with 200 rows per request.
    /// </summary>
    private async Task<List<ArchivePacketSearchItem>> ReadAllArchiveSearchPagesAsync(
        ClientConnectionSettings connectionSettings,
        ArchivePacketSearchRequest request)
    {
        var exportRequest = new ArchivePacketSearchRequest
        {
            StartUtc = request.StartUtc,
            EndUtc = request.EndUtc,
            ShipName = request.ShipName,
            SenderImei = request.SenderImei,
            AssignedMrn = request.AssignedMrn,
            PageNumber = 1,
            PageSize = 200
        };
        var exportedItems = new List<ArchivePacketSearchItem>();
        ArchivePacketSearchPage page;

        // Loops on the page number and page count the server reports. For example, 450 matches
        // give TotalPages 3, so pages 1, 2 and 3 are fetched and the loop stops after page 3. A
        // TotalPages of 0 or 1 means one request.
        do
        {
            page = await _client.SearchArchivePacketsAsync(connectionSettings, exportRequest);
            exportedItems.AddRange(page.Items);
            _databaseSearchStatusLabel.Text = page.TotalPages <= 1
                ? $"Exportando {exportedItems.Count} resultado(s)..."
                : $"Exportando pagina {page.PageNumber}/{page.TotalPages}...";
            exportRequest.PageNumber++;
        } while (page.PageNumber < page.TotalPages);

        return exportedItems;
    }

    /// <summary>
    /// Opens a modal details dialog for the selected row. The early returns stop this from running
    /// while results are being loaded in code or while a details lookup is already open.
    /// </summary>
    private async Task OnArchiveSearchSelectionChangedAsync()
    {
        if (_loadingArchiveSearchResults || _showingArchivePacketDetails)
        {
            return;
        }

        if (_databaseSearchResultsGrid.SelectedRows.Count == 0)
        {
            return;
        }

        // Only rows bound to an ArchivePacketSearchItem count, which ties this to the BindingList
        // set in LoadArchiveSearchResults.
        if (_databaseSearchResultsGrid.SelectedRows[0].DataBoundItem is not ArchivePacketSearchItem selected)
        {
            return;
        }

        // Set before the first await, so a selection change raised during the lookup or the dialog
        // returns at the guard above.
        _showingArchivePacketDetails = true;

        try
        {
            var connectionSettings = GetConnectionSettingsOrThrow();
            var details = await _client.GetArchivePacketDetailsAsync(connectionSettings, selected.Id);
            if (details == null)
            {
                MessageBox.Show(this, "No se encontro el detalle del paquete seleccionado.", "Detalle no disponible", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using var detailsForm = new ArchivePacketDetailsForm(details);
            detailsForm.ShowDialog(this);
        }
        catch (Exception ex)
        {
            MessageBox.Show(this, ex.Message, "Error al leer detalle SQL", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
            // The selection is cleared with the loading flag raised, so the resulting selection
            // change is ignored. Afterwards, picking the same row again counts as a new selection.
            // Both flags are reset in an inner finally, so they come down even if ClearSelection
            // throws.
            _loadingArchiveSearchResults = true;
            try
            {
                _databaseSearchResultsGrid.ClearSelection();
            }
            finally
            {
                _loadingArchiveSearchResults = false;
                _showingArchivePacketDetails = false;
            }
        }
    }

    /// <summary>
    /// Throws InvalidOperationException for a reversed time range or a non-numeric MRN; both
    /// callers catch it and show its message. Equal start and end are allowed.
    /// </summary>
    private ArchivePacketSearchRequest BuildArchiveSearchRequest()
    {
        // Picker values are read as local time and converted to UTC before they are compared or
        // sent.
        var startUtc = DateTime.SpecifyKind(_databaseSearchStartPicker.Value, DateTimeKind.Local).ToUniversalTime();
        var endUtc = DateTime.SpecifyKind(_databaseSearchEndPicker.Value, DateTimeKind.Local).ToUniversalTime();

        if (endUtc < startUtc)
        {
            throw new InvalidOperationException("La fecha/hora fin debe ser mayor o igual al inicio.");
        }

        // A blank MRN box means no MRN filter, which is null, not 0.
        long? mrn = null;
        var rawMrn = _databaseSearchMrnTextBox.Text.Trim();
        if (!string.IsNullOrWhiteSpace(rawMrn))
        {
            if (!long.TryParse(rawMrn, out var parsedMrn))
            {
                throw new InvalidOperationException("El MRN debe ser numerico.");
            }

            mrn = parsedMrn;
        }

        return new ArchivePacketSearchRequest
        {
            StartUtc = startUtc,
            EndUtc = endUtc,
            ShipName = _databaseSearchShipNameTextBox.Text.Trim(),
            SenderImei = _databaseSearchImeiTextBox.Text.Trim(),
            AssignedMrn = mrn,
            PageNumber = decimal.ToInt32(_databaseSearchPageNumberInput.Value),
            PageSize = decimal.ToInt32(_databaseSearchPageSizeInput.Value)
        };
    }

    /// <summary>
    /// The loading flag suppresses the details handler while the data source is swapped.
    /// </summary>
    private void LoadArchiveSearchResults(IReadOnlyList<ArchivePacketSearchItem> results)
    {
        _loadingArchiveSearchResults = true;
        try
        {
            // Clearing DataSource first makes the grid drop its old binding. The list is copied,
            // so later changes to the caller's list do not reach the grid.
            _databaseSearchResultsGrid.DataSource = null;
            _databaseSearchResultsGrid.DataSource = new BindingList<ArchivePacketSearchItem>(results.ToList());
            // Without this the grid would come up with a row already selected after binding.
            _databaseSearchResultsGrid.ClearSelection();
        }
        finally
        {
            _loadingArchiveSearchResults = false;
        }
    }

    private void SetArchiveSearchBusy(bool busy)
    {
        _databaseSearchButton.Enabled = !busy;
        _databaseExportButton.Enabled = !busy;
    }

    /// <summary>
    /// Produces one header line and one line per item, ten columns each, in the same order as the
    /// header. Numbers use the invariant culture, so a latitude of -34.5 is written "-34.5" and not
    /// "-34,5", which would split into two columns.
    /// </summary>
    private static string BuildArchiveCsv(IEnumerable<ArchivePacketSearchItem> items)
    {
        var builder = new StringBuilder();
        builder.AppendLine("Id,ReceivedUtc,ShipName,SenderImei,AssignedMrn,PayloadTimestampUtc,Latitude,Longitude,PayloadSpeedKnots,PayloadHeading");

        foreach (var item in items)
        {
            builder.Append(EscapeCsv(item.Id.ToString(CultureInfo.InvariantCulture))); builder.Append(',');
            builder.Append(EscapeCsv(FormatCsvDateTime(item.ReceivedUtc))); builder.Append(',');
            builder.Append(EscapeCsv(item.ShipName)); builder.Append(',');
            builder.Append(EscapeCsv(item.SenderImei)); builder.Append(',');
            builder.Append(EscapeCsv(item.AssignedMrn?.ToString(CultureInfo.InvariantCulture) ?? string.Empty)); builder.Append(',');
            builder.Append(EscapeCsv(FormatCsvDateTime(item.PayloadTimestampUtc))); builder.Append(',');
            builder.Append(EscapeCsv(FormatCsvDouble(item.Latitude))); builder.Append(',');
            builder.Append(EscapeCsv(FormatCsvDouble(item.Longitude))); builder.Append(',');
            builder.Append(EscapeCsv(FormatCsvDouble(item.PayloadSpeedKnots))); builder.Append(',');
            builder.Append(EscapeCsv(item.PayloadHeading?.ToString(CultureInfo.InvariantCulture) ?? string.Empty));
            builder.AppendLine();
        }

        return builder.ToString();
    }

    /// <summary>
    /// Values of Utc kind are kept as they are; Local and Unspecified values are both converted as
    /// local time. The output has no "UTC" suffix, unlike FormatUtc.
    /// </summary>
    private static string FormatCsvDateTime(DateTime? value)
    {
        return !value.HasValue
            ? string.Empty
            : (value.Value.Kind == DateTimeKind.Utc ? value.Value : value.Value.ToUniversalTime())
                .ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
    }

    private static string FormatCsvDouble(double? value)
    {
        return value?.ToString(CultureInfo.InvariantCulture) ?? string.Empty;
    }

    /// <summary>
    /// A field is quoted only when it holds a quote, comma, CR or LF, and inner quotes are doubled.
    /// For example, a,b becomes "a,b", and He said "hi" becomes "He said ""hi""" in quotes.
    /// </summary>
    private static string EscapeCsv(string? value)
    {
        var text = value ?? string.Empty;
        if (!text.Contains('"') && !text.Contains(',') && !text.Contains('\r') && !text.Contains('\n'))
        {
            return text;
        }

        return "\"" + text.Replace("\"", "\"\"", StringComparison.Ordinal) + "\"";
    }
}
