using System.Net;
using System.Net.Sockets;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

/// <summary>
/// Starts the check-service replacement once on a free loopback port and points CRPT_CHECK_URL
/// at it, as a run of the app would.
/// </summary>
public static class CheckServiceStandIn
{
    private static readonly Lazy<string> url = new(() =>
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        CheckService.CheckServer.Start(port, Path.Combine(AppContext.BaseDirectory, "codes.json"));
        string address = $"http://127.0.0.1:{port}/mobile/check";
        Environment.SetEnvironmentVariable("CRPT_CHECK_URL", address);
        return address;
    });

    public static string Url => url.Value;
}
