// Stand-in for an e-mail (SMTP) server, the one that a company's general configuration names
// (e-mail server and port): it listens on 127.0.0.1 (--port, default 2525), takes the messages
// that the site sends (HELO/EHLO, MAIL FROM, RCPT TO, DATA, RSET, NOOP, QUIT; no TLS, no
// authentication) and writes each one out: its sender, its recipients and its text as received.
using System.Net;
using System.Net.Sockets;
using System.Text;

int port = 2525;
for (int i = 0; i < args.Length - 1; i++)
{
    if (args[i] == "--port")
    {
        port = int.Parse(args[i + 1]);
    }
}

var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine("SMTP stand-in listening on 127.0.0.1:" + port);

while (true)
{
    using TcpClient client = listener.AcceptTcpClient();
    using NetworkStream stream = client.GetStream();
    var reader = new StreamReader(stream, Encoding.UTF8);
    var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
    string from = "";
    var to = new List<string>();
    writer.WriteLine("220 127.0.0.1 SMTP stand-in ready");
    try
    {
        string line;
        while ((line = reader.ReadLine()) != null)
        {
            string command = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
            switch (command)
            {
                case "EHLO":
                    writer.WriteLine("250-127.0.0.1");
                    writer.WriteLine("250 8BITMIME");
                    break;
                case "HELO":
                    writer.WriteLine("250 127.0.0.1");
                    break;
                case "MAIL":
                    from = line.Substring(line.IndexOf(':') + 1).Trim();
                    to.Clear();
                    writer.WriteLine("250 OK");
                    break;
                case "RCPT":
                    to.Add(line.Substring(line.IndexOf(':') + 1).Trim());
                    writer.WriteLine("250 OK");
                    break;
                case "DATA":
                    writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                    var data = new StringBuilder();
                    while ((line = reader.ReadLine()) != null && line != ".")
                    {
                        // A line that starts with a dot came with one more (dot-stuffing).
                        data.AppendLine(line.StartsWith(".") ? line.Substring(1) : line);
                    }
                    Console.WriteLine("MAIL FROM:" + from);
                    Console.WriteLine("RCPT TO:" + string.Join(",", to));
                    Console.Write(data.ToString());
                    Console.WriteLine(".");
                    writer.WriteLine("250 OK message accepted");
                    break;
                case "RSET":
                    from = "";
                    to.Clear();
                    writer.WriteLine("250 OK");
                    break;
                case "NOOP":
                    writer.WriteLine("250 OK");
                    break;
                case "QUIT":
                    writer.WriteLine("221 Bye");
                    line = null;
                    break;
                default:
                    writer.WriteLine("502 Command not implemented");
                    break;
            }
            if (line == null)
            {
                break;
            }
        }
    }
    catch (IOException)
    {
        // The client went away in the middle of a session: wait for the next one.
    }
}
