/*
 * Drives the main form's server jobs against a gateway on a loopback port that serves the sample
 * data folder, calling the same private methods the Servidor menu and the status and log tabs run.
 * Form tests go through UiThread so their awaits come back to the thread that owns the controls,
 * while the client-only tests run on the test thread. A send reads whatever the form holds, so the
 * send test first reads a config into the form.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace LormeVel.Tests;

public class ServerJobTests
{
    /// <summary>
    /// What Servidor > Leer Config. does once its question is answered.
    /// </summary>
    private static async Task ReadConfigIntoForm(MainForm form, GatewayRun gateway)
    {
        ConfigClient client = form.Field<ConfigClient>("_client");
        await client.GetConfigAsync(gateway.Connection());
        form.SetField("_config", client.LastConfig);
        // The snapshot is taken only after the controls are filled, so the config just read counts
        // as saved and HasUnsavedChanges reports false.
        form.Call("PopulateFromConfig", client.LastConfig);
        form.Call("CaptureSavedConfigSnapshot");
    }

    /// <summary>
    /// What Servidor > Enviar Config. does once its question is answered.
    /// </summary>
    private static async Task SendConfigFromForm(MainForm form, GatewayRun gateway)
    {
        // The config is built from the controls, not from _config, so edits typed into the form
        // are what the gateway receives. Each of the two check boxes separately decides whether
        // the MRN or the config token goes with it.
        Config config = (Config)form.Call("ReadConfigFromUi")!;
        await form.Field<ConfigClient>("_client").SetConfigAsync(
            gateway.Connection(),
            config,
            form.Field<CheckBox>("chkSendMRN").Checked,
            form.Field<CheckBox>("chkSendConfigToken").Checked);
    }

    [Fact]
    public void ReadConfigFillsEveryTab() => UiThread.Run(async () =>
    {
        using GatewayRun gateway = new GatewayRun();
        using MainForm form = FormAccess.OpenMainForm();

        await ReadConfigIntoForm(form, gateway);

        // These values come from the sample data folder: one company node with its two ships as
        // children, and the first ship's fields shown.
        Assert.Equal(9000119m, form.Field<NumericUpDown>("numCurrentMrn").Value);
        TreeNode empresa = Assert.Single(form.Field<TreeView>("tvShips").Nodes.Cast<TreeNode>());
        Assert.Equal("Pesquera Austral", empresa.Text);
        Assert.Equal(new[] { "Albatros", "Santa Maria, II" }, empresa.Nodes.Cast<TreeNode>().Select(node => node.Text));
        Assert.Equal("AB12", form.Field<TextBox>("txtShipDnid").Text);
        Assert.Equal("Pesquera Austral", form.Field<TextBox>("txtEmpresaNombre").Text);
        Assert.Equal("smtp.pesquera-austral.example", form.Field<TextBox>("txtSmtpHost").Text);
        Assert.Equal(2, form.Field<ComboBox>("cboFormat").Items.Count);
        Assert.Equal("Reporte", form.Field<TextBox>("txtFormatName").Text);
        Assert.False((bool)form.Call("HasUnsavedChanges")!);
    });

    [Fact]
    public void SendConfigCarriesMrnAndTokenOnlyWhenTheirBoxesAreChecked() => UiThread.Run(async () =>
    {
        using GatewayRun gateway = new GatewayRun();
        using MainForm form = FormAccess.OpenMainForm();
        await ReadConfigIntoForm(form, gateway);
        form.Field<TextBox>("txtShipNombre").Text = "Albatros II";

        // The box is checked while the new MRN 9000500 is entered and then cleared, so the first
        // send must leave the MRN out even though the form holds a different value.
        form.Field<CheckBox>("chkSendMRN").Checked = true;
        form.Field<NumericUpDown>("numCurrentMrn").Value = 9000500m;
        form.Field<CheckBox>("chkSendMRN").Checked = false;
        // A token is typed but its box stays clear, so the first send must not set a token on the
        // gateway.
        form.Field<TextBox>("txtConfigToken").Text = "secreto";
        await SendConfigFromForm(form, gateway);

        // A separate client reads back what the gateway stored, apart from anything the form
        // holds.
        ConfigClient reader = new ConfigClient();
        await reader.GetConfigAsync(gateway.Connection());
        Assert.Equal("Albatros II", reader.LastConfig!.Ships[0].Nombre);
        // The gateway still has its starting MRN 9000119 and no token, which is why this read
        // works without a token.
        Assert.Equal(9000119, reader.LastConfig.General.CurrentMRN);
        Assert.Null(reader.LastConfig.ConfigToken);

        // With both boxes checked, the second send carries MRN 9000500 and the token secreto. From
        // then on the gateway expects that token, so the read-back passes it.
        form.Field<CheckBox>("chkSendMRN").Checked = true;
        form.Field<CheckBox>("chkSendConfigToken").Checked = true;
        await SendConfigFromForm(form, gateway);

        await reader.GetConfigAsync(gateway.Connection("secreto"));
        Assert.Equal(9000500, reader.LastConfig.General.CurrentMRN);
        Assert.Equal("secreto", reader.LastConfig.ConfigToken);
    });

    [Fact]
    public void ShipStatusShowsEachShipAndTheSelectedOnesFields() => UiThread.Run(async () =>
    {
        using GatewayRun gateway = new GatewayRun();
        using MainForm form = FormAccess.OpenMainForm();

        // Called directly instead of through the tab; the detail fields end up showing the first
        // ship, Albatros, without any node being clicked.
        await form.CallAsync("RefreshShipStatusAsync");

        Assert.Equal(
            new[] { "Albatros [ALARMA]", "Santa Maria, II [OK]" },
            form.Field<TreeView>("tvShipStatus").Nodes.Cast<TreeNode>().Select(node => node.Text));
        Assert.Equal("Albatros", form.Field<TextBox>("txtShipStatusName").Text);
        Assert.Equal("ALARMA", form.Field<TextBox>("txtShipStatusCurrentState").Text);
        Assert.Equal("2026-12-12 13:13:42 UTC", form.Field<TextBox>("txtShipStatusLastReport").Text);
        Assert.Equal("2026-12-12 14:13:42 UTC", form.Field<TextBox>("txtShipStatusLastAlarm").Text);
        Assert.StartsWith("2026-12-12 13:13:42 UTC - MRN 9000116", form.Field<TextBox>("txtShipStatusRecentReports").Text);
    });

    [Fact]
    public void LogListAndPickedFile() => UiThread.Run(async () =>
    {
        using GatewayRun gateway = new GatewayRun();
        using MainForm form = FormAccess.OpenMainForm();

        await form.CallAsync("RefreshLogListAsync");
        ListBox operationLogs = form.Field<ListBox>("lstOperationLogs");
        ListBox errorLogs = form.Field<ListBox>("lstErrorLogs");
        Assert.Equal(new[] { "operacion-2026-12-11.log", "operacion-2026-12-12.log" }, operationLogs.Items.Cast<string>());
        Assert.Equal(new[] { "errores-2026-12-11.log", "errores-2026-12-12.log" }, errorLogs.Items.Cast<string>());

        TextBox content = form.Field<TextBox>("txtLogContent");
        // Setting SelectedIndex raises the list's selection handler, which loads the file without
        // this test awaiting it, so the content is polled.
        operationLogs.SelectedIndex = 0;
        await WaitUntil(() => content.Text.StartsWith("2026-12-11 06:00:02 INFO"));
        // Picking in the error list clears the selection in the operation list, which the final
        // check confirms with -1.
        errorLogs.SelectedIndex = 1;
        await WaitUntil(() => content.Text.StartsWith("2026-12-12 10:30:00 ERROR"));

        Assert.Contains(Environment.NewLine + "2026-12-12 10:31:00 WARN", content.Text);
        Assert.Equal(-1, operationLogs.SelectedIndex);
    });

    /// <summary>
    /// Waits for what an event handler started, while the UI thread keeps running.
    /// </summary>
    private static async Task WaitUntil(Func<bool> condition)
    {
        // Polls every 50 ms for up to 10 seconds. Each Task.Delay await returns to the UI thread's
        // message loop, so the handler being waited on can run in between.
        Stopwatch waited = Stopwatch.StartNew();
        while (!condition() && waited.Elapsed < TimeSpan.FromSeconds(10))
        {
            await Task.Delay(50);
        }

        // Checked once more after the loop, so a timeout fails the test instead of ending it
        // quietly.
        Assert.True(condition());
    }

    [Fact]
    public async Task WrongTokenGivesTheGatewaysMessage()
    {
        using GatewayRun gateway = new GatewayRun();
        // Writing the config back with ConfigToken filled in sets a token on the gateway, and
        // later requests must then carry it.
        ConfigClient client = new ConfigClient();
        await client.GetConfigAsync(gateway.Connection());
        client.LastConfig!.ConfigToken = "secreto";
        await client.SetConfigAsync(gateway.Connection(), client.LastConfig);

        // The request carries a different token, and the exception's message begins with the
        // gateway's refusal text.
        InvalidOperationException error = await Assert.ThrowsAsync<InvalidOperationException>(
            () => client.GetShipStatusAsync(gateway.Connection("otro")));
        Assert.StartsWith("Token invalido", error.Message);
    }

    [Fact]
    public async Task ServerThatNeverAnswersEndsInTimeout()
    {
        // Port 0 lets the system pick a free port. The listener accepts but never writes, so the
        // client can only end by its own timeout.
        TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        Task<TcpClient> accepted = silent.AcceptTcpClientAsync();
        try
        {
            // The arguments are address, port, no token, a 1024 byte reply cap and a 1 second
            // timeout. The elapsed time must then fall between 0.9 and 5 seconds.
            ClientConnectionSettings settings = ClientConnectionSettings.Create(
                "127.0.0.1", ((IPEndPoint)silent.LocalEndpoint).Port, null, 1024, 1);
            Stopwatch elapsed = Stopwatch.StartNew();

            await Assert.ThrowsAsync<TimeoutException>(() => new ConfigClient().GetConfigAsync(settings));
            Assert.InRange(elapsed.Elapsed, TimeSpan.FromSeconds(0.9), TimeSpan.FromSeconds(5));
        }
        finally
        {
            // Stopping the listener and disposing the accepted client closes both ends of the
            // connection.
            silent.Stop();
            (await accepted).Dispose();
        }
    }

    [Fact]
    public async Task ReplyLongerThanTheCapIsRefused()
    {
        using GatewayRun gateway = new GatewayRun();
        ConfigClient client = new ConfigClient();

        // A 64 byte cap is smaller than the config reply, so the length check refuses the reply
        // before any config is kept, and LastConfig stays null.
        InvalidOperationException error = await Assert.ThrowsAsync<InvalidOperationException>(
            () => client.GetConfigAsync(gateway.Connection(maxResponseBytes: 64)));
        Assert.StartsWith("Longitud de respuesta invalida", error.Message);
        Assert.Null(client.LastConfig);
    }
}
