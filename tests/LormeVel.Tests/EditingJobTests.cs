/*
 * Drives MainForm's editing of a config. It covers saving and reopening a file, the
 * unsaved-changes check, and how the general, company, ship, recipient-pair, notification and
 * message-format fields end up in the Config that ReadConfigFromUi builds. The form's fields and
 * methods are reached by name through Field, SetField and Call. A rejected value shows up as an
 * InvalidOperationException whose message is compared word for word.
 */
using System.Text.Json;

namespace LormeVel.Tests;

public class EditingJobTests
{
    /// <summary>
    /// Gives the Config built from all the tabs, or throws InvalidOperationException with a user
    /// message when a field is invalid, as InvalidShipsStopTheSend shows.
    /// </summary>
    private static Config ReadConfigFromUi(MainForm form) => (Config)form.Call("ReadConfigFromUi")!;

    /// <summary>
    /// tvShips has one group node per company with its ship nodes below. A ship's Parent is
    /// therefore its company, or "(Sin empresa)" when it has none. Single makes a repeated ship
    /// name fail the test.
    /// </summary>
    private static TreeNode ShipNode(MainForm form, string name) =>
        form.Field<TreeView>("tvShips").Nodes.Cast<TreeNode>().SelectMany(group => group.Nodes.Cast<TreeNode>()).Single(node => node.Text == name);

    /// <summary>
    /// The renames below rely on the selected node deciding which company the name box edits.
    /// </summary>
    private static void SelectEmpresa(MainForm form, string name)
    {
        TreeView empresas = form.Field<TreeView>("tvEmpresas");
        empresas.SelectedNode = empresas.Nodes.Cast<TreeNode>().Single(node => node.Text == name);
    }

    /// <summary>
    /// What Archivo > Abrir does with the file picked in its dialog.
    /// </summary>
    private static void OpenFile(MainForm form, string path)
    {
        // The order matters. The config and path are set first, then the tabs are filled, and only
        // then is the snapshot taken. That way HasUnsavedChanges compares later edits with what
        // was just opened and reports false straight after.
        Config config = JsonSerializer.Deserialize<Config>(File.ReadAllText(path))!;
        form.SetField("_config", config);
        form.SetField("_currentFilePath", path);
        form.Call("PopulateFromConfig", config);
        form.Call("CaptureSavedConfigSnapshot");
    }

    [Fact]
    public void SaveWritesIndentedJsonThatOpensIntoEveryTab() => UiThread.Run(() =>
    {
        string path = Path.GetTempFileName();
        try
        {
            using (MainForm form = FormAccess.OpenMainForm())
            {
                // AddEmpresa creates "NuevaEmpresa" and AddShip puts the new ship under it, as the
                // reopened tree confirms.
                form.Field<NumericUpDown>("numTcpSocket").Value = 5401;
                form.Call("AddEmpresa");
                form.Call("AddShip");
                form.Field<TextBox>("txtShipNombre").Text = "Gaviota";
                form.Field<TextBox>("txtSmtpHost").Text = "smtp.example";
                form.SetField("_currentFilePath", path);
                // SaveFile writes to the path set just before, and afterwards the form counts as
                // saved.
                form.Call("SaveFile");
                Assert.False((bool)form.Call("HasUnsavedChanges")!);
            }

            string json = File.ReadAllText(path);
            // The file must begin with the general object, indented two spaces per level.
            Assert.StartsWith("{" + Environment.NewLine + "  \"general\": {", json);
            Assert.Contains("\"tcpSocket\": 5401", json);

            using MainForm reopened = FormAccess.OpenMainForm();
            OpenFile(reopened, path);
            Assert.Equal(5401m, reopened.Field<NumericUpDown>("numTcpSocket").Value);
            Assert.Equal("NuevaEmpresa", reopened.Field<TextBox>("txtEmpresaNombre").Text);
            Assert.Equal("Gaviota", reopened.Field<TextBox>("txtShipNombre").Text);
            Assert.Equal("NuevaEmpresa", ShipNode(reopened, "Gaviota").Parent.Text);
            Assert.Equal("smtp.example", reopened.Field<TextBox>("txtSmtpHost").Text);
            Assert.False((bool)reopened.Call("HasUnsavedChanges")!);

            // A config holding only format1 and format3 lists just those two in the format box and
            // shows the first one's body. The missing format2 leaves no gap.
            File.WriteAllText(path, "{\"general\":{\"format1\":\"Cuerpo uno\",\"format3\":\"Cuerpo tres\"}}");
            OpenFile(reopened, path);
            ComboBox formats = reopened.Field<ComboBox>("cboFormat");
            Assert.Equal(new[] { "Formato 1", "Formato 3" }, formats.Items.Cast<object>().Select(formats.GetItemText));
            Assert.Equal("Cuerpo uno", reopened.Field<TextBox>("tbFormat").Text);
        }
        finally
        {
            File.Delete(path);
        }

    });

