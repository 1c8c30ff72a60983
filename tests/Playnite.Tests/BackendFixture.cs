/*
 * Sets up a temporary folder and a two-game data file, picks a free loopback port, and starts
 * BackendService on that port with the data file. Tests read Url and Folder from it. Dispose stops
 * the service before it deletes the folder.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using DrataraBackend;

/// <summary>
/// Starts the replacement backend on a free loopback port, with two games in a data file of its own.
/// </summary>
public sealed class BackendFixture : IDisposable
{
    /// <summary>
    /// Each fixture instance gets its own new temp subdirectory, so test classes do not share
    /// install folders or data.
    /// </summary>
    public string Folder { get; } = Directory.CreateTempSubdirectory("dratara").FullName;
    /// <summary>
    /// Computed from Folder each time, so tests that rewrite the data file write the same file the
    /// service reads.
    /// </summary>
    public string DataFile => Path.Combine(Folder, "games.json");
    public string Url { get; }
    private readonly BackendService service;

    public BackendFixture()
    {
        // Two games with rom ids 7 and 8; their entry_exe and size_bytes are the values the client
        // tests check.
        File.WriteAllText(DataFile, """
            [
              { "rom_id": 7, "title": "Harbor Lights", "entry_exe": "harbor.exe", "size_bytes": 400 },
              { "rom_id": 8, "title": "Moss Engine", "entry_exe": "moss.exe", "size_bytes": 800 }
            ]
            """);
        // Binding to port 0 lets the OS choose a free port. The listener is stopped right away so
        // the service can bind that port itself.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        service = new BackendService(port, DataFile);
        // The URL ends with a slash, and this is the base URL that every client call in the tests
        // receives.
        Url = $"http://127.0.0.1:{port}/";
    }

    public void Dispose()
    {
        // The service is disposed first, so it stops before the folder holding its data file and
        // install folders is deleted.
        service.Dispose();
        Directory.Delete(Folder, true);
    }
}
