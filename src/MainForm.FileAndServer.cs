/*
 * Loads, saves and exchanges the editor's configuration model with files and the server, and keeps
 * the form's controls and the in-memory Config in step. Opening a file, creating a new config and
 * reading from the server each replace _config, run PopulateFromConfig (which normalizes the
 * model, then fills the controls and rebuilds the ships tree) and then capture a JSON snapshot as
 * the clean state. Unsaved edits are found by cloning _config, applying the current UI values to
 * the clone, serializing it and comparing the result with that snapshot. The flags _loadingShip,
 * _loadingFormat and _loadingLogSelection are raised while controls are filled from code, so
 * change handlers neither write values back nor start loads. Log lists, log contents and ship
 * status are fetched through _client with the current connection settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows.Forms;

namespace LormeVel
{
	public partial class MainForm : Form
	{
        /// <summary>
        /// Opens the combo box dropdown only for grids listed in _comboDropDownPendingGrids. Remove
        /// both tests and consumes the entry, so each request opens the dropdown once. BeginInvoke
        /// delays setting DroppedDown until the editing control is shown. The control can be
        /// disposed before the queued call runs, which is why IsDisposed is checked.
        /// </summary>
        private void OnRecipientGridEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView grid = sender as DataGridView;
            if (grid == null)
            {
                return;
            }

            if (!_comboDropDownPendingGrids.Remove(grid))
            {
                return;
            }

            ComboBox comboBox = e.Control as ComboBox;
            if (comboBox == null)
            {
                return;
            }

            BeginInvoke(new Action(() =>
            {
                if (!comboBox.IsDisposed)
                {
                    comboBox.DroppedDown = true;
                }
            }));
        }

        /// <summary>
        /// Setting ThrowException to false makes the grid drop data errors without showing them.
        /// </summary>
        private static void OnGridDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }

        /// <summary>
        /// Skipped while _loadingShip is set, so filling the fields from a ship does not write the
        /// same values back into it.
        /// </summary>
        private void OnShipFieldChanged(object sender, EventArgs e)
        {
            if (_loadingShip)
            {
                return;
            }

            SaveShipFieldsToSelected();
        }

        /// <summary>
        /// Setting the normalized text raises TextChanged again and re-enters this handler. On that
        /// inner pass the text already matches, so NormalizeTextBoxValue returns early and the
        /// recursion stops.
        /// </summary>
        private void OnShipDnidChanged(object sender, EventArgs e)
        {
            if (sender is TextBox textBox)
            {
                NormalizeTextBoxValue(textBox, NormalizeDnidValue(textBox.Text));
            }

            OnShipFieldChanged(sender, e);
        }

        /// <summary>
        /// Works the same way as the DNID handler, using the member-number normalizer.
        /// </summary>
        private void OnShipMemberNumberChanged(object sender, EventArgs e)
        {
            if (sender is TextBox textBox)
            {
                NormalizeTextBoxValue(textBox, NormalizeMemberNumberText(textBox.Text));
            }

            OnShipFieldChanged(sender, e);
        }

        /// <summary>
        /// The assignment is skipped when nothing changes, because assigning Text raises
        /// TextChanged and moves the caret. The caret position is clamped to the new length. For
        /// example, a caret at 8 in text shortened to 5 characters ends up at 5.
        /// </summary>
        private static void NormalizeTextBoxValue(TextBox textBox, string normalizedValue)
        {
            if (string.Equals(textBox.Text, normalizedValue, StringComparison.Ordinal))
            {
                return;
            }

            int selectionStart = textBox.SelectionStart;
            textBox.Text = normalizedValue;
            textBox.SelectionStart = Math.Min(selectionStart, textBox.Text.Length);
        }

        #region Otros

        /// <summary>
        /// The user must confirm first, because the server copy overwrites the editor. The config
        /// is taken from _client.LastConfig after the call, and a null value is turned into an
        /// error. Any failure, including missing connection settings, is shown in a message box.
        /// </summary>
        private async System.Threading.Tasks.Task ReadConfigurationAsync()
		{
			try
			{
                if (!ConfirmReadFromServer())
                {
                    return;
                }

                ClientConnectionSettings settings = GetConnectionSettingsOrThrow();
                await _client.GetConfigAsync(settings);

                // A successful server read becomes the new clean state, so later unsaved-change
                // prompts compare against the server copy.
                _config = _client.LastConfig ?? throw new InvalidOperationException("No se recibio configuracion.");
                PopulateFromConfig(_config);
                CaptureSavedConfigSnapshot();
                MessageBox.Show(this, "Configuracion leida correctamente.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
			catch (Exception ex)
			{
                MessageBox.Show(this, ex.Message, "Error al leer la configuracion", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		/// <summary>
		/// The values are copied from the UI into _config before sending. A token is required only
		/// when chkSendConfigToken is checked. The MRN and token check boxes are passed to
		/// SetConfigAsync as flags. The saved snapshot is not recaptured, so sending to the server
		/// does not mark the file as saved.
		/// </summary>
		private async System.Threading.Tasks.Task SendConfigurationAsync()
		{
			try
			{
                if (!ConfirmSendToServer())
                {
                    return;
                }

                _config = ReadConfigFromUi();
                if (chkSendConfigToken.Checked && string.IsNullOrWhiteSpace(_config.ConfigToken))
                {
                    throw new InvalidOperationException("Debe indicar un token de configuracion para enviarlo al Gateway.");
                }
                ClientConnectionSettings settings = GetConnectionSettingsOrThrow();
                await _client.SetConfigAsync(settings, _config, chkSendMRN.Checked, chkSendConfigToken.Checked);
                MessageBox.Show(this, "Configuracion enviada correctamente.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
			catch (Exception ex)
			{
                MessageBox.Show(this, ex.Message, "Error al enviar la configuracion", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

        /// <summary>
        /// The refresh button is disabled for the whole request and enabled again in the outer
        /// finally, even when the request fails.
        /// </summary>
        private async System.Threading.Tasks.Task RefreshLogListAsync()
        {
            try
            {
                ClientConnectionSettings settings = GetConnectionSettingsOrThrow();
                btnRefreshLogList.Enabled = false;

                LogListResponse response = await _client.GetLogListAsync(settings);

                // The flag is raised only after the response arrives. While it is set, the
                // SelectionChanged events fired by Clear and ClearSelected are ignored by
                // OnLogSelectionChangedAsync, so refilling the lists starts no file load.
                _loadingLogSelection = true;

                try
                {
                    lstOperationLogs.BeginUpdate();
                    lstErrorLogs.BeginUpdate();

                    lstOperationLogs.Items.Clear();
                    lstErrorLogs.Items.Clear();

                    lstOperationLogs.Items.AddRange(response.OperationLogFiles.ToArray());
                    lstErrorLogs.Items.AddRange(response.ErrorLogFiles.ToArray());

                    // After a refresh both lists are unselected and the viewer is empty, so no
                    // stale file content remains beside the new lists.
                    lstOperationLogs.ClearSelected();
                    lstErrorLogs.ClearSelected();
                    txtLogContent.Clear();
                }
                finally
                {
                    lstOperationLogs.EndUpdate();
                    lstErrorLogs.EndUpdate();
                    _loadingLogSelection = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Error al actualizar la lista de logs", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnRefreshLogList.Enabled = true;
            }
        }

        /// <summary>
        /// Keeps at most one of the two log lists selected. When this list loses its selection, the
        /// viewer is cleared only if the other list also has nothing selected.
        /// </summary>
        private async System.Threading.Tasks.Task OnLogSelectionChangedAsync(ListBox selectedList, ListBox otherList)
        {
            if (_loadingLogSelection)
            {
                return;
            }

            string? fileName = selectedList.SelectedItem as string;
            if (fileName == null || string.IsNullOrWhiteSpace(fileName))
            {
                if (otherList.SelectedItem == null)
                {
                    txtLogContent.Clear();
                }

                return;
            }

            // Clearing the other list fires its own selection handler. The flag makes that handler
            // return at once, so it neither clears the viewer nor starts a second load.
            _loadingLogSelection = true;
            try
            {
                otherList.ClearSelected();
            }
            finally
            {
                _loadingLogSelection = false;
            }

            await LoadLogFileAsync(fileName);
        }

        /// <summary>
        /// A placeholder is shown while the file is fetched, then replaced by the content with line
        /// breaks converted for the TextBox. The caret is reset each time so the view starts at the
        /// top. The refresh button is disabled during the load so no list refresh runs at the same
        /// time. On failure the viewer is emptied.
        /// </summary>
        private async System.Threading.Tasks.Task LoadLogFileAsync(string fileName)
        {
            try
            {
                ClientConnectionSettings settings = GetConnectionSettingsOrThrow();
                btnRefreshLogList.Enabled = false;

                txtLogContent.Text = "Cargando " + fileName + "...";
                txtLogContent.SelectionStart = 0;
                txtLogContent.SelectionLength = 0;

                string content = await _client.GetLogFileAsync(settings, fileName);

                txtLogContent.Text = NormalizeMultilineTextForWindows(content);
                txtLogContent.SelectionStart = 0;
                txtLogContent.SelectionLength = 0;
            }
            catch (Exception ex)
            {
                txtLogContent.Clear();
                MessageBox.Show(this, ex.Message, "Error al leer el log", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnRefreshLogList.Enabled = true;
            }
        }

        /// <summary>
        /// The Tag of the selected node is read before the refresh so PopulateShipStatusTree can
        /// select the same entry again. _shipStatuses is replaced only when the request succeeds.
        /// </summary>
        private async System.Threading.Tasks.Task RefreshShipStatusAsync()
        {
            try
            {
                ClientConnectionSettings settings = GetConnectionSettingsOrThrow();
                btnRefreshShipStatus.Enabled = false;

                string? selectedKey = tvShipStatus.SelectedNode?.Tag as string;
                _shipStatuses = await _client.GetShipStatusAsync(settings);
                PopulateShipStatusTree(_shipStatuses, selectedKey);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Error al actualizar el estado de barcos", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnRefreshShipStatus.Enabled = true;
            }
        }

        /// <summary>
        /// CRLF and lone CR are first reduced to LF, then every LF is expanded to
        /// Environment.NewLine. Doing CRLF first stops it from becoming two breaks. For example,
        /// "a\r\nb\rc" becomes "a\nb\nc", and each \n then becomes one newline. Null or empty input
        /// returns an empty string.
        /// </summary>
        private static string NormalizeMultilineTextForWindows(string? text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            return text
                .Replace("\r\n", "\n", StringComparison.Ordinal)
                .Replace('\r', '\n')
                .Replace("\n", Environment.NewLine, StringComparison.Ordinal);
        }

        /// <summary>
        /// The user is asked first if there are unsaved changes.
        /// </summary>
        private void NewConfig()
		{
            if (!ConfirmDiscardUnsavedChanges("crear una nueva configuracion"))
            {
                return;
            }

            try
			{
				// defaultConfig.json is read from the executable's folder when it exists. A JSON
				// null falls back to an empty config.
				string defaultConfigPath = Path.Combine(AppContext.BaseDirectory, "defaultConfig.json");

				if (File.Exists(defaultConfigPath))
				{
					string json = File.ReadAllText(defaultConfigPath);
					_config = JsonSerializer.Deserialize<Config>(json) ?? CreateEmptyConfig();
				}
				else
				{
					_config = CreateEmptyConfig();
				}

				// Clearing the path makes the next save go through SaveAs.
				_currentFilePath = null;
				PopulateFromConfig(_config);
                CaptureSavedConfigSnapshot();
			}
			catch
			{
				_config = CreateEmptyConfig();
				_currentFilePath = null;
				PopulateFromConfig(_config);
                CaptureSavedConfigSnapshot();
			}
		}

		/// <summary>
		/// Errors from reading or parsing the file are not caught here. A JSON null throws before
		/// _config is replaced, so the current state is kept.
		/// </summary>
		private void ReadFile()
		{
            if (!ConfirmDiscardUnsavedChanges("abrir un archivo de configuracion"))
            {
                return;
            }

            using OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "Archivos de configuracion (*.cfg;*.json)|*.cfg;*.json|Todos los archivos (*.*)|*.*";
			dialog.Title = "Abrir archivo de configuracion";

			if (dialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}

			string json = File.ReadAllText(dialog.FileName);
			_config = JsonSerializer.Deserialize<Config>(json) ?? throw new InvalidOperationException("La configuracion deserializada es nula.");
			_currentFilePath = dialog.FileName;
			PopulateFromConfig(_config);
            CaptureSavedConfigSnapshot();
		}

		/// <summary>
		/// With no path yet, SaveAs asks for one and calls back in. If the dialog is cancelled,
		/// nothing is written. The snapshot is taken only after the write succeeds, so a failed
		/// write still counts as unsaved.
		/// </summary>
		private void SaveFile()
		{
			if (string.IsNullOrWhiteSpace(_currentFilePath))
			{
				SaveAs();
				return;
			}

			_config = ReadConfigFromUi();

			string json = JsonSerializer.Serialize(_config, new JsonSerializerOptions
			{
				WriteIndented = true
			});

			File.WriteAllText(_currentFilePath, json);
            CaptureSavedConfigSnapshot();
        }

		private void SaveAs()
		{
			using SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "Archivos de configuracion (*.cfg)|*.cfg|Archivos JSON (*.json)|*.json|Todos los archivos (*.*)|*.*";
			dialog.Title = "Guardar configuracion como";

			if (dialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}

			// The path is set before SaveFile is called, so SaveFile takes the write branch
			// instead of calling SaveAs again.
			_currentFilePath = dialog.FileName;
			SaveFile();
		}

		/// <summary>
		/// Normalizing first gives the controls non-null collections and formats to bind to.
		/// </summary>
		private void PopulateFromConfig(Config config)
		{
            NormalizeConfigModel(config);
			txtConfigToken.Text = config.ConfigToken ?? "";

			numTcpSocket.Value = Clamp(numTcpSocket, config.General.TcpSocket);
            chkVerboseLogs.Checked = config.General.VerboseLogs;

			numCurrentMrn.Value = Clamp(numCurrentMrn, config.General.CurrentMRN);
			// Both send check boxes are unchecked on every load, so sending the MRN or the token
			// always needs a new, explicit choice.
			chkSendMRN.Checked = false;
			UpdateSendMrnControlState();
			chkSendConfigToken.Checked = false;
			UpdateSendConfigTokenControlState();
			numWatchdogPort.Value = Clamp(numWatchdogPort, config.General.WatchdogPort);

			LoadAlarmRecipientsToGrid(dgvAlarmasGenerales, config.General.DestinatarioAlarmasGenerales);
			LoadAlarmRecipientsToGrid(dgvAlarmasPaquetesErrados, config.General.DestinatarioAlarmasPaquetesErrados);

			// A missing email section is replaced with defaults and stored back into the config.
			// Later reads of config.Email then see the same object the controls were filled from.
			EmailSettings email = config.Email ?? new EmailSettings
			{
				Smtp = new SmtpEmailSettings(),
                Mailgun = new MailgunEmailSettings()
			};

			config.Email = email;

			chkEmailEnabled.Checked = email.Enabled;

			// SMTP maps to index 0, and every other provider maps to index 1.
			cboEmailProvider.SelectedIndex = email.Provider != EmailProviderType.SMTP ? 1 : 0;
			UpdateEmailProviderVisibility();

			if (email.Smtp != null)
			{
				txtSmtpHost.Text = email.Smtp.Host ?? "";
				numSmtpPort.Value = Clamp(numSmtpPort, email.Smtp.Port);
				txtSmtpUsername.Text = email.Smtp.Username ?? "";
				txtSmtpPassword.Text = email.Smtp.Password ?? "";
				chkSmtpSsl.Checked = email.Smtp.EnableSsl;
				txtSmtpFrom.Text = email.Smtp.From ?? "";
			}

			if (email.Mailgun != null)
			{
                NormalizeMailgunSettings(email.Mailgun);
				txtMailgunApiKey.Text = email.Mailgun.ApiKey ?? "";
				txtMailgunDomain.Text = email.Mailgun.Domain ?? "";
				txtMailgunFrom.Text = email.Mailgun.From ?? "";
			}

			numEmailMaxRetries.Value = Clamp(numEmailMaxRetries, email.MaxRetries);
			numEmailRetryDelaySeconds.Value = Clamp(numEmailRetryDelaySeconds, email.RetryDelaySeconds);
            PopulateTelegramFromConfig(config);
            PopulateWhatsAppFromConfig(config);
            PopulateDatabaseFromConfig(config);

			// The ships tree is rebuilt last, after the formats and empresa UI are refreshed,
			// because loading the selected ship's fields depends on them.
			RefreshFormatSelectors();
			UpdateAttachmentFieldsEnabled();
            RefreshEmpresaUi();
            RebuildShipsTree(config);
		}

        private void CaptureSavedConfigSnapshot()
        {
            // The serialized _config is the reference that HasUnsavedChanges compares against,
            // using ordinal comparison.
            _savedConfigSnapshot = CreateConfigSnapshot(_config);
        }

        private void OpenSettingsDialog()
        {
            using SettingsForm settingsForm = new SettingsForm();
            settingsForm.ShowDialog(this);
        }

        /// <summary>
        /// A Windows shutdown closes the form without a prompt. Any other close is cancelled if the
        /// user declines to discard changes.
        /// </summary>
        private void OnMainFormClosing(object? sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.WindowsShutDown)
            {
                return;
            }

            if (!ConfirmDiscardUnsavedChanges("salir de la aplicacion"))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// If building the snapshot throws, the method reports unsaved changes, so the user is
        /// asked instead of losing edits without warning.
        /// </summary>
        private bool HasUnsavedChanges()
        {
            try
            {
                string currentSnapshot = CreateConfigSnapshot(BuildConfigSnapshotFromUi());
                return !string.Equals(currentSnapshot, _savedConfigSnapshot, StringComparison.Ordinal);
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Uses default serializer options. Any difference in the serialized text, including
        /// property order or whitespace, counts as a change.
        /// </summary>
        private static string CreateConfigSnapshot(Config? config)
        {
            return JsonSerializer.Serialize(config);
        }

        /// <summary>
        /// The config is cloned so the check never changes _config itself. Empresa, ship and format
        /// editor fields are applied first, then the remaining UI values.
        /// </summary>
        private Config BuildConfigSnapshotFromUi()
        {
            Config snapshot = CloneConfig(_config);

            ApplySelectedEmpresaFieldsToConfig(snapshot);
            ApplySelectedShipFieldsToConfig(snapshot);
            ApplyCurrentFormatFieldsToConfig(snapshot);

            return ApplyCurrentUiValuesToConfig(snapshot);
        }

        private bool ConfirmReadFromServer()
        {
            return MessageBox.Show(
                this,
                "La configuracion actual en la aplicacion sera reemplazada por la configuracion del servidor. Desea continuar?",
                "Advertencia",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        private bool ConfirmSendToServer()
        {
            return MessageBox.Show(
                this,
                "La configuracion del servidor sera actualizada con los valores actuales de la aplicacion. Desea continuar?",
                "Confirmar envio",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        /// <summary>
        /// No prompt appears when nothing has changed. actionDescription completes the Spanish
        /// sentence after "al".
        /// </summary>
        private bool ConfirmDiscardUnsavedChanges(string actionDescription)
        {
            if (!HasUnsavedChanges())
            {
                return true;
            }

            return MessageBox.Show(
                this,
                "Hay cambios sin guardar en la configuracion actual. Si continua, esos cambios se perderan al " + actionDescription + ". Desea continuar?",
                "Cambios sin guardar",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        /// <summary>
        /// Formats are normalized first because every recipient normalization below takes
        /// config.General.Formats. Empresas are rebuilt from the existing list together with the
        /// empresa names read from ships before those names are normalized. Missing Telegram,
        /// WhatsApp and Database sections get default objects. Only ship recipient pairs are
        /// normalized with true as the third argument.
        /// </summary>
        private static void NormalizeConfigModel(Config config)
		{
			NormalizeFormats(config.General);
            config.Empresas = NormalizeEmpresas(config.Empresas, config.Ships.Select(ship => ship.Empresa));
            if (config.Telegram == null)
            {
                config.Telegram = new TelegramSettings();
            }
            NormalizeTelegramSettings(config.Telegram);
            if (config.WhatsApp == null)
            {
                config.WhatsApp = new WhatsAppSettings();
            }
            NormalizeWhatsAppSettings(config.WhatsApp);
            if (config.Database == null)
            {
                config.Database = new DatabaseSettings();
            }
            NormalizeDatabaseSettings(config.Database);

			config.General.DestinatarioAlarmasGenerales = NormalizeAlarmRecipients(config.General.DestinatarioAlarmasGenerales, config.General.Formats, false);
			config.General.DestinatarioAlarmasPaquetesErrados = NormalizeAlarmRecipients(config.General.DestinatarioAlarmasPaquetesErrados, config.General.Formats, false);
            NormalizeShipImeis(config);

            foreach (EmpresaConfig empresa in config.Empresas)
            {
                empresa.DestinatariosAlarmas = NormalizeAlarmRecipients(empresa.DestinatariosAlarmas, config.General.Formats, false);
            }

            foreach (ShipConfig ship in config.Ships)
			{
                ship.Empresa = NormalizeEmpresaName(ship.Empresa);
                ship.Dnid = NormalizeDnidValue(ship.Dnid);
                ship.MemberNumber = NormalizeMemberNumberValue(ship.MemberNumber);
				ship.ParesDestinatarios = NormalizeRecipientPairs(ship.ParesDestinatarios, config.General.Formats, true);
				ship.DestinatariosAlarmas = NormalizeAlarmRecipients(ship.DestinatariosAlarmas, config.General.Formats, false);
			}
		}

		/// <summary>
		/// When no formats list exists, the legacy Format1 to Format5 strings are migrated into it
		/// and blank ones are skipped. At least one format always results. The legacy fields are
		/// then cleared, so the migration branch is not taken again once Formats is filled.
		/// </summary>
		private static void NormalizeFormats(GeneralConfig general)
		{
			List<MessageFormat>? formats = general.Formats;

			if (formats == null || formats.Count == 0)
			{
				formats = new[]
				{
					CreateLegacyFormat(general.Format1, 1),
					CreateLegacyFormat(general.Format2, 2),
					CreateLegacyFormat(general.Format3, 3),
					CreateLegacyFormat(general.Format4, 4),
					CreateLegacyFormat(general.Format5, 5)
				}
				.Where(format => format != null)
				.Cast<MessageFormat>()
				.ToList();
			}
			else
			{
				// Null entries are dropped from an existing list.
				formats = formats.Where(format => format != null).ToList();
			}

			if (formats.Count == 0)
			{
				formats.Add(new MessageFormat
				{
					Id = CreateFormatId(),
					Name = "Formato 1"
				});
			}

			// Fills in missing ids and names and turns null text into empty strings. For example,
			// a second format with a blank name becomes "Formato 2", and a blank id gets a new
			// GUID-based id.
			for (int i = 0; i < formats.Count; i++)
			{
				MessageFormat format = formats[i];
				format.Id = string.IsNullOrWhiteSpace(format.Id) ? CreateFormatId() : format.Id.Trim();
				format.Name = string.IsNullOrWhiteSpace(format.Name) ? "Formato " + (i + 1) : format.Name.Trim();
				format.EmailSubject ??= "";
				format.Body ??= "";
				format.AttachmentFilename ??= "";
				format.AttachmentBody ??= "";
			}

			general.Formats = formats;
			general.Format1 = null;
			general.Format2 = null;
			general.Format3 = null;
			general.Format4 = null;
			general.Format5 = null;
		}

		/// <summary>
		/// The id is built from the ordinal, so migrating the same legacy slot gives the same id
		/// each time. A blank body returns null, and the caller filters that out.
		/// </summary>
		private static MessageFormat? CreateLegacyFormat(string? body, int ordinal)
		{
			if (string.IsNullOrWhiteSpace(body))
			{
				return null;
			}

			return new MessageFormat
			{
				Id = "legacy-format-" + ordinal,
				Name = "Formato " + ordinal,
				Body = body ?? ""
			};
		}

		private static string CreateFormatId()
		{
			// The "N" format gives 32 hex digits with no hyphens.
			return "format-" + Guid.NewGuid().ToString("N");
		}

		/// <summary>
		/// The editor is filled under _loadingFormat so its change handlers do not save half-loaded
		/// values. A null format clears the editor and _loadedFormatId, which turns
		/// SaveCurrentFormatFromForm into a no-op.
		/// </summary>
		private void LoadFormatToForm(MessageFormat? format)
		{
			_loadingFormat = true;
			try
			{
				if (format == null)
				{
					_loadedFormatId = null;
					cboFormat.SelectedIndex = -1;
					txtFormatName.Text = "";
					tbSubject.Text = "";
					tbFormat.Text = "";
					cbSendAttachment.Checked = false;
					tbAttachmentFilename.Text = "";
					tbAttachmentBody.Text = "";
					UpdateAttachmentFieldsEnabled();
					return;
				}

				_loadedFormatId = format.Id;
				// SelectedValue is assigned only when it differs, so no extra selection change is
				// raised.
				if (!string.Equals(cboFormat.SelectedValue as string, format.Id, StringComparison.Ordinal))
				{
					cboFormat.SelectedValue = format.Id;
				}

				// While the name is being typed, the box already holds it; assigning it again would
				// drop a trailing space and move the caret to the start.
				if (!string.Equals(txtFormatName.Text.Trim(), format.Name, StringComparison.Ordinal))
				{
					txtFormatName.Text = format.Name ?? "";
				}

				tbSubject.Text = format.EmailSubject ?? "";
				tbFormat.Text = format.Body ?? "";
				cbSendAttachment.Checked = format.SendAttachment;
				tbAttachmentFilename.Text = format.AttachmentFilename ?? "";
				tbAttachmentBody.Text = format.AttachmentBody ?? "";
				UpdateAttachmentFieldsEnabled();
			}
			finally
			{
				_loadingFormat = false;
			}
		}

		/// <summary>
		/// Writes the editor fields into the format in _config whose id is _loadedFormatId. A blank
		/// name becomes "Formato sin nombre". The method does nothing if no format is loaded or the
		/// id is not found.
		/// </summary>
		private void SaveCurrentFormatFromForm()
		{
			if (string.IsNullOrWhiteSpace(_loadedFormatId))
			{
				return;
			}

			MessageFormat? format = FindFormatById(_loadedFormatId);
			if (format == null)
			{
				return;
			}

			format.Name = string.IsNullOrWhiteSpace(txtFormatName.Text) ? "Formato sin nombre" : txtFormatName.Text.Trim();
			format.EmailSubject = tbSubject.Text ?? "";
			format.Body = tbFormat.Text ?? "";
			format.SendAttachment = cbSendAttachment.Checked;
			format.AttachmentFilename = tbAttachmentFilename.Text ?? "";
			format.AttachmentBody = tbAttachmentBody.Text ?? "";
		}

        /// <summary>
        /// Applies the same mapping to a given config, usually the snapshot clone. Its formats are
        /// normalized first so ids exist to match against.
        /// </summary>
        private void ApplyCurrentFormatFieldsToConfig(Config config)
        {
            if (string.IsNullOrWhiteSpace(_loadedFormatId))
            {
                return;
            }

            NormalizeFormats(config.General);
            MessageFormat? format = FindFormatById(config, _loadedFormatId);
            if (format == null)
            {
                return;
            }

            format.Name = string.IsNullOrWhiteSpace(txtFormatName.Text) ? "Formato sin nombre" : txtFormatName.Text.Trim();
            format.EmailSubject = tbSubject.Text ?? "";
            format.Body = tbFormat.Text ?? "";
            format.SendAttachment = cbSendAttachment.Checked;
            format.AttachmentFilename = tbAttachmentFilename.Text ?? "";
            format.AttachmentBody = tbAttachmentBody.Text ?? "";
        }

		private void UpdateAttachmentFieldsEnabled()
		{
			bool enabled = cbSendAttachment.Checked;
			tbAttachmentFilename.Enabled = enabled;
			tbAttachmentBody.Enabled = enabled;
		}

		/// <summary>
		/// The outgoing format is saved before the newly selected one is loaded. Reversing the
		/// order would lose the edits to the outgoing format.
		/// </summary>
		private void OnFormatComboBoxSelectionChanged(object? sender, EventArgs e)
		{
			if (_loadingFormat)
			{
				return;
			}

			SaveCurrentFormatFromForm();
			LoadFormatToForm(FindFormatById(cboFormat.SelectedValue as string));
		}

		private void OnFormatFieldChanged(object? sender, EventArgs e)
		{
			if (_loadingFormat)
			{
				return;
			}

			SaveCurrentFormatFromForm();
			if (sender == cbSendAttachment)
			{
				UpdateAttachmentFieldsEnabled();
			}

			// Renaming refreshes the selectors so the combo shows the new name. The loaded id is
			// passed so the same format stays selected.
			if (sender == txtFormatName)
			{
				RefreshFormatSelectors(_loadedFormatId);
			}
		}

		private void OnFormatTextBoxChanged(object? sender, EventArgs e)
		{
			OnFormatFieldChanged(sender, e);
		}

		private void SaveFormatToConfig()
		{
			SaveCurrentFormatFromForm();
		}

		/// <summary>
		/// preferredShip defaults to the current tree selection and is matched by reference. After
		/// a load creates new ShipConfig objects, it usually fails to match and the first ship is
		/// selected instead.
		/// </summary>
		private void RebuildShipsTree(Config config, ShipConfig? preferredShip = null)
		{
			if (preferredShip == null)
			{
				preferredShip = GetSelectedShipFromTree();
			}

			tvShips.BeginUpdate();
			tvShips.Nodes.Clear();

            // Empresa nodes come first, in config order. Names that repeat ignoring case, or are
            // blank, are skipped.
            Dictionary<string, TreeNode> empresaNodes = new Dictionary<string, TreeNode>(StringComparer.OrdinalIgnoreCase);

            foreach (EmpresaConfig empresa in config.Empresas)
            {
                string name = NormalizeEmpresaName(empresa.Nombre);
                if (string.IsNullOrWhiteSpace(name) || empresaNodes.ContainsKey(name))
                {
                    continue;
                }

                TreeNode empresaNode = new TreeNode(name);
                tvShips.Nodes.Add(empresaNode);
                empresaNodes[name] = empresaNode;
            }

            TreeNode? sinEmpresaNode = null;
            bool sinEmpresaAdded = false;
            TreeNode? selectedNode = null;

            // Ships are sorted case-insensitively by empresa and then by name. Each ship is placed
            // under its empresa's node.
            foreach (ShipConfig ship in config.Ships
                .OrderBy(ship => NormalizeEmpresaName(ship.Empresa), StringComparer.OrdinalIgnoreCase)
                .ThenBy(ship => ship.Nombre, StringComparer.OrdinalIgnoreCase))
			{
                string empresaName = NormalizeEmpresaName(ship.Empresa);
                TreeNode parentNode;

                if (string.IsNullOrWhiteSpace(empresaName))
                {
                    // The "(Sin empresa)" node is created and added only when the first ship
                    // without an empresa appears, so it never shows up empty.
                    if (sinEmpresaNode == null)
                    {
                        sinEmpresaNode = new TreeNode("(Sin empresa)");
                    }

                    if (!sinEmpresaAdded)
                    {
                        tvShips.Nodes.Add(sinEmpresaNode);
                        sinEmpresaAdded = true;
                    }

                    parentNode = sinEmpresaNode;
                }
                else if (!empresaNodes.TryGetValue(empresaName, out parentNode!))
                {
                    parentNode = new TreeNode(empresaName);
                    tvShips.Nodes.Add(parentNode);
                    empresaNodes[empresaName] = parentNode;
                }

                TreeNode shipNode = new TreeNode(GetShipDisplayName(ship))
				{
					Tag = ship
				};
                parentNode.Nodes.Add(shipNode);

				if (ReferenceEquals(ship, preferredShip))
				{
					selectedNode = shipNode;
				}
			}

			tvShips.EndUpdate();
			tvShips.ExpandAll();

			// AfterSelect does not fire while the Barcos tab has never been shown, so the selected
			// ship's fields are loaded here.
			if (selectedNode != null)
			{
				tvShips.SelectedNode = selectedNode;
				LoadSelectedShipToFields();
				return;
			}

			// If no preferred ship matched, the first ship node in tree order is selected. With no
			// ships at all, the fields are cleared.
			TreeNode? firstShipNode = FindFirstShipNode(tvShips.Nodes);
			if (firstShipNode != null)
			{
				tvShips.SelectedNode = firstShipNode;
				LoadSelectedShipToFields();
				return;
			}

			ClearShipFields();
		}

		#endregion
	}
}
