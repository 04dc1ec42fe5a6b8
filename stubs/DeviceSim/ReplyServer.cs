// Stand-in for the robot and EDM devices: a TCP server on 127.0.0.1 that answers requests from a TAB-separated reply file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DeviceSim
{
    public class ReplyServer
    {
        private readonly int port;
        private readonly string replyFile;
        private TcpListener listener;
        private readonly List<TcpClient> clients = new List<TcpClient>();

        public ReplyServer(int port, string replyFile)
        {
            this.port = port;
            this.replyFile = replyFile;
        }

        public void Start()
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
            lock (clients)
            {
                foreach (TcpClient client in clients)
                {
                    client.Close();
                }
                clients.Clear();
            }
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (clients)
                    {
                        clients.Add(client);
                    }
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // Listener stopped.
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] buffer = new byte[4096];
                int n;
                while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    // Complete lines get "reply\n"; a trailing piece without "\n" is a raw request answered without newline.
                    string[] parts = Encoding.UTF8.GetString(buffer, 0, n).Split('\n');
                    StringBuilder answer = new StringBuilder();
                    for (int i = 0; i < parts.Length - 1; i++)
                    {
                        answer.Append(Lookup(parts[i].TrimEnd('\r'))).Append('\n');
                    }
                    if (parts[parts.Length - 1].Length > 0)
                    {
                        answer.Append(Lookup(parts[parts.Length - 1]));
                    }
                    byte[] data = Encoding.UTF8.GetBytes(answer.ToString());
                    stream.Write(data, 0, data.Length);
                }
            }
            catch (Exception)
            {
            }
            client.Close();
            lock (clients)
            {
                clients.Remove(client);
            }
        }

        // The file is read anew for every request, so edits take effect at once.
        private string Lookup(string request)
        {
            foreach (string line in File.ReadAllLines(replyFile, Encoding.UTF8))
            {
                string[] cols = line.Split(new[] { '\t' }, 2);
                if (cols[0] == request)
                {
                    return cols.Length > 1 ? cols[1] : "";
                }
            }
            return "";
        }
    }
}
