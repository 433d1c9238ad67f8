// Stand-in for the vessel-monitoring gateway, written from ConfigClient's side of the protocol:
// per connection one request and one reply, each a 4-byte little-endian length and UTF-8 JSON.
// The data folder holds config.json (the gateway's config at start), archive.json (its archive of
// received packets) and the folders operation-logs and error-logs. A config received with
// SET_CONFIG holds while the stand-in runs; nothing is written back to the folder.
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace LormeVel.Gateway;

public sealed class GatewayServer : IDisposable
{
    private const int RecentReportCount = 5;

    private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions
    {
        PropertyNameCaseInsensitive = true
    };

    private readonly string _dataFolder;
    private readonly List<ArchivePacketDetails> _archive;
    private readonly DateTime _startedUtc = DateTime.UtcNow;
    private readonly object _sync = new object();
    private JsonObject _config;
    private TcpListener? _listener;

    public GatewayServer(string dataFolder)
    {
        _dataFolder = dataFolder;
        _config = JsonNode.Parse(File.ReadAllText(Path.Combine(dataFolder, "config.json"))) as JsonObject
            ?? throw new InvalidDataException("config.json no contiene un objeto JSON.");
        string archivePath = Path.Combine(dataFolder, "archive.json");
        _archive = File.Exists(archivePath)
            ? JsonSerializer.Deserialize<List<ArchivePacketDetails>>(File.ReadAllText(archivePath), JsonOptions) ?? new List<ArchivePacketDetails>()
            : new List<ArchivePacketDetails>();
    }

    /// <summary>
    /// Raised with "COMMAND -> STATUS" after each reply.
    /// </summary>
    public event Action<string>? RequestHandled;

    public int Port => ((IPEndPoint)(_listener ?? throw new InvalidOperationException("El gateway no fue iniciado.")).LocalEndpoint).Port;

    /// <summary>
    /// Port 0 takes a free port, which Port then tells.
    /// </summary>
    public void Start(int port)
    {
        _listener = new TcpListener(IPAddress.Loopback, port);
        _listener.Start();
        _ = AcceptLoopAsync(_listener);
    }

    public void Dispose()
    {
        _listener?.Stop();
    }

