// Stand-in for MQTTnet 3.x: managed client that keeps one connection up in a background thread, reconnecting and resubscribing.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet.Client;
using MQTTnet.Client.Connecting;
using MQTTnet.Client.Disconnecting;
using MQTTnet.Client.Options;
using MQTTnet.Client.Receiving;

namespace MQTTnet.Extensions.ManagedClient
{
    public class ManagedMqttClientOptions
    {
        public MqttClientOptions ClientOptions { get; set; }
    }

    public interface IManagedMqttClient
    {
        MqttClientConnectedHandlerDelegate ConnectedHandler { get; set; }
        MqttClientDisconnectedHandlerDelegate DisconnectedHandler { get; set; }
        MqttApplicationMessageReceivedHandlerDelegate ApplicationMessageReceivedHandler { get; set; }
        Task StartAsync(ManagedMqttClientOptions options);
        Task SubscribeAsync(MqttTopicFilter topicFilter);
        Task UnsubscribeAsync(string topic);
        Task PublishAsync(MqttApplicationMessage message);
        Task StopAsync();
    }

    public class ManagedMqttClient : IManagedMqttClient
    {
        /// <summary>
        /// Fixed here, while MQTTnet takes the wait from
        /// ManagedMqttClientOptions.AutoReconnectDelay, which defaults to five seconds.
        /// </summary>
        private const int ReconnectDelay = 1500;
        private readonly object sync = new object();
        private readonly HashSet<string> topics = new HashSet<string>();
        private readonly ManualResetEvent stopEvent = new ManualResetEvent(false);
        private MqttClientOptions options;
        private MqttClient client;    // connection being made or in use
        private volatile MqttClient connected; // set while connected and subscribed
        private bool stopped;
        private Thread thread;

        public MqttClientConnectedHandlerDelegate ConnectedHandler { get; set; }
        public MqttClientDisconnectedHandlerDelegate DisconnectedHandler { get; set; }
        public MqttApplicationMessageReceivedHandlerDelegate ApplicationMessageReceivedHandler { get; set; }

        public Task StartAsync(ManagedMqttClientOptions options)
        {
            this.options = options.ClientOptions;
            thread = new Thread(Run) { IsBackground = true, Name = "ManagedMqttClient" };
            thread.Start();
            return Task.CompletedTask;
        }

        public Task SubscribeAsync(MqttTopicFilter topicFilter)
        {
            lock (sync)
            {
                topics.Add(topicFilter.Topic);
                // Only the filter's topic is kept and its QoS is dropped, so every subscription
                // here is QoS 0, while MQTTnet sends the requested level.
                Try(() => connected?.Subscribe(topicFilter.Topic));
            }
            return Task.CompletedTask;
        }

        public Task UnsubscribeAsync(string topic)
        {
            lock (sync)
            {
                topics.Remove(topic);
                Try(() => connected?.Unsubscribe(topic));
            }
            return Task.CompletedTask;
        }

        // Messages published while disconnected are dropped.
        public Task PublishAsync(MqttApplicationMessage message)
        {
            // MQTTnet's managed client instead queues such messages and sends them after it
            // reconnects; here a send that fails is lost as well.
            Try(() => connected?.Publish(message));
            return Task.CompletedTask;
        }

        public Task StopAsync()
        {
            MqttClient c;
            lock (sync)
            {
                stopped = true;
                c = client;
            }
            stopEvent.Set();
            Try(() => c?.Disconnect());
            c?.Close();
            Thread t = thread;
            return t == null ? Task.CompletedTask : Task.Run(() => t.Join());
        }

        private void Run()
        {
            while (true)
            {
                var c = new MqttClient();
                c.MessageReceived = m => ApplicationMessageReceivedHandler?.Handle(new MqttApplicationMessageReceivedEventArgs { ApplicationMessage = m });
                lock (sync)
                {
                    if (stopped)
                    {
                        return;
                    }
                    client = c;
                }
                bool wasConnected = false;
                Timer pinger = null;
                try
                {
                    MqttClientConnectResultCode code = c.Connect(options);
                    if (code == MqttClientConnectResultCode.Success)
                    {
                        lock (sync)
                        {
                            foreach (string topic in topics)
                            {
                                c.Subscribe(topic);
                            }
                            connected = c;
                        }
                        wasConnected = true;
                        var result = new MqttClientAuthenticateResult { ResultCode = code };
                        ConnectedHandler?.Handle(new MqttClientConnectedEventArgs { AuthenticateResult = result });
                        int period = (int)options.KeepAlivePeriod.TotalMilliseconds;
                        if (period > 0)
                        {
                            pinger = new Timer(_ => Try(c.Ping), null, period, period);
                        }
                        c.ReadLoop();
                    }
                }
                catch (Exception)
                {
                    // Connection refused, broker gone or closed by StopAsync: fall through to reconnect.
                }
                pinger?.Dispose();
                lock (sync)
                {
                    connected = null;
                }
                c.Close();
                DisconnectedHandler?.Handle(new MqttClientDisconnectedEventArgs { ClientWasConnected = wasConnected });
                stopEvent.WaitOne(ReconnectDelay);
            }
        }

        private static void Try(Action action)
        {
            try
            {
                action();
            }
            catch (Exception)
            {
                // Send failed: the read loop notices the broken connection and reconnects.
            }
        }
    }
}
