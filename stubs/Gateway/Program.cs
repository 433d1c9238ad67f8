// Stand-in for the vessel-monitoring gateway, which cannot be had here. It serves the program's
// TCP protocol on 127.0.0.1 from the files of a data folder; see GatewayServer.
namespace LormeVel.Gateway;

internal static class Program
{
    private static int Main(string[] args)
    {
        int port = ClientConnectionSettings.DefaultPort;
        string dataFolder = Path.Combine(AppContext.BaseDirectory, "data");
        for (int i = 0; i < args.Length; i += 2)
        {
            string? value = i + 1 < args.Length ? args[i + 1] : null;
            if (args[i] == "--port" && int.TryParse(value, out int parsedPort))
            {
                port = parsedPort;
            }
            else if (args[i] == "--data" && value != null)
            {
                dataFolder = value;
            }
            else
            {
                Console.Error.WriteLine("Uso: LormeVel.Gateway [--port 5700] [--data carpeta]");
                return 2;
            }
        }

        using GatewayServer server = new GatewayServer(dataFolder);
        server.RequestHandled += line => Console.WriteLine(line);
        server.Start(port);
        Console.WriteLine($"Gateway de prueba escuchando en 127.0.0.1:{server.Port} (datos: {Path.GetFullPath(dataFolder)})");
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }
}