    [Fact]
    public void OpenThenSaveKeepsEveryShipWithNoTabVisited() => UiThread.Run(() =>
    {
        string path = Path.GetTempFileName();
        try
        {
            using MainForm form = FormAccess.OpenMainForm();
            // The sample config is opened and saved at once, without ever selecting the ships tab.
            // Both ships, the first ship's DNID and its recipient-pair format must still reach the
            // file.
            OpenFile(form, Path.Combine(GatewayRun.SampleData, "config.json"));
            Assert.False((bool)form.Call("HasUnsavedChanges")!);

            form.SetField("_currentFilePath", path);
            form.Call("SaveFile");

            Config saved = JsonSerializer.Deserialize<Config>(File.ReadAllText(path))!;
            Assert.Equal(new[] { "Albatros", "Santa Maria, II" }, saved.Ships.Select(ship => ship.Nombre));
            Assert.Equal(("AB12", "format-reporte"), (saved.Ships[0].Dnid, saved.Ships[0].ParesDestinatarios[0].Formato));
        }
        finally
        {
            File.Delete(path);
        }
    });

    [Fact]
    public void UnsavedEditsAreAskedAboutAndNoneLetTheWindowClose() => UiThread.Run(() =>
    {
        // No using block here, because Close at the end disposes the form, which IsDisposed
        // confirms.
        MainForm form = FormAccess.OpenMainForm();
        Assert.False((bool)form.Call("HasUnsavedChanges")!);
        form.Field<TextBox>("txtConfigToken").Text = "nuevo";
        // The dirty state follows the content. Setting the token back to empty makes the form
        // clean again, so the check compares against the snapshot rather than counting edits.
        Assert.True((bool)form.Call("HasUnsavedChanges")!);

        form.Field<TextBox>("txtConfigToken").Text = string.Empty;
        Assert.False((bool)form.Call("HasUnsavedChanges")!);

        // After NewConfig the close goes through. A modal question would block the run, so
        // reaching IsDisposed shows none was asked.
        form.Call("NewConfig");
        form.Close();
        Assert.True(form.IsDisposed);
    });

