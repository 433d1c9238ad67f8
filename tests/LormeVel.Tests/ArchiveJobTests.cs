/*
 * Exercises MainForm's archive search against a running test gateway: the filters and paging shown
 * in the results grid, the checks BuildArchiveSearchRequest makes on its own, the details window
 * of one packet, and the CSV export that reads every page. The export test builds its own data
 * folder of 230 packets, so that the export spans more than one page.
 */
using System.Text.Json;

namespace LormeVel.Tests;

public class ArchiveJobTests
{
    /// <summary>
    /// The pickers hold local times. Callers pass local values, as the export test does by calling
    /// ToLocalTime on UTC instants.
    /// </summary>
    private static void SetSearchRange(MainForm form, DateTime startLocal, DateTime endLocal)
    {
        form.Field<DateTimePicker>("_databaseSearchStartPicker").Value = startLocal;
        form.Field<DateTimePicker>("_databaseSearchEndPicker").Value = endLocal;
    }

    [Fact]
    public void SearchFiltersAndPages() => UiThread.Run(async () =>
    {
        using GatewayRun gateway = new GatewayRun();
        using MainForm form = FormAccess.OpenMainForm();
        SetSearchRange(form, new DateTime(2026, 12, 7), new DateTime(2026, 12, 13));
        form.Field<TextBox>("_databaseSearchShipNameTextBox").Text = "santa";
        form.Field<NumericUpDown>("_databaseSearchPageSizeInput").Value = 3;
        form.Field<NumericUpDown>("_databaseSearchPageNumberInput").Value = 2;

        await form.CallAsync("SearchArchivedPacketsAsync");

        DataGridView grid = form.Field<DataGridView>("_databaseSearchResultsGrid");
        // With ship name "santa" and pages of 3, the status reports 8 matches in 3 pages, since (8
        // + 3 - 1) / 3 = 3. Page 2 holds the 4th to 6th matches, newest first: ids 11, 10 and 7.
        // Column 0 holds the id and column 2 the ship name.
        Assert.Equal(new object[] { 11L, 10L, 7L }, grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value));
        Assert.Equal("Santa Maria, II", grid.Rows[0].Cells[2].Value);
        Assert.Equal("Pagina 2/3 - 8 resultado(s).", form.Field<Label>("_databaseSearchStatusLabel").Text);

        form.Field<TextBox>("_databaseSearchShipNameTextBox").Text = string.Empty;
        form.Field<NumericUpDown>("_databaseSearchPageNumberInput").Value = 1;
        // The name filter is cleared and the page set back to 1 before IMEI and MRN narrow the
        // search to the single packet 13.
        form.Field<TextBox>("_databaseSearchImeiTextBox").Text = "300234010000001";
        form.Field<TextBox>("_databaseSearchMrnTextBox").Text = "9000113";
        await form.CallAsync("SearchArchivedPacketsAsync");
        Assert.Equal(13L, Assert.Single(grid.Rows.Cast<DataGridViewRow>()).Cells[0].Value);

        // Changing only the MRN leaves no match. The grid empties and the status reads "0
        // resultados." instead of the page form.
        form.Field<TextBox>("_databaseSearchMrnTextBox").Text = "9000114";
        await form.CallAsync("SearchArchivedPacketsAsync");
        Assert.Empty(grid.Rows);
        Assert.Equal("0 resultados.", form.Field<Label>("_databaseSearchStatusLabel").Text);
    });

    [Fact]
    public void SearchFiltersAreCheckedBeforeAnythingIsSent() => UiThread.Run(() =>
    {
        using MainForm form = FormAccess.OpenMainForm();
        SetSearchRange(form, new DateTime(2026, 12, 7), new DateTime(2026, 12, 13));
        form.Field<TextBox>("_databaseSearchMrnTextBox").Text = "90001a";
        Assert.Equal("El MRN debe ser numerico.", Assert.Throws<InvalidOperationException>(() => form.Call("BuildArchiveSearchRequest")).Message);

        form.Field<TextBox>("_databaseSearchMrnTextBox").Text = string.Empty;
        SetSearchRange(form, new DateTime(2026, 12, 13), new DateTime(2026, 12, 7));
        Assert.Equal(
            "La fecha/hora fin debe ser mayor o igual al inicio.",
            Assert.Throws<InvalidOperationException>(() => form.Call("BuildArchiveSearchRequest")).Message);
    });

    [Fact]
    public void PacketDetailsShowEveryField() => UiThread.Run(async () =>
    {
        using GatewayRun gateway = new GatewayRun();
        ConfigClient client = new ConfigClient();

        // Packet 16 is fetched straight through ConfigClient, without MainForm, and handed to the
        // details window.
        ArchivePacketDetails details = (await client.GetArchivePacketDetailsAsync(gateway.Connection(), 16))!;
        using ArchivePacketDetailsForm detailsForm = new ArchivePacketDetailsForm(details);
        string[] lines = detailsForm.Field<TextBox>("txtDetails").Lines;

        // The details text must hold 38 non-empty lines, written as "Name: value" as the checks
        // below show. The raw TCP message is long, so only its start is compared.
        Assert.Equal(38, lines.Count(line => line.Length > 0));
        Assert.Contains("ShipName: Albatros", lines);
        Assert.Contains("AssignedMrn: 9000116", lines);
        Assert.Contains("LocationRawHex: 03266E28392EE000000005", lines);
        Assert.Contains("PayloadHeading: 270", lines);
        Assert.StartsWith("RawTcpMessageHex: 01007501001C", lines.Single(line => line.StartsWith("RawTcpMessageHex")));
        // An id that is not in the archive gives null rather than an exception.
        Assert.Null(await client.GetArchivePacketDetailsAsync(gateway.Connection(), 999));
    });

    [Fact]
    public void ExportWalksEveryPageIntoTheCsv() => UiThread.Run(async () =>
    {
        string dataFolder = Path.Combine(Path.GetTempPath(), "lormevel-export-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dataFolder);
        File.Copy(Path.Combine(GatewayRun.SampleData, "config.json"), Path.Combine(dataFolder, "config.json"));
        DateTime first = new DateTime(2026, 12, 1, 0, 0, 0, DateTimeKind.Utc);
        // Ids 1 to 230 alternate between two ships and two IMEIs, and packet n is received n
        // minutes after midnight of 1 December UTC. Among the payload values only latitude and
        // heading are set, so the other payload columns come out empty in the CSV.
        List<ArchivePacketDetails> archive = Enumerable.Range(1, 230).Select(id => new ArchivePacketDetails
        {
            Id = id,
            ShipName = id % 2 == 0 ? "Albatros" : "Santa Maria, II",
            SenderImei = id % 2 == 0 ? "300234010000001" : "300234010000002",
            AssignedMrn = 9000000 + id,
            ReceivedUtc = first.AddMinutes(id),
            PayloadLatitude = -38.5,
            PayloadHeading = 90
        }).ToList();
        File.WriteAllText(Path.Combine(dataFolder, "archive.json"), JsonSerializer.Serialize(archive));
        try
        {
            using GatewayRun gateway = new GatewayRun(dataFolder);
            using MainForm form = FormAccess.OpenMainForm();
            // The range runs from that midnight to one day later, converted to local time for the
            // pickers, and covers all 230 packets.
            SetSearchRange(form, first.ToLocalTime(), first.AddDays(1).ToLocalTime());
            ArchivePacketSearchRequest request = (ArchivePacketSearchRequest)form.Call("BuildArchiveSearchRequest")!;

            // ReadAllArchiveSearchPagesAsync is called directly with the request built from the
            // tab, and its items feed BuildArchiveCsv.
            List<ArchivePacketSearchItem> items = await (Task<List<ArchivePacketSearchItem>>)form.Call(
                "ReadAllArchiveSearchPagesAsync", gateway.Connection(), request)!;
            string[] csv = ((string)form.Call("BuildArchiveCsv", items)!).TrimEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            // 230 distinct ids show that paging neither repeats nor drops a packet. The CSV has
            // 231 lines: the header plus one per packet.
            Assert.Equal(230, items.Select(item => item.Id).Distinct().Count());
            Assert.Equal(231, csv.Length);
            Assert.Equal("Id,ReceivedUtc,ShipName,SenderImei,AssignedMrn,PayloadTimestampUtc,Latitude,Longitude,PayloadSpeedKnots,PayloadHeading", csv[0]);
            // Rows are newest first. Packet 230 was received 230 minutes after midnight, at
            // 03:50:00, and packet 1, at 00:01:00, comes last. "Santa Maria, II" is quoted because
            // it contains a comma. The empty fields stand for the unset payload timestamp,
            // longitude and speed.
            Assert.Equal("230,2026-12-01 03:50:00,Albatros,300234010000001,9000230,,-38.5,,,90", csv[1]);
            Assert.Equal("1,2026-12-01 00:01:00,\"Santa Maria, II\",300234010000002,9000001,,-38.5,,,90", csv[230]);
            // The status label is left on the progress text of the last page read, page 2 of 2.
            Assert.Equal("Exportando pagina 2/2...", form.Field<Label>("_databaseSearchStatusLabel").Text);
        }
        finally
        {
            // The data folder is deleted even when an assertion fails.
            Directory.Delete(dataFolder, true);
        }
    });
}
