// Stand-in for the institution's SMTP server, to which Utils.Send (005) hands the purchase orders'
// e-mails: listens on the address and port of the settings (127.0.0.1:8025) and speaks enough SMTP for
// System.Net.Mail.SmtpClient (EHLO/HELO, MAIL FROM, RCPT TO, DATA, RSET, NOOP, QUIT), with no
// authentication and no TLS. Each message received is kept in the settings' MailFolder as a .eml file:
// its envelope as "X-Sender: <address>" and one "X-Receiver: <address>" line per recipient, then the
// message as sent. Nothing is relayed.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpServer
{
    public static class Program
    {
        static string folder;

        public static void Main()
        {
            folder = Path.Combine(Path.GetTempPath(), ConfigurationManager.AppSettings["MailFolder"]);
            Directory.CreateDirectory(folder);
            var listener = new TcpListener(IPAddress.Parse(ConfigurationManager.AppSettings["Address"]), int.Parse(ConfigurationManager.AppSettings["Port"]));
            listener.Start();
            Console.WriteLine("SMTP on " + listener.LocalEndpoint + ", messages kept in " + folder);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>A line of the client, without its CR LF; null when the client has gone.</summary>
        static byte[] ReadLine(Stream stream)
        {
            var line = new MemoryStream();
            int b;
            while ((b = stream.ReadByte()) != '\n')
            {
                if (b < 0) return line.Length > 0 ? line.ToArray() : null;
                line.WriteByte((byte)b);
            }
            if (line.Length > 0 && line.GetBuffer()[line.Length - 1] == '\r') line.SetLength(line.Length - 1);
            return line.ToArray();
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (Stream stream = new BufferedStream(client.GetStream()))
            {
                Action<string> reply = text =>
                {
                    byte[] bytes = Encoding.ASCII.GetBytes(text + "\r\n");
                    client.GetStream().Write(bytes, 0, bytes.Length);
                };
                string sender = null;
                var recipients = new List<string>();
                reply("220 127.0.0.1 SMTP stand-in ready");
                try
                {
                    byte[] line;
                    while ((line = ReadLine(stream)) != null)
                    {
                        string command = Encoding.ASCII.GetString(line);
                        string verb = command.Split(' ')[0].ToUpperInvariant();
                        if (verb == "EHLO" || verb == "HELO")
                        {
                            sender = null;
                            recipients.Clear();
                            reply("250 127.0.0.1 hello");
                        }
                        else if (verb == "MAIL" && command.ToUpperInvariant().StartsWith("MAIL FROM:"))
                        {
                            sender = Address(command.Substring(10));
                            recipients.Clear();
                            reply("250 OK");
                        }
                        else if (verb == "RCPT" && command.ToUpperInvariant().StartsWith("RCPT TO:"))
                        {
                            if (sender == null) { reply("503 MAIL first"); continue; }
                            recipients.Add(Address(command.Substring(8)));
                            reply("250 OK");
                        }
                        else if (verb == "DATA")
                        {
                            if (recipients.Count == 0) { reply("503 RCPT first"); continue; }
                            reply("354 End data with <CR><LF>.<CR><LF>");
                            Keep(sender, recipients, stream);
                            sender = null;
                            recipients.Clear();
                            reply("250 OK kept");
                        }
                        else if (verb == "RSET")
                        {
                            sender = null;
                            recipients.Clear();
                            reply("250 OK");
                        }
                        else if (verb == "NOOP")
                            reply("250 OK");
                        else if (verb == "QUIT")
                        {
                            reply("221 Bye");
                            return;
                        }
                        else
                            reply("502 Command not implemented");
                    }
                }
                catch (IOException)
                {
                    // the client went away
                }
            }
        }

        /// <summary>The address of a MAIL FROM or RCPT TO argument: what lies between &lt; and &gt;.</summary>
        static string Address(string argument)
        {
            argument = argument.Trim();
            int start = argument.IndexOf('<'), end = argument.IndexOf('>');
            return start >= 0 && end > start ? argument.Substring(start + 1, end - start - 1) : argument.Split(' ')[0];
        }

        /// <summary>Reads the message up to the line holding only a dot, undoing the dot-stuffing, and
        /// keeps it with its envelope in a new .eml file.</summary>
        static void Keep(string sender, List<string> recipients, Stream stream)
        {
            var eml = new MemoryStream();
            var envelope = new StringBuilder("X-Sender: " + sender + "\r\n");
            foreach (string recipient in recipients)
                envelope.Append("X-Receiver: " + recipient + "\r\n");
            byte[] head = Encoding.ASCII.GetBytes(envelope.ToString());
            eml.Write(head, 0, head.Length);
            byte[] line;
            while ((line = ReadLine(stream)) != null && !(line.Length == 1 && line[0] == '.'))
            {
                int skip = line.Length > 0 && line[0] == '.' ? 1 : 0;
                eml.Write(line, skip, line.Length - skip);
                eml.WriteByte((byte)'\r');
                eml.WriteByte((byte)'\n');
            }
            if (line == null) return; // the client went away before the end of the message
            string name = DateTime.UtcNow.ToString("yyyyMMddHHmmssfff") + "-" + Guid.NewGuid().ToString("N") + ".eml";
            File.WriteAllBytes(Path.Combine(folder, name), eml.ToArray());
        }
    }
}