    [Fact]
    public void GeneralTabValuesGoIntoTheConfig() => UiThread.Run(() =>
    {
        using MainForm form = FormAccess.OpenMainForm();
        form.Field<NumericUpDown>("numTcpSocket").Value = 5401;
        form.Field<CheckBox>("chkSendMRN").Checked = true;
        form.Field<NumericUpDown>("numCurrentMrn").Value = 9000777;
        form.Field<CheckBox>("chkVerboseLogs").Checked = false;
        form.Field<CheckBox>("chkSendConfigToken").Checked = true;
        // The surrounding spaces are trimmed, so " secreto " is read as "secreto".
        form.Field<TextBox>("txtConfigToken").Text = " secreto ";
        form.Field<NumericUpDown>("numWatchdogPort").Value = 5501;
        DataGridView general = form.Field<DataGridView>("dgvAlarmasGenerales");
        // Alarm rows hold enabled, channel and address, in that order. The channel text becomes an
        // AlarmChannel and the address is trimmed. The row with no channel is read as EMAIL.
        general.Rows.Add(true, "TELEGRAM", " -1001 ");
        general.Rows.Add(false, null, "guardia@example.com");
        form.Field<DataGridView>("dgvAlarmasPaquetesErrados").Rows.Add(true, "WHATSAPP", "+5491100000000");

        Config config = ReadConfigFromUi(form);

        Assert.Equal(5401, config.General.TcpSocket);
        Assert.Equal(9000777, config.General.CurrentMRN);
        Assert.False(config.General.VerboseLogs);
        Assert.Equal("secreto", config.ConfigToken);
        Assert.Equal(5501, config.General.WatchdogPort);
        Assert.Collection(
            config.General.DestinatarioAlarmasGenerales,
            telegram => Assert.Equal((true, AlarmChannel.TELEGRAM, "-1001"), (telegram.Enabled, telegram.Channel, telegram.Address)),
            email => Assert.Equal((false, AlarmChannel.EMAIL, "guardia@example.com"), (email.Enabled, email.Channel, email.Address)));
        Assert.Equal(AlarmChannel.WHATSAPP, Assert.Single(config.General.DestinatarioAlarmasPaquetesErrados).Channel);
    });

    [Fact]
    public void CompaniesAreAddedDuplicatedRenamedAndRemoved() => UiThread.Run(() =>
    {
        using MainForm form = FormAccess.OpenMainForm();
        // AddEmpresa creates "NuevaEmpresa" and the duplicate is "NuevaEmpresa copia". The second
        // AddEmpresa gives "NuevaEmpresa 2" because the plain name is taken.
        form.Call("AddEmpresa");
        form.Call("AddShip");
        form.Field<TextBox>("txtShipNombre").Text = "Gaviota";
        SelectEmpresa(form, "NuevaEmpresa");
        form.Field<DataGridView>("dgvEmpresaDestinatariosAlarmas").Rows.Add(true, "EMAIL", "jefe@acme.example");
        form.Call("DuplicateSelectedEmpresa");
        form.Call("AddEmpresa");

        TextBox name = form.Field<TextBox>("txtEmpresaNombre");
        SelectEmpresa(form, "NuevaEmpresa");
        name.Text = "Acme";
        // Enter in the name box applies the rename, and the ship under that company moves with it
        // to the "Acme" group.
        name.Call("OnKeyDown", new KeyEventArgs(Keys.Enter));
        Assert.Equal("Acme", ShipNode(form, "Gaviota").Parent.Text);

        SelectEmpresa(form, "NuevaEmpresa copia");
        // Names are compared ignoring case, so "acme" clashes with "Acme". The name is put back
        // afterwards so that ReadConfigFromUi can succeed.
        name.Text = "acme";
        Assert.Equal(
            "Ya existe una empresa con ese nombre.",
            Assert.Throws<InvalidOperationException>(() => form.Call("ApplySelectedEmpresaFieldsToConfig", form.Field<Config>("_config"))).Message);
        name.Text = "NuevaEmpresa copia";

        Config config = ReadConfigFromUi(form);
        Assert.Equal(new[] { "Acme", "NuevaEmpresa copia", "NuevaEmpresa 2" }, config.Empresas.Select(empresa => empresa.Nombre));
        // The duplicate keeps the alarm recipients of the company it was copied from.
        Assert.Equal("jefe@acme.example", Assert.Single(config.Empresas[1].DestinatariosAlarmas).Address);

        SelectEmpresa(form, "Acme");
        // Removing a company keeps its ships, leaving them with an empty Empresa shown under "(Sin
        // empresa)".
        form.Call("RemoveSelectedEmpresa");
        Assert.Equal("(Sin empresa)", ShipNode(form, "Gaviota").Parent.Text);
        Assert.Equal(string.Empty, Assert.Single(ReadConfigFromUi(form).Ships).Empresa);
    });

