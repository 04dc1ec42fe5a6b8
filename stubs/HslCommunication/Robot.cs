// Stand-in for HslCommunication robot readers: a line-per-request TCP client ("address\n" -> "reply\n").
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace HslCommunication.Core.Net
{
    // Shared base of the robot readers; not meant to be created by callers.
    public abstract class LineRequestClient
    {
        /// <summary>
        /// One fixed limit for connect, send and receive here, while HslCommunication sets these
        /// through its ConnectTimeOut and ReceiveTimeOut properties.
        /// </summary>
        private const int TimeoutMs = 3000;
        private readonly object sync = new object();
        private TcpClient client;
        private NetworkStream stream;

        internal LineRequestClient()
        {
        }

        public string IpAddress { get; set; }
        public int Port { get; set; }

        public OperateResult ConnectServer()
        {
            lock (sync)
            {
                Close();
                var tcp = new TcpClient();
                try
                {
                    IAsyncResult ar = tcp.BeginConnect(IpAddress, Port, null, null);
                    if (!ar.AsyncWaitHandle.WaitOne(TimeoutMs))
                    {
                        throw new TimeoutException("Connect to " + IpAddress + ":" + Port + " timed out");
                    }
                    tcp.EndConnect(ar);
                    tcp.ReceiveTimeout = TimeoutMs;
                    tcp.SendTimeout = TimeoutMs;
                    client = tcp;
                    stream = tcp.GetStream();
                    return new OperateResult { IsSuccess = true };
                }
                catch (Exception ex)
                {
                    tcp.Close();
                    return new OperateResult { Message = ex.Message };
                }
            }
        }

        public OperateResult ConnectClose()
        {
            lock (sync)
            {
                Close();
                return new OperateResult { IsSuccess = true };
            }
        }

        public OperateResult<string> ReadString(string address)
        {
            lock (sync)
            {
                if (stream == null)
                {
                    return new OperateResult<string> { Message = "Not connected" };
                }
                try
                {
                    byte[] request = Encoding.UTF8.GetBytes(address + "\n");
                    stream.Write(request, 0, request.Length);
                    var line = new MemoryStream();
                    int b;
                    while ((b = stream.ReadByte()) != '\n')
                    {
                        if (b < 0)
                        {
                            throw new IOException("Connection closed by remote");
                        }
                        line.WriteByte((byte)b);
                    }
                    return new OperateResult<string> { IsSuccess = true, Content = Encoding.UTF8.GetString(line.ToArray()) };
                }
                catch (Exception ex)
                {
                    Close();
                    return new OperateResult<string> { Message = ex.Message };
                }
            }
        }

        private void Close()
        {
            client?.Close();
            client = null;
            stream = null;
        }
    }
}

namespace HslCommunication.Robot.FANUC
{
    /// <summary>
    /// HslCommunication's FANUC reader speaks FANUC's binary robot interface protocol, but this
    /// stub shares the KUKA reader's text line exchange.
    /// </summary>
    public class FanucInterfaceNet : HslCommunication.Core.Net.LineRequestClient
    {
    }
}

namespace HslCommunication.Robot.KUKA
{
    public class KukaAvarProxyNet : HslCommunication.Core.Net.LineRequestClient
    {
    }
}
