// Stand-in for the maker's licence server, which is not had here: a server on this machine's
// loopback address that answers every request with a refusal (HTTP 403). Nothing passes it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public sealed class LicenceServer
{
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

    /// <summary>The server's address, for API.JXHOME.</summary>
    public string Url { get { return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port; } }

    public LicenceServer()
    {
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    void Serve()
    {
        while (true)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            {
                var reader = new StreamReader(stream, System.Text.Encoding.Latin1); // a char a byte: the body is binary
                int length = 0;
                string line;
                while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                    if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
                reader.ReadBlock(new char[length], 0, length);
                byte[] answer = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 403 Forbidden\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                stream.Write(answer, 0, answer.Length);
            }
        }
    }
}