    [Fact]
    public void ShipsAreAddedEditedDuplicatedAndRemoved() => UiThread.Run(() =>
    {
        using MainForm form = FormAccess.OpenMainForm();
        form.Call("AddEmpresa");
        form.Call("AddShip");
        form.Field<TextBox>("txtShipNombre").Text = "Gaviota";
        TextBox dnid = form.Field<TextBox>("txtShipDnid");
        // The DNID box turns "gv12" into "GV12" and the member-number box turns "x37" into "3", as
        // the checks below show.
        dnid.Text = "gv12";
        TextBox member = form.Field<TextBox>("txtShipMemberNumber");
        member.Text = "x37";
        // Remitentes are one IMEI per line. A short IMEI is padded with leading zeros to 15
        // digits, so "12345" becomes "000000000012345".
        form.Field<TextBox>("txtShipRemitentes").Text = "12345" + Environment.NewLine + "300234010000009";
        form.Field<CheckBox>("chkShipAlarmaHabilitada").Checked = false;
        form.Field<NumericUpDown>("numShipTiempoAlarma").Value = 90;
        form.Field<DataGridView>("dgvShipDestinatariosAlarmas").Rows.Add(true, "EMAIL", "capitan@example.com");
        string formatId = form.Field<Config>("_config").General.Formats![0].Id;
        // The pair row stores the format's id, while its cell shows the format name, "Formato 1".
        form.Field<DataGridView>("dgvPares").Rows.Add("flota@example.com", formatId);

        Assert.Equal("GV12", dnid.Text);
        Assert.Equal("3", member.Text);
        ShipConfig ship = Assert.Single(ReadConfigFromUi(form).Ships);
        Assert.Equal(("Gaviota", "NuevaEmpresa", "GV12", (int?)3), (ship.Nombre, ship.Empresa, ship.Dnid, ship.MemberNumber));
        Assert.Equal(new[] { "000000000012345", "300234010000009" }, ship.Remitentes);
        Assert.Equal((false, 90), (ship.AlarmaHabilitada, ship.TiempoAlarma));
        Assert.Equal("capitan@example.com", Assert.Single(ship.DestinatariosAlarmas).Address);
        Assert.Equal(("flota@example.com", formatId), (ship.ParesDestinatarios[0].Email, ship.ParesDestinatarios[0].Formato));
        Assert.Equal("Formato 1", form.Field<DataGridView>("dgvPares").Rows[0].Cells[1].FormattedValue);

        // Setting an empty company value moves the ship to "(Sin empresa)" in the tree.
        form.Field<ComboBox>("cbEmpresa").SelectedValue = string.Empty;
        Assert.Equal("(Sin empresa)", ShipNode(form, "Gaviota").Parent.Text);

        // The copy is named "Copia de Gaviota" and keeps the DNID but not the IMEIs, since an IMEI
        // may belong to only one ship. RemoveSelectedShip then deletes the selected copy, leaving
        // Gaviota.
        form.Call("DuplicateSelectedShip");
        Assert.Equal("Copia de Gaviota", form.Field<TextBox>("txtShipNombre").Text);
        Assert.Equal(string.Empty, form.Field<TextBox>("txtShipRemitentes").Text);
        Assert.Equal("GV12", dnid.Text);
        form.Call("RemoveSelectedShip");
        Assert.Equal("Gaviota", Assert.Single(ReadConfigFromUi(form).Ships).Nombre);
    });

    [Fact]
    public void AFormatPickedInAPairCellIsStoredAsItsId() => UiThread.Run(() =>
    {
        using MainForm form = FormAccess.OpenMainForm();
        OpenFile(form, Path.Combine(GatewayRun.SampleData, "config.json"));
        form.Field<TabControl>("tabControl").SelectedTab = form.Field<TabPage>("tabShips");
        DataGridView pairs = form.Field<DataGridView>("dgvPares");

        // The sample's first ship's first pair is edited through the cell's combo box, with the
        // ships tab shown.
        pairs.CurrentCell = pairs.Rows[0].Cells[1];
        pairs.BeginEdit(true);
        ComboBox editor = (ComboBox)pairs.EditingControl;
        editor.SelectedIndex = editor.FindStringExact("Breve");
        // What the drop-down list raises when an item is clicked; the pick commits at once.
        editor.Call("OnSelectionChangeCommitted", EventArgs.Empty);
        // Because the pick commits at once, ReadConfigFromUi already sees "format-breve" while the
        // cell is still in edit mode. After EndEdit, ReadRecipientPairsFromGrid reads the same id.
        Assert.Equal("format-breve", ReadConfigFromUi(form).Ships[0].ParesDestinatarios[0].Formato);
        pairs.EndEdit();

        List<ParesDestinatariosEntry> read = (List<ParesDestinatariosEntry>)form.Call("ReadRecipientPairsFromGrid", pairs)!;
        Assert.Equal("format-breve", Assert.Single(read).Formato);
    });

