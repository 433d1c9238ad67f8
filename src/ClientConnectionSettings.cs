/*
 * Holds checked connection parameters for the configuration server and moves them to and from the
 * saved application settings. Instances cannot be changed and come only from Create. Create trims
 * and checks the address, port, response limit and timeout, throwing InvalidOperationException at
 * the first bad value. LoadFromAppSettings sends stored values through the same checks.
 * ResolveServerEndpoint later pulls the host out of whatever form the address text takes.
 */
using System;
using System.Net;
using LormeVel.Properties;

namespace LormeVel
{
    public sealed class ClientConnectionSettings
    {
        public const string DefaultServerAddress = "vms-server.example";
        public const int DefaultPort = 5700;
        /// <summary>
        /// 10 * 1024 * 1024 = 10,485,760 bytes, the default limit on one framed reply.
        /// </summary>
        public const int DefaultMaxResponseBytes = 10 * 1024 * 1024;
        public const int DefaultRequestTimeoutSeconds = 30;

        public string ServerAddress { get; }

        public int Port { get; }

        /// <summary>
        /// Null when no token was given. Create turns blank or whitespace-only input into null and
        /// trims anything else.
        /// </summary>
        public string? Token { get; }

        public int MaxResponseBytes { get; }

        public int RequestTimeoutSeconds { get; }

        public TimeSpan RequestTimeout => TimeSpan.FromSeconds(RequestTimeoutSeconds);

        private ClientConnectionSettings(string serverAddress, int port, string? token, int maxResponseBytes, int requestTimeoutSeconds)
        {
            ServerAddress = serverAddress;
            Port = port;
            Token = token;
            MaxResponseBytes = maxResponseBytes;
            RequestTimeoutSeconds = requestTimeoutSeconds;
        }

        /// <summary>
        /// Saved values pass through Create, so a bad stored value throws while loading rather than
        /// at connect time.
        /// </summary>
        public static ClientConnectionSettings LoadFromAppSettings()
        {
            Settings settings = Settings.Default;

            return Create(
                settings.ServerAddress,
                settings.ServerPort,
                settings.ConnectionToken,
                settings.MaxResponseBytes,
                settings.RequestTimeoutSeconds);
        }

        public static ClientConnectionSettings Create(
            string? serverAddress,
            int port,
            string? token,
            int maxResponseBytes,
            int requestTimeoutSeconds)
        {
            // The address is checked first, so with both a blank address and a bad port only the
            // address error is reported.
            string normalizedServerAddress = NormalizeServerAddressOrThrow(serverAddress);
            if (port < 1 || port > 65535)
            {
                throw new InvalidOperationException("El puerto del servidor debe estar entre 1 y 65535.");
            }

            if (maxResponseBytes <= 0)
            {
                throw new InvalidOperationException("El tamano maximo de respuesta debe ser mayor que cero.");
            }

            if (requestTimeoutSeconds <= 0)
            {
                throw new InvalidOperationException("El tiempo de espera debe ser mayor que cero.");
            }

            string? normalizedToken = string.IsNullOrWhiteSpace(token) ? null : token.Trim();

            return new ClientConnectionSettings(
                normalizedServerAddress,
                port,
                normalizedToken,
                maxResponseBytes,
                requestTimeoutSeconds);
        }

        public void SaveToAppSettings()
        {
            Settings settings = Settings.Default;
            settings.ServerAddress = ServerAddress;
            settings.ServerPort = Port;
            // Null is stored as an empty string, which Create turns back into null on the next
            // load.
            settings.ConnectionToken = Token ?? string.Empty;
            settings.MaxResponseBytes = MaxResponseBytes;
            settings.RequestTimeoutSeconds = RequestTimeoutSeconds;
            settings.Save();
        }

        public (string Host, int Port) ResolveServerEndpoint()
        {
            // The address text is kept as entered and the host is pulled out on each call. The
            // port always comes from Port, even when the address text carries its own port.
            return (ResolveServerHost(ServerAddress), Port);
        }

        private static string NormalizeServerAddressOrThrow(string? serverAddress)
        {
            string normalized = serverAddress?.Trim() ?? string.Empty;
            if (string.IsNullOrWhiteSpace(normalized))
            {
                throw new InvalidOperationException("La direccion o URL del servidor es obligatoria.");
            }

            // The host is thrown away here. The call only serves to raise an error for an unusable
            // address, and the trimmed text is what gets stored.
            ResolveServerHost(normalized);
            return normalized;
        }

        private static string ResolveServerHost(string serverAddress)
        {
            if (Uri.TryCreate(serverAddress, UriKind.Absolute, out Uri? serverUri) &&
                !string.IsNullOrWhiteSpace(serverUri.Host))
            {
                return serverUri.Host;
            }

            if (Uri.TryCreate("tcp://" + serverAddress, UriKind.Absolute, out Uri? tcpUri) &&
                !string.IsNullOrWhiteSpace(tcpUri.Host))
            {
                return tcpUri.Host;
            }

            // This is the last fallback, for text that neither URI form accepted. A bare IP
            // address or a recognizable host name is returned unchanged.
            if (IPAddress.TryParse(serverAddress, out _) ||
                Uri.CheckHostName(serverAddress) != UriHostNameType.Unknown)
            {
                return serverAddress;
            }

            throw new InvalidOperationException("La direccion o URL del servidor no es valida.");
        }
    }
}
