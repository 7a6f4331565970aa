/*
 * Stand-in for the content server the scripts read their texts from: a small HTTP server bound
 * to 127.0.0.1 that answers GET /ar/main.txt with a text file, read anew on each request. Reached
 * as a proxy (http_proxy), so it takes absolute request targets too.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

public class ContentServer
{
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    readonly string file;

    public ContentServer(string file)
    {
        this.file = file;
        listener.Start();
    }

    public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

    public void Serve()
    {
        while (true)
        {
            using var client = listener.AcceptTcpClient();
            try { Answer(client.GetStream()); }
            catch (IOException) { }
        }
    }

    void Answer(NetworkStream stream)
    {
        var reader = new StreamReader(stream, Encoding.ASCII);
        var request = (reader.ReadLine() ?? "").Split(' ');
        while (!string.IsNullOrEmpty(reader.ReadLine())) { }
        var found = request.Length == 3 && request[0] == "GET" && new Uri(new Uri("http://localhost"), request[1]).AbsolutePath == "/ar/main.txt";
        var body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("not found\n");
        var head = $"HTTP/1.1 {(found ? "200 OK" : "404 Not Found")}\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n";
        stream.Write(Encoding.ASCII.GetBytes(head));
        stream.Write(body);
    }

    // Prints the port it took, then serves until killed.
    static void Main(string[] args)
    {
        var server = new ContentServer(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "main.txt"));
        Console.WriteLine(server.Port);
        server.Serve();
    }
}