    [Fact]
    public void NotificationSettingsGoIntoTheConfig() => UiThread.Run(() =>
    {
        using MainForm form = FormAccess.OpenMainForm();
        form.Field<CheckBox>("chkEmailEnabled").Checked = true;
        // Index 1 selects Mailgun, which enables its group and disables the SMTP group. Index 0 at
        // the end switches back.
        form.Field<ComboBox>("cboEmailProvider").SelectedIndex = 1;
        Assert.False(form.Field<GroupBox>("grpSmtp").Enabled);
        Assert.True(form.Field<GroupBox>("grpMailgun").Enabled);
        // The API key is trimmed. The domain is taken from the path of a full messages URL, giving
        // "mg.acme.example", and the Telegram base URL loses its trailing slash.
        form.Field<TextBox>("txtMailgunApiKey").Text = " key-123 ";
        form.Field<TextBox>("txtMailgunDomain").Text = "https://api.mailgun.net/v3/mg.acme.example/messages";
        form.Field<TextBox>("txtMailgunFrom").Text = "alertas@acme.example";
        form.Field<CheckBox>("chkTelegramEnabled").Checked = true;
        form.Field<TextBox>("txtTelegramBotToken").Text = "123:abc";
        form.Field<TextBox>("txtTelegramApiBaseUrl").Text = "https://api.telegram.org/";
        form.Field<CheckBox>("_chkWhatsAppEnabled").Checked = true;
        form.Field<TextBox>("_txtWhatsAppPhoneNumberId").Text = "5551234";
        form.Field<TextBox>("_txtWhatsAppNoReportTemplate").Text = "sin_reporte";

        Config config = ReadConfigFromUi(form);

        Assert.Equal(EmailProviderType.MAILGUN, config.Email!.Provider);
        Assert.Equal(("key-123", "mg.acme.example", "alertas@acme.example"), (config.Email.Mailgun!.ApiKey, config.Email.Mailgun.Domain, config.Email.Mailgun.From));
        Assert.Equal((true, "123:abc", "https://api.telegram.org"), (config.Telegram!.Enabled, config.Telegram.BotToken, config.Telegram.ApiBaseUrl));
        Assert.Equal((true, "5551234", "sin_reporte"), (config.WhatsApp!.Enabled, config.WhatsApp.PhoneNumberId, config.WhatsApp.Templates!.NoReportAlarm));

        // A Mailgun URL with no domain in its path yields "acme.example", the domain of the From
        // address.
        form.Field<TextBox>("txtMailgunDomain").Text = "https://api.mailgun.net/";
        Assert.Equal("acme.example", ReadConfigFromUi(form).Email!.Mailgun!.Domain);
        form.Field<ComboBox>("cboEmailProvider").SelectedIndex = 0;
        Assert.True(form.Field<GroupBox>("grpSmtp").Enabled);
        Assert.Equal(EmailProviderType.SMTP, ReadConfigFromUi(form).Email!.Provider);
    });

