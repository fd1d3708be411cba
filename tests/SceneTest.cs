using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// The scene and the singletons are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test is a new run of a release build, its log captured.</summary>
public abstract class SceneTest : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected SceneTest()
    {
        Host.Clear();
        Application.identifier = "com.example.runner";
        Application.platform = RuntimePlatform.Android;
        Debug.isDebugBuild = false;
        Console.SetOut(log);
    }

    public void Dispose() => Console.SetOut(console);

    protected string Log => log.ToString();

    protected int Count(string text) => Log.Split(text).Length - 1;

    protected static void Frames(int count, float deltaTime = 0.5f)
    {
        for (int i = 0; i < count; i++) Host.Frame(deltaTime);
    }

    /// <summary>Frames in real time, for a download.</summary>
    protected static void FramesUntil(Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++)
        {
            Host.Frame(0.02f);
            Thread.Sleep(10);
        }
    }
}

/// <summary>An HTTP server on 127.0.0.1 that serves Pages by URL, else 404. http_proxy points at
/// it, so a URL fixed in the code reaches it and nothing leaves this machine.</summary>
static class LocalServer
{
    public static readonly Dictionary<string, string> Pages = new Dictionary<string, string>();
    public static readonly string Address;

    static LocalServer()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
        Environment.SetEnvironmentVariable("http_proxy", Address);
        new Thread(() => { while (true) Serve(listener.AcceptTcpClient()); }) { IsBackground = true }.Start();
    }

    static void Serve(TcpClient client)
    {
        using (client)
        {
            var stream = client.GetStream();
            var reader = new StreamReader(stream);
            var url = reader.ReadLine().Split(' ')[1];
            while (reader.ReadLine() is string line && line != "") { }
            var found = Pages.TryGetValue(url.StartsWith("/") ? Address + url : url, out var page);
            var body = Encoding.UTF8.GetBytes(page ?? "");
            stream.Write(Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") +
                "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
            stream.Write(body);
        }
    }
}