    private async Task AcceptLoopAsync(TcpListener listener)
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = await listener.AcceptTcpClientAsync();
            }
            catch (Exception ex) when (ex is ObjectDisposedException || ex is SocketException)
            {
                // Stop() ends the pending accept.
                return;
            }

            _ = ServeAsync(client);
        }
    }

    private async Task ServeAsync(TcpClient client)
    {
        using (client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                int length = BinaryPrimitives.ReadInt32LittleEndian(await ReadExactlyAsync(stream, 4));
                JsonObject request = JsonNode.Parse(Encoding.UTF8.GetString(await ReadExactlyAsync(stream, length))) as JsonObject
                    ?? throw new InvalidDataException("La solicitud no es un objeto JSON.");

                JsonObject reply = Handle(request);
                byte[] body = Encoding.UTF8.GetBytes(reply.ToJsonString());
                byte[] prefix = new byte[4];
                BinaryPrimitives.WriteInt32LittleEndian(prefix, body.Length);
                await stream.WriteAsync(prefix, 0, prefix.Length);
                await stream.WriteAsync(body, 0, body.Length);
                RequestHandled?.Invoke($"{(string?)request["cmd"]} -> {(string?)reply["status"]}");
            }
            catch (Exception ex)
            {
                RequestHandled?.Invoke("Conexion descartada: " + ex.Message);
            }
        }
    }

    private static async Task<byte[]> ReadExactlyAsync(NetworkStream stream, int length)
    {
        byte[] buffer = new byte[length];
        int offset = 0;
        while (offset < length)
        {
            int read = await stream.ReadAsync(buffer, offset, length - offset);
            if (read == 0)
            {
                throw new IOException("El cliente cerro la conexion antes de terminar la solicitud.");
            }

            offset += read;
        }

        return buffer;
    }

    private JsonObject Handle(JsonObject request)
    {
        lock (_sync)
        {
            string? configToken = (string?)_config["configToken"];
            if (!string.IsNullOrEmpty(configToken) && !string.Equals((string?)request["token"], configToken, StringComparison.Ordinal))
            {
                return Error("Token invalido: el token de conexion no coincide con el del Gateway.");
            }

            string command = (string?)request["cmd"] ?? string.Empty;
            switch (command)
            {
                case "GET_CONFIG":
                    return Ok("config", _config.DeepClone());
                case "SET_CONFIG":
                    return SetConfig(request["config"] as JsonObject);
                case "GET_LOG_LIST":
                    return Ok(
                        "operationLogFiles", new JsonArray(ListLogFiles("operation-logs").Select(name => (JsonNode?)name).ToArray()),
                        "errorLogFiles", new JsonArray(ListLogFiles("error-logs").Select(name => (JsonNode?)name).ToArray()));
                case "GET_LOG_FILE":
                    return GetLogFile((string?)request["logFileName"]);
                case "GET_SHIP_STATUS":
                    return Ok("shipStatuses", JsonSerializer.SerializeToNode(BuildShipStatuses(DateTime.UtcNow)));
                case "SEARCH_ARCHIVE_PACKETS":
                    return Ok("archiveSearchPage", JsonSerializer.SerializeToNode(Search(request["archiveSearch"]?.Deserialize<ArchivePacketSearchRequest>(JsonOptions) ?? new ArchivePacketSearchRequest())));
                case "GET_ARCHIVE_PACKET_DETAILS":
                    long? id = (long?)request["archivePacketId"];
                    ArchivePacketDetails? details = _archive.FirstOrDefault(packet => packet.Id == id);
                    return Ok("archivePacketDetails", details == null ? null : JsonSerializer.SerializeToNode(details));
                default:
                    return Error("Comando desconocido: " + command);
            }
        }
    }

    /// <summary>
    /// A config that leaves out configToken or general.currentMRN keeps the gateway's value.
    /// </summary>
    private JsonObject SetConfig(JsonObject? received)
    {
        if (received == null)
        {
            return Error("La solicitud no trae configuracion.");
        }

        JsonObject config = (JsonObject)received.DeepClone();
        if (!config.ContainsKey("configToken"))
        {
            config["configToken"] = _config["configToken"]?.DeepClone();
        }

        if (config["general"] is JsonObject general && !general.ContainsKey("currentMRN"))
        {
            general["currentMRN"] = _config["general"]?["currentMRN"]?.DeepClone();
        }

        _config = config;
        return Ok();
    }

    private List<string> ListLogFiles(string folderName)
    {
        string folder = Path.Combine(_dataFolder, folderName);
        return Directory.Exists(folder)
            ? Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal).ToList()
            : new List<string>();
    }

    /// <summary>
    /// Only a name from the two lists is read, so no other file of the machine can be asked for.
    /// </summary>
    private JsonObject GetLogFile(string? fileName)
    {
        foreach (string folderName in new[] { "operation-logs", "error-logs" })
        {
            if (fileName != null && ListLogFiles(folderName).Contains(fileName))
            {
                return Ok("logFileName", fileName, "logContent", File.ReadAllText(Path.Combine(_dataFolder, folderName, fileName)));
            }
        }

        return Error($"El log '{fileName}' no existe en el Gateway.");
    }

    /// <summary>
    /// A ship's last report is its newest archived packet from one of its sender IMEIs. It is in
    /// alarm when its alarm is on and no report came within its alarm minutes, counted from the
    /// stand-in's start when it has none; the alarm was raised when those minutes ran out.
    /// </summary>
    private List<ShipStatusItem> BuildShipStatuses(DateTime nowUtc)
    {
        Config config = _config.Deserialize<Config>(JsonOptions) ?? new Config();
        List<ShipStatusItem> statuses = new List<ShipStatusItem>();
        foreach (ShipConfig ship in config.Ships)
        {
            List<string> remitentes = ship.Remitentes ?? new List<string>();
            List<ArchivePacketDetails> reports = _archive
                .Where(packet => packet.SenderImei != null && remitentes.Contains(packet.SenderImei))
                .OrderByDescending(packet => packet.ReceivedUtc)
                .ToList();
            ArchivePacketDetails? last = reports.FirstOrDefault();
            DateTime quietSinceUtc = last?.ReceivedUtc ?? _startedUtc;
            DateTime alarmDueUtc = quietSinceUtc.AddMinutes(ship.TiempoAlarma);
            bool inAlarm = ship.AlarmaHabilitada && nowUtc > alarmDueUtc;

            statuses.Add(new ShipStatusItem
            {
                ShipKey = ship.Nombre,
                ShipName = ship.Nombre,
                Dnid = ship.Dnid,
                Remitentes = remitentes,
                AlarmEnabled = ship.AlarmaHabilitada,
                AlarmMinutes = ship.TiempoAlarma,
                IsInAlarm = inAlarm,
                MonitoringStartedUtc = _startedUtc,
                LastValidReportReceivedUtc = last?.ReceivedUtc,
                LastPayloadTimestampUtc = last?.PayloadTimestampUtc,
                LastSenderImei = last?.SenderImei,
                RecentReports = reports.Take(RecentReportCount).Select(DescribeReport).ToList(),
                LastAlarmRaisedUtc = inAlarm ? alarmDueUtc : null
            });
        }

        return statuses;
    }

    private static string DescribeReport(ArchivePacketDetails packet)
    {
        return string.Format(
            System.Globalization.CultureInfo.InvariantCulture,
            "{0:yyyy-MM-dd HH:mm:ss} UTC - MRN {1} - IMEI {2} - {3:0.00000}, {4:0.00000} - {5} nudos",
            packet.ReceivedUtc,
            packet.AssignedMrn,
            packet.SenderImei,
            packet.PayloadLatitude,
            packet.PayloadLongitude,
            packet.PayloadSpeedKnots);
    }

    /// <summary>
    /// Received time within [StartUtc, EndUtc], ship name containing the text in any case, and the
    /// exact sender IMEI and MRN when given; newest first, cut to the requested page.
    /// </summary>
    private ArchivePacketSearchPage Search(ArchivePacketSearchRequest search)
    {
        IEnumerable<ArchivePacketDetails> matches = _archive
            .Where(packet => packet.ReceivedUtc >= search.StartUtc.ToUniversalTime() && packet.ReceivedUtc <= search.EndUtc.ToUniversalTime());
        if (!string.IsNullOrWhiteSpace(search.ShipName))
        {
            matches = matches.Where(packet => (packet.ShipName ?? string.Empty).IndexOf(search.ShipName.Trim(), StringComparison.OrdinalIgnoreCase) >= 0);
        }

        if (!string.IsNullOrWhiteSpace(search.SenderImei))
        {
            matches = matches.Where(packet => string.Equals(packet.SenderImei, search.SenderImei.Trim(), StringComparison.Ordinal));
        }

        if (search.AssignedMrn.HasValue)
        {
            matches = matches.Where(packet => packet.AssignedMrn == search.AssignedMrn);
        }

        List<ArchivePacketDetails> found = matches.OrderByDescending(packet => packet.ReceivedUtc).ThenByDescending(packet => packet.Id).ToList();
        int pageSize = Math.Max(1, search.PageSize);
        int pageNumber = Math.Max(1, search.PageNumber);
        return new ArchivePacketSearchPage
        {
            TotalCount = found.Count,
            PageNumber = pageNumber,
            TotalPages = (found.Count + pageSize - 1) / pageSize,
            Items = found
                .Skip((pageNumber - 1) * pageSize)
                .Take(pageSize)
                .Select(packet => new ArchivePacketSearchItem
                {
                    Id = packet.Id,
                    ReceivedUtc = packet.ReceivedUtc,
                    ShipName = packet.ShipName,
                    SenderImei = packet.SenderImei ?? string.Empty,
                    AssignedMrn = packet.AssignedMrn,
                    PayloadTimestampUtc = packet.PayloadTimestampUtc,
                    Latitude = packet.PayloadLatitude,
                    Longitude = packet.PayloadLongitude,
                    PayloadSpeedKnots = packet.PayloadSpeedKnots,
                    PayloadHeading = packet.PayloadHeading
                })
                .ToList()
        };
    }

    private static JsonObject Ok(params object?[] fields)
    {
        JsonObject reply = new JsonObject { ["status"] = "OK", ["message"] = null };
        for (int i = 0; i < fields.Length; i += 2)
        {
            reply[(string)fields[i]!] = fields[i + 1] switch
            {
                JsonNode node => node,
                string text => text,
                _ => null
            };
        }

        return reply;
    }

    private static JsonObject Error(string message)
    {
        return new JsonObject { ["status"] = "ERROR", ["message"] = message };
    }
}
