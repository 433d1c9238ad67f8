/*
 * Talks to the configuration server over TCP, opening one connection per request. Each public
 * method builds a Request holding a command name and the settings' token, sends it through
 * SendAsync, and throws InvalidOperationException with the server's message unless the reply
 * status is OK, compared ignoring case. SendAsync resolves the endpoint and writes a 4-byte
 * little-endian length followed by UTF-8 JSON. It then reads a reply framed the same way and
 * deserializes it, with all of this under one timeout taken from the settings. Only GetConfigAsync
 * keeps state, storing the fetched configuration in LastConfig.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace LormeVel
{
    public sealed class ConfigClient
    {
        /// <summary>
        /// Shared by requests, replies and the config payload. Reply properties match names
        /// ignoring case, and nulls are written because the default ignore rule is kept.
        /// </summary>
        private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true,
            WriteIndented = true
        };

        /// <summary>
        /// Set only after a GET_CONFIG reply that is OK and carries a config. A failed call leaves
        /// the earlier value in place.
        /// </summary>
        public Config? LastConfig { get; private set; }

        public async Task GetConfigAsync(ClientConnectionSettings connectionSettings)
        {
            Request request = new Request
            {
                Cmd = "GET_CONFIG",
                Token = connectionSettings.Token
            };

            Response response = await SendAsync<Response>(connectionSettings, request);
            // Response.Status defaults to ERROR, so a reply without a status field counts as a
            // failure.
            if (!string.Equals(response.Status, "OK", StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(response.Message ?? "Fallo al obtener la configuracion.");
            }

            // An OK reply without a config is still an error, so LastConfig is never set to null
            // here.
            if (response.Config == null)
            {
                throw new InvalidOperationException("GET_CONFIG returned no config.");
            }

            LastConfig = response.Config;
        }

        /// <summary>
        /// The two flags let the caller drop the config token and the current MRN from what is
        /// sent, as CreateConfigPayload shows. By default everything is sent.
        /// </summary>
        public async Task SetConfigAsync(
            ClientConnectionSettings connectionSettings,
            Config config,
            bool includeCurrentMrn = true,
            bool includeConfigToken = true)
        {
            Request request = new Request
            {
                Cmd = "SET_CONFIG",
                Token = connectionSettings.Token,
                Config = CreateConfigPayload(config, includeCurrentMrn, includeConfigToken)
            };

            Response response = await SendAsync<Response>(connectionSettings, request);
            if (!string.Equals(response.Status, "OK", StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(response.Message ?? "Fallo al enviar la configuracion.");
            }
        }

        public async Task<LogListResponse> GetLogListAsync(ClientConnectionSettings connectionSettings)
        {
            Request request = new Request
            {
                Cmd = "GET_LOG_LIST",
                Token = connectionSettings.Token
            };

            Response response = await SendAsync<Response>(connectionSettings, request);
            if (!string.Equals(response.Status, "OK", StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(response.Message ?? "Fallo al obtener la lista de logs.");
            }

            // Missing lists are replaced with empty ones, so callers can loop over them without
            // null checks.
            return new LogListResponse
            {
                OperationLogFiles = response.OperationLogFiles ?? new List<string>(),
                ErrorLogFiles = response.ErrorLogFiles ?? new List<string>()
            };
        }

        public async Task<string> GetLogFileAsync(ClientConnectionSettings connectionSettings, string logFileName)
        {
            Request request = new Request
            {
                Cmd = "GET_LOG_FILE",
                Token = connectionSettings.Token,
                LogFileName = logFileName
            };

            Response response = await SendAsync<Response>(connectionSettings, request);
            if (!string.Equals(response.Status, "OK", StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(response.Message ?? "Fallo al obtener el contenido del log.");
            }

            // An OK reply without content gives an empty string, which looks the same as an empty
            // log file.
            return response.LogContent ?? string.Empty;
        }

        public async Task<List<ShipStatusItem>> GetShipStatusAsync(ClientConnectionSettings connectionSettings)
        {
            Request request = new Request
            {
                Cmd = "GET_SHIP_STATUS",
                Token = connectionSettings.Token
            };

            Response response = await SendAsync<Response>(connectionSettings, request);
            if (!string.Equals(response.Status, "OK", StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(response.Message ?? "Fallo al obtener el estado de los barcos.");
            }

            // A missing list becomes an empty one, as in GetLogListAsync.
            return response.ShipStatuses ?? new List<ShipStatusItem>();
        }

        public async Task<ArchivePacketSearchPage> SearchArchivePacketsAsync(
            ClientConnectionSettings connectionSettings,
            ArchivePacketSearchRequest archiveSearch)
        {
            Request request = new Request
            {
                Cmd = "SEARCH_ARCHIVE_PACKETS",
                Token = connectionSettings.Token,
                ArchiveSearch = archiveSearch
            };

            Response response = await SendAsync<Response>(connectionSettings, request);
            if (!string.Equals(response.Status, "OK", StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(response.Message ?? "Fallo al buscar paquetes archivados.");
            }

            // A missing page becomes a new ArchivePacketSearchPage rather than null.
            return response.ArchiveSearchPage ?? new ArchivePacketSearchPage();
        }

        public async Task<ArchivePacketDetails?> GetArchivePacketDetailsAsync(
            ClientConnectionSettings connectionSettings,
            long archivePacketId)
        {
            Request request = new Request
            {
                Cmd = "GET_ARCHIVE_PACKET_DETAILS",
                Token = connectionSettings.Token,
                ArchivePacketId = archivePacketId
            };

            Response response = await SendAsync<Response>(connectionSettings, request);
            if (!string.Equals(response.Status, "OK", StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(response.Message ?? "Fallo al obtener el detalle del paquete archivado.");
            }

            // Unlike the other calls, a missing details object is passed through as null, so
            // callers must handle an OK reply that carries nothing.
            return response.ArchivePacketDetails;
        }

        /// <summary>
        /// The endpoint is resolved before the try block, so a bad address surfaces as
        /// InvalidOperationException and is never turned into a timeout.
        /// </summary>
        private static async Task<TResponse> SendAsync<TResponse>(ClientConnectionSettings connectionSettings, Request request)
        {
            (string serverHost, int serverPort) = connectionSettings.ResolveServerEndpoint();
            using CancellationTokenSource timeoutCts = new CancellationTokenSource(connectionSettings.RequestTimeout);
            // One timeout covers connect, write and the whole read. With 30 s, for example, a
            // connect that takes 25 s leaves 5 s for everything else.
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    // A new TcpClient is opened for each request and disposed on return, so
                    // nothing is shared between calls.
                    await client.ConnectAsync(serverHost, serverPort, timeoutCts.Token);
                    using NetworkStream stream = client.GetStream();

                    string requestJson = JsonSerializer.Serialize(request, JsonOptions);
                    byte[] jsonBytes = Encoding.UTF8.GetBytes(requestJson);

                    byte[] lengthBuffer = new byte[4];
                    // The prefix counts encoded UTF-8 bytes, not characters. A 120-character
                    // request containing one two-byte character is sent with length 121.
                    BinaryPrimitives.WriteInt32LittleEndian(lengthBuffer, jsonBytes.Length);
                    await stream.WriteAsync(lengthBuffer, timeoutCts.Token);
                    await stream.WriteAsync(jsonBytes, timeoutCts.Token);
                    await stream.FlushAsync(timeoutCts.Token);

                    byte[] responseBytes = await ReadLengthPrefixedAsync(
                        stream,
                        connectionSettings.MaxResponseBytes,
                        timeoutCts.Token);

                    // A reply that is the JSON literal null deserializes to null and is rejected.
                    // Malformed JSON throws JsonException, which is not caught here.
                    return JsonSerializer.Deserialize<TResponse>(Encoding.UTF8.GetString(responseBytes), JsonOptions)
                        ?? throw new InvalidOperationException("La respuesta deserializada es nula.");
                }
            }
            catch (OperationCanceledException) when (timeoutCts.IsCancellationRequested)
            {
                // The when filter converts only cancellations caused by this timeout. Refused
                // connections, end-of-stream IOException and other failures propagate unchanged.
                throw new TimeoutException($"La operacion excedio el tiempo de espera configurado ({connectionSettings.RequestTimeoutSeconds} s).");
            }
        }

        private static JsonObject CreateConfigPayload(Config config, bool includeCurrentMrn, bool includeConfigToken)
        {
            // The config is serialized to a mutable node tree, so entries can be removed before
            // sending without touching the Config object.
            JsonObject payload = JsonSerializer.SerializeToNode(config, JsonOptions) as JsonObject
                ?? throw new InvalidOperationException("No se pudo serializar la configuracion.");

            // Keys are removed by exact JSON name. If Config serializes under other names or the
            // key is absent, nothing is removed.
            if (!includeConfigToken)
            {
                payload.Remove("configToken");
            }

            // currentMRN is removed only when general exists and is a JSON object. Otherwise the
            // payload is left as it is.
            if (!includeCurrentMrn && payload["general"] is JsonObject general)
            {
                general.Remove("currentMRN");
            }

            return payload;
        }

        private static async Task<byte[]> ReadLengthPrefixedAsync(
            NetworkStream stream,
            int maxMessageBytes,
            CancellationToken cancellationToken)
        {
            // The first 4 bytes give the body length in little-endian order. For example, 10 00 00
            // 00 means 16 bytes.
            byte[] lengthBytes = await ReadExactlyAsync(stream, 4, cancellationToken);
            int messageLength = BinaryPrimitives.ReadInt32LittleEndian(lengthBytes);
            // Zero, negative and over-limit lengths are rejected before allocating, so the buffer
            // below never exceeds MaxResponseBytes.
            if (messageLength <= 0 || messageLength > maxMessageBytes)
            {
                throw new InvalidOperationException($"Longitud de respuesta invalida: {messageLength}");
            }

            return await ReadExactlyAsync(stream, messageLength, cancellationToken);
        }

        private static async Task<byte[]> ReadExactlyAsync(NetworkStream stream, int length, CancellationToken cancellationToken)
        {
            byte[] buffer = new byte[length];
            int offset = 0;
            // ReadAsync can return fewer bytes than requested, so reading repeats into the
            // remaining slice until length bytes have arrived.
            while (offset < length)
            {
                int read = await stream.ReadAsync(buffer.AsMemory(offset, length - offset), cancellationToken);
                // Zero bytes means the peer closed the stream. Without this check the loop would
                // never end.
                if (read == 0)
                {
                    throw new IOException("Se alcanzo un fin de flujo inesperado al leer la respuesta.");
                }

                offset += read;
            }

            return buffer;
        }

        /// <summary>
        /// Every field is always serialized, and unset ones go out as JSON null, because
        /// JsonOptions does not skip nulls.
        /// </summary>
        private sealed class Request
        {
            [JsonPropertyName("cmd")]
            public string Cmd { get; set; } = "";

            [JsonPropertyName("token")]
            public string? Token { get; set; }

            [JsonPropertyName("config")]
            public JsonNode? Config { get; set; }

            [JsonPropertyName("logFileName")]
            public string? LogFileName { get; set; }

            [JsonPropertyName("archiveSearch")]
            public ArchivePacketSearchRequest? ArchiveSearch { get; set; }

            [JsonPropertyName("archivePacketId")]
            public long? ArchivePacketId { get; set; }
        }

        /// <summary>
        /// One reply shape serves all commands, and each caller reads only the fields its command
        /// fills.
        /// </summary>
        private sealed class Response
        {
            [JsonPropertyName("status")]
            public string Status { get; set; } = "ERROR";

            [JsonPropertyName("message")]
            public string? Message { get; set; }

            [JsonPropertyName("config")]
            public Config? Config { get; set; }

            [JsonPropertyName("operationLogFiles")]
            public List<string>? OperationLogFiles { get; set; }

            [JsonPropertyName("errorLogFiles")]
            public List<string>? ErrorLogFiles { get; set; }

            [JsonPropertyName("logFileName")]
            public string? LogFileName { get; set; }

            [JsonPropertyName("logContent")]
            public string? LogContent { get; set; }

            [JsonPropertyName("shipStatuses")]
            public List<ShipStatusItem>? ShipStatuses { get; set; }

            [JsonPropertyName("archiveSearchPage")]
            public ArchivePacketSearchPage? ArchiveSearchPage { get; set; }

            [JsonPropertyName("archivePacketDetails")]
            public ArchivePacketDetails? ArchivePacketDetails { get; set; }
        }
    }

    /// <summary>
    /// Lists here are never null, because GetLogListAsync fills them from the nullable reply lists.
    /// </summary>
    public sealed class LogListResponse
    {
        public List<string> OperationLogFiles { get; set; } = new List<string>();

        public List<string> ErrorLogFiles { get; set; } = new List<string>();
    }

    /// <summary>
    /// One ship's monitoring state from GET_SHIP_STATUS, with each property mapped to its JSON key
    /// by JsonPropertyName.
    /// </summary>
    public sealed class ShipStatusItem
    {
        [JsonPropertyName("shipKey")]
        public string ShipKey { get; set; } = "";

        [JsonPropertyName("shipName")]
        public string ShipName { get; set; } = "";

        [JsonPropertyName("dnid")]
        public string Dnid { get; set; } = "";

        [JsonPropertyName("remitentes")]
        public List<string> Remitentes { get; set; } = new List<string>();

        [JsonPropertyName("alarmEnabled")]
        public bool AlarmEnabled { get; set; }

        [JsonPropertyName("alarmMinutes")]
        public int AlarmMinutes { get; set; }

        [JsonPropertyName("isInAlarm")]
        public bool IsInAlarm { get; set; }

        /// <summary>
        /// This timestamp is not nullable, so a missing key leaves DateTime.MinValue, while the
        /// nullable timestamps below stay null.
        /// </summary>
        [JsonPropertyName("monitoringStartedUtc")]
        public DateTime MonitoringStartedUtc { get; set; }

        [JsonPropertyName("lastValidReportReceivedUtc")]
        public DateTime? LastValidReportReceivedUtc { get; set; }

        [JsonPropertyName("lastPayloadTimestampUtc")]
        public DateTime? LastPayloadTimestampUtc { get; set; }

        [JsonPropertyName("lastSenderImei")]
        public string? LastSenderImei { get; set; }

        [JsonPropertyName("recentReports")]
        public List<string> RecentReports { get; set; } = new List<string>();

        [JsonPropertyName("lastAlarmRaisedUtc")]
        public DateTime? LastAlarmRaisedUtc { get; set; }
    }
}