    [Fact]
    public void FormatsAreAddedRenamedEditedAndDeleted() => UiThread.Run(() =>
    {
        using MainForm form = FormAccess.OpenMainForm();
        // A ship is added first so that its recipient pair can point at the second format.
        form.Call("AddShip");
        Config config = form.Field<Config>("_config");
        string firstId = config.General.Formats![0].Id;
        form.Call("AddFormat");
        string secondId = config.General.Formats[1].Id;
        form.Field<DataGridView>("dgvPares").Rows.Add("flota@example.com", secondId);

        TextBox name = form.Field<TextBox>("txtFormatName");
        // A trailing space stays in the box while typing, so the name is not trimmed on each
        // keystroke.
        name.Text = "Alerta ";
        Assert.Equal("Alerta ", name.Text);
        name.Text = "Alerta corta";
        form.Field<TextBox>("tbSubject").Text = "%DNID %MRN";
        form.Field<TextBox>("tbFormat").Text = "Posicion %LAT %LON";
        form.Field<CheckBox>("cbSendAttachment").Checked = true;
        form.Field<TextBox>("tbAttachmentFilename").Text = "%MRN.txt";
        form.Field<TextBox>("tbAttachmentBody").Text = "%DNID;%MRN";

        MessageFormat second = ReadConfigFromUi(form).General.Formats![1];
        Assert.Equal(("Alerta corta", "%DNID %MRN", "Posicion %LAT %LON"), (second.Name, second.EmailSubject, second.Body));
        Assert.Equal((true, "%MRN.txt", "%DNID;%MRN"), (second.SendAttachment, second.AttachmentFilename, second.AttachmentBody));
        ComboBox formats = form.Field<ComboBox>("cboFormat");
        // The format box lists names, so the renamed second format shows as "Alerta corta".
        Assert.Equal(new[] { "Formato 1", "Alerta corta" }, formats.Items.Cast<object>().Select(formats.GetItemText));

        // The format removed is the second one, selected after AddFormat. The pair that used it
        // falls back to the first format's id.
        form.Call("DeleteSelectedFormat");
        Assert.Equal(firstId, Assert.Single(config.General.Formats).Id);
        Assert.Equal(firstId, Assert.Single(ReadConfigFromUi(form).Ships[0].ParesDestinatarios).Formato);
    });

    [Fact]
    public void InvalidShipsStopTheSend() => UiThread.Run(() =>
    {
        using MainForm form = FormAccess.OpenMainForm();
        form.Call("AddShip");
        TextBox name = form.Field<TextBox>("txtShipNombre");
        name.Text = " ";
        // A blank name is reported with the ship's position, counted from 1.
        Assert.Equal("El barco en la posicion 1 no tiene nombre.", Assert.Throws<InvalidOperationException>(() => ReadConfigFromUi(form)).Message);

        name.Text = "Gaviota";
        // "gv1" is upper-cased but still rejected, while the four-character "GV12" below passes.
        form.Field<TextBox>("txtShipDnid").Text = "gv1";
        Assert.StartsWith("El barco 'Gaviota' tiene un DNID invalido.", Assert.Throws<InvalidOperationException>(() => ReadConfigFromUi(form)).Message);

        form.Field<TextBox>("txtShipDnid").Text = "GV12";
        form.Field<TextBox>("txtShipRemitentes").Text = "300234010000009";
        form.Call("AddShip");
        // The second ship's IMEI has a leading zero and 16 digits. It is read as 300234010000009,
        // the first ship's IMEI, so the message names both ships, the new one being "NuevoBarco".
        form.Field<TextBox>("txtShipRemitentes").Text = "0300234010000009";
        Assert.Equal(
            "El IMEI 300234010000009 esta repetido en los barcos 'Gaviota' y 'NuevoBarco'. Cada IMEI debe pertenecer a un solo barco.",
            Assert.Throws<InvalidOperationException>(() => ReadConfigFromUi(form)).Message);

        // A Config built in code carries MemberNumber 10 straight to ValidateShipDefinitions,
        // which rejects it.
        Config config = new Config { Ships = { new ShipConfig { Nombre = "Petrel", MemberNumber = 10 } } };
        Assert.StartsWith(
            "El barco 'Petrel' tiene un numero de miembro invalido.",
            Assert.Throws<InvalidOperationException>(() => form.Call("ValidateShipDefinitions", config)).Message);
    });
}
