// Stand-in servers' common part (DeviceSim, SqlServerSim): a TCP server on 127.0.0.1 that serves each client on its own thread.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DeviceSim
{
    public abstract class TcpServer
    {
        private readonly int port;
        private TcpListener listener;
        private readonly List<TcpClient> clients = new List<TcpClient>();

        protected TcpServer(int port)
        {
            this.port = port;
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

        /// <summary>Answers one client until it goes; an exception ends the connection.</summary>
        protected abstract void Serve(NetworkStream stream);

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
                Serve(client.GetStream());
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
    }
}
