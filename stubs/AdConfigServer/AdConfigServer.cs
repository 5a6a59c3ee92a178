// Stand-in for the ad-config server (AppConst.AdUrl): on 127.0.0.1 it answers any GET, the
// game's proxied one included, with the Base64 of the UTF-8 JSON of the AdInfo it is given.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public static class AdConfigServer
{
    // Usage: AdConfigServer ADINFO_JSON|FILE [PORT]; serves until stopped.
    public static void Main(string[] args)
    {
        if (args.Length == 0) { Console.Error.WriteLine("usage: AdConfigServer '{\"showInters\":false}'|FILE [PORT]"); return; }
        string json = File.Exists(args[0]) ? File.ReadAllText(args[0]) : args[0];
        TcpListener server = Start(json, args.Length > 1 ? int.Parse(args[1]) : 0);
        Console.WriteLine("Ad-config server on http://127.0.0.1:" + Port(server) + "/ answers " + json);
        Task.Delay(-1).Wait();
    }

    // Listens on 127.0.0.1 (port 0 picks a free one) and answers in the background until Stop().
    public static TcpListener Start(string json, int port = 0)
    {
        var server = new TcpListener(IPAddress.Loopback, port);
        server.Start();
        byte[] body = Encoding.ASCII.GetBytes(Convert.ToBase64String(Encoding.UTF8.GetBytes(json)));
        Task.Run(async () =>
        {
            while (true)
            {
                TcpClient client;
                try { client = await server.AcceptTcpClientAsync(); } catch { return; }
                _ = Task.Run(() => Answer(client, body));
            }
        });
        return server;
    }

    public static int Port(TcpListener server) => ((IPEndPoint)server.LocalEndpoint).Port;

    static void Answer(TcpClient client, byte[] body)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            string request = reader.ReadLine() ?? "";
            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
            bool get = request.StartsWith("GET ");
            Console.WriteLine("Ad-config server: " + request);
            byte[] answer = get ? body : new byte[0];
            string head = (get ? "HTTP/1.1 200 OK" : "HTTP/1.1 405 Method Not Allowed") + "\r\nContent-Type: text/plain\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n";
            stream.Write(Encoding.ASCII.GetBytes(head));
            stream.Write(answer);
        }
    }
}
