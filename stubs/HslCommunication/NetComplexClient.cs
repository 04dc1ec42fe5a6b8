// Stand-in for HslCommunication's MES TCP client: frames are [int32 LE handle][int32 LE length][UTF-8 text].
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using HslCommunication.Core.Net;

namespace HslCommunication.Core.Net
{
    public class AppSession
    {
        public IPEndPoint IpEndPoint { get; set; }
        public string LoginAlias { get; set; }
    }
}

namespace HslCommunication.BasicFramework
{
    public static class SoftBasic
    {
        public static void ShowExceptionMessage(Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }
}

namespace HslCommunication.Enthernet
{
    public class NetComplexClient
    {
        private readonly object sendLock = new object();
        private NetworkStream stream;

        public string ClientAlias { get; set; }
        public IPEndPoint EndPointServer { get; set; }

        public event Action<AppSession, NetHandle, string> AcceptString;
        public event Action<string> MessageAlerts;

        public void ClientStart()
        {
            new Thread(ReceiveLoop) { IsBackground = true, Name = "NetComplexClient" }.Start();
        }

        public void Send(NetHandle handle, string text)
        {
            byte[] body = Encoding.UTF8.GetBytes(text ?? "");
            byte[] frame = new byte[8 + body.Length];
            // BitConverter is little-endian on the x86/ARM platforms Mono runs this on.
            BitConverter.GetBytes((int)handle).CopyTo(frame, 0);
            BitConverter.GetBytes(body.Length).CopyTo(frame, 4);
            Buffer.BlockCopy(body, 0, frame, 8, body.Length);
            lock (sendLock)
            {
                try
                {
                    stream?.Write(frame, 0, frame.Length);
                }
                catch (Exception)
                {
                    // The receive loop sees the broken connection and reconnects.
                    stream?.Close();
                    stream = null;
                }
            }
        }

        private void ReceiveLoop()
        {
            while (true)
            {
                var client = new TcpClient();
                try
                {
                    client.Connect(EndPointServer);
                    NetworkStream ns = client.GetStream();
                    lock (sendLock)
                    {
                        stream = ns;
                    }
                    // ClientAlias only fills the local session here and is never sent to the
                    // server, whereas HslCommunication's client sends its alias when it logs in.
                    var session = new AppSession { IpEndPoint = (IPEndPoint)client.Client.RemoteEndPoint, LoginAlias = ClientAlias };
                    while (true)
                    {
                        byte[] head = ReadExact(ns, 8);
                        string text = Encoding.UTF8.GetString(ReadExact(ns, BitConverter.ToInt32(head, 4)));
                        AcceptString?.Invoke(session, (NetHandle)BitConverter.ToInt32(head, 0), text);
                    }
                }
                catch (Exception ex)
                {
                    MessageAlerts?.Invoke("Connection to " + EndPointServer + " failed: " + ex.Message);
                }
                finally
                {
                    lock (sendLock)
                    {
                        stream = null;
                    }
                    client.Close();
                }
                Thread.Sleep(2000);
            }
        }

        private static byte[] ReadExact(Stream s, int count)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                int n = s.Read(buffer, done, count - done);
                if (n <= 0)
                {
                    throw new IOException("Connection closed by remote");
                }
                done += n;
            }
            return buffer;
        }
    }
}
