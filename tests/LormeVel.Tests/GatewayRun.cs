using LormeVel.Gateway;
using LormeVel.Properties;

namespace LormeVel.Tests;

/// <summary>
/// A gateway stand-in on a free loopback port, with the program's settings pointed at it the way
/// Servidor > Ajustes does (in memory only).
/// </summary>
internal sealed class GatewayRun : IDisposable
{
    public static readonly string SampleData = Path.Combine(AppContext.BaseDirectory, "data");

    private readonly GatewayServer _server;

    public GatewayRun(string? dataFolder = null)
    {
        _server = new GatewayServer(dataFolder ?? SampleData);
        _server.Start(0);
        Settings.Default.ServerAddress = "127.0.0.1";
        Settings.Default.ServerPort = _server.Port;
        Settings.Default.ConnectionToken = string.Empty;
        Settings.Default.MaxResponseBytes = ClientConnectionSettings.DefaultMaxResponseBytes;
        Settings.Default.RequestTimeoutSeconds = 10;
    }

    public ClientConnectionSettings Connection(string? token = null, int maxResponseBytes = ClientConnectionSettings.DefaultMaxResponseBytes)
    {
        return ClientConnectionSettings.Create("127.0.0.1", _server.Port, token, maxResponseBytes, 10);
    }

    public void Dispose()
    {
        _server.Dispose();
    }
}
