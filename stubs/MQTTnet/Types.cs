// Stand-in for MQTTnet 3.x: options, messages, event args and handler delegates used by the managed client.
using System;
using System.Text;
using MQTTnet.Extensions.ManagedClient;
using MQTTnet.Formatter;

namespace MQTTnet
{
    public class MqttFactory
    {
        public IManagedMqttClient CreateManagedMqttClient()
        {
            return new ManagedMqttClient();
        }
    }

    public class MqttApplicationMessage
    {
        public string Topic { get; set; }
        public byte[] Payload { get; set; }
    }

    public class MqttApplicationMessageBuilder
    {
        private readonly MqttApplicationMessage message = new MqttApplicationMessage { Payload = new byte[0] };

        public MqttApplicationMessageBuilder WithTopic(string topic)
        {
            message.Topic = topic;
            return this;
        }

        public MqttApplicationMessageBuilder WithPayload(string payload)
        {
            message.Payload = Encoding.UTF8.GetBytes(payload ?? "");
            return this;
        }

        // Only QoS 0 is supported, so this changes nothing.
        public MqttApplicationMessageBuilder WithAtMostOnceQoS()
        {
            return this;
        }

        public MqttApplicationMessage Build()
        {
            // Returns the builder's single message object and never checks the topic, so later
            // builder calls change a message already built. MQTTnet 3.x builds a new message on
            // each call and throws when no topic is set.
            return message;
        }
    }

    public static class MqttApplicationMessageExtensions
    {
        public static string ConvertPayloadToString(this MqttApplicationMessage message)
        {
            return message.Payload == null ? null : Encoding.UTF8.GetString(message.Payload);
        }
    }

    // Base of the handler delegate classes: wraps the caller's method.
    public class MqttHandlerDelegate<T>
    {
        private readonly Action<T> handler;

        public MqttHandlerDelegate(Action<T> handler)
        {
            this.handler = handler;
        }

        public void Handle(T e)
        {
            handler(e);
        }
    }

    public class MqttTopicFilter
    {
        public string Topic { get; set; }
    }

    public class MqttApplicationMessageReceivedEventArgs
    {
        public MqttApplicationMessage ApplicationMessage { get; set; }
    }
}

namespace MQTTnet.Formatter
{
    // The value is the protocol level byte sent in CONNECT.
    public enum MqttProtocolVersion
    {
        V311 = 4
    }
}

namespace MQTTnet.Client.Options
{
    public class MqttClientOptions
    {
        public string ClientId { get; set; }
        public MqttProtocolVersion ProtocolVersion { get; set; } = MqttProtocolVersion.V311;
        public MqttClientTcpOptions ChannelOptions { get; set; }
        public bool CleanSession { get; set; } = true;
        public TimeSpan KeepAlivePeriod { get; set; } = TimeSpan.FromSeconds(15);
        public MqttClientCredentials Credentials { get; set; }
    }

    public class MqttClientTcpOptions
    {
        public string Server { get; set; }
        public int Port { get; set; } = 1883;
    }

    public class MqttClientCredentials
    {
        public string Username { get; set; }
        public byte[] Password { get; set; }
    }
}

namespace MQTTnet.Client.Connecting
{
    // CONNACK return codes of MQTT 3.1.1.
    public enum MqttClientConnectResultCode
    {
        Success = 0,
        UnsupportedProtocolVersion = 1,
        ClientIdentifierNotValid = 2,
        ServerUnavailable = 3,
        BadUserNameOrPassword = 4,
        NotAuthorized = 5
    }

    public class MqttClientAuthenticateResult
    {
        public MqttClientConnectResultCode ResultCode { get; set; }
    }

    public class MqttClientConnectedEventArgs
    {
        public MqttClientAuthenticateResult AuthenticateResult { get; set; }
    }

    public class MqttClientConnectedHandlerDelegate : MqttHandlerDelegate<MqttClientConnectedEventArgs>
    {
        public MqttClientConnectedHandlerDelegate(Action<MqttClientConnectedEventArgs> handler) : base(handler)
        {
        }
    }
}

namespace MQTTnet.Client.Disconnecting
{
    public class MqttClientDisconnectedEventArgs
    {
        public bool ClientWasConnected { get; set; }
    }

    public class MqttClientDisconnectedHandlerDelegate : MqttHandlerDelegate<MqttClientDisconnectedEventArgs>
    {
        public MqttClientDisconnectedHandlerDelegate(Action<MqttClientDisconnectedEventArgs> handler) : base(handler)
        {
        }
    }
}

namespace MQTTnet.Client.Receiving
{
    public class MqttApplicationMessageReceivedHandlerDelegate : MqttHandlerDelegate<MqttApplicationMessageReceivedEventArgs>
    {
        public MqttApplicationMessageReceivedHandlerDelegate(Action<MqttApplicationMessageReceivedEventArgs> handler) : base(handler)
        {
        }
    }
}
