// Stand-in for a pole display (the customer's two-row display of the point of sale), reached as
// the terminal's "Remote" pole display: it listens on 127.0.0.1 (--port, default 3000, the port a
// remote device takes when its address names none) and writes out, one line per sending, what the
// site sends it: the text of the rows as it is, the bytes of the display's escape sequences (and
// any other control byte) as <27>, <13>, ...
using System.Net;
using System.Net.Sockets;
using System.Text;

int port = 3000;
for (int i = 0; i < args.Length - 1; i++)
{
    if (args[i] == "--port")
    {
        port = int.Parse(args[i + 1]);
    }
}

var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine("Pole display stand-in listening on 127.0.0.1:" + port);

while (true)
{
    using TcpClient client = listener.AcceptTcpClient();
    using NetworkStream stream = client.GetStream();
    var received = new MemoryStream();
    stream.CopyTo(received);
    var line = new StringBuilder();
    foreach (byte b in received.ToArray())
    {
        line.Append(b < 32 || b == 127 ? "<" + b + ">" : Encoding.Latin1.GetString(new[] { b }));
    }
    Console.WriteLine(line.ToString());
}
