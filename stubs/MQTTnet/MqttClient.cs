// Stand-in for MQTTnet 3.x: one MQTT 3.1.1 connection over TCP (CONNECT, SUBSCRIBE, UNSUBSCRIBE, PUBLISH QoS 0, PINGREQ, DISCONNECT).
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using MQTTnet.Client.Connecting;
using MQTTnet.Client.Options;

namespace MQTTnet.Client
{
    public class MqttClient
    {
        private TcpClient tcp;
        private NetworkStream stream;
        private readonly object writeLock = new object();
        private int packetId;

        public Action<MqttApplicationMessage> MessageReceived { get; set; }

        // Opens the socket, sends CONNECT and waits for CONNACK; returns its return code.
        public MqttClientConnectResultCode Connect(MqttClientOptions options)
        {
            // A refusal comes back as a result code here, while MQTTnet's ConnectAsync throws when
            // the broker does not accept the connection.
            tcp = new TcpClient();
            tcp.Connect(options.ChannelOptions.Server, options.ChannelOptions.Port);
            stream = tcp.GetStream();

            string user = options.Credentials?.Username;
            byte[] password = options.Credentials?.Password;
            bool hasUser = !string.IsNullOrEmpty(user);
            bool hasPassword = hasUser && password != null && password.Length > 0;
            byte flags = (byte)((options.CleanSession ? 0x02 : 0) | (hasUser ? 0x80 : 0) | (hasPassword ? 0x40 : 0));
            int keepAlive = (int)options.KeepAlivePeriod.TotalSeconds;

            var body = new MemoryStream();
            // The protocol name is always "MQTT" here, while MQTTnet writes "MQIsdp" for version
            // 3.1, and this body never carries MQTT 5 properties.
            WriteString(body, "MQTT");
            body.WriteByte((byte)options.ProtocolVersion);
            body.WriteByte(flags);
            body.WriteByte((byte)(keepAlive >> 8));
            body.WriteByte((byte)keepAlive);
            WriteString(body, options.ClientId ?? "");
            if (hasUser)
            {
                WriteString(body, user);
            }
            if (hasPassword)
            {
                WriteBytes(body, password);
            }
            Send(0x10, body);

            // No other packet may arrive before CONNACK.
            tcp.ReceiveTimeout = 10000;
            byte[] connack = ReadPacket(out byte header);
            tcp.ReceiveTimeout = 0;
            if ((header & 0xF0) != 0x20 || connack.Length < 2)
            {
                throw new IOException("Expected CONNACK.");
            }
            return (MqttClientConnectResultCode)connack[1];
        }

        public void Subscribe(string topic)
        {
            SendWithPacketId(0x82, topic, true);
        }

        public void Unsubscribe(string topic)
        {
            SendWithPacketId(0xA2, topic, false);
        }

        public void Publish(MqttApplicationMessage message)
        {
            var body = new MemoryStream();
            WriteString(body, message.Topic);
            byte[] payload = message.Payload ?? new byte[0];
            body.Write(payload, 0, payload.Length);
            // This always sends QoS 0 without the retain flag, while MQTTnet takes both from the
            // message.
            Send(0x30, body);
        }

        public void Ping()
        {
            Send(0xC0, new MemoryStream());
        }

        public void Disconnect()
        {
            Send(0xE0, new MemoryStream());
        }

        public void Close()
        {
            tcp?.Close();
        }

        // Reads packets until the connection fails or is closed; the exception tells why.
        public void ReadLoop()
        {
            while (true)
            {
                byte[] body = ReadPacket(out byte header);
                if ((header & 0xF0) != 0x30)
                {
                    continue; // SUBACK, UNSUBACK, PINGRESP need no action.
                }
                int topicLength = (body[0] << 8) | body[1];
                string topic = Encoding.UTF8.GetString(body, 2, topicLength);
                // The packet identifier of a QoS 1 or 2 message is skipped, but unlike MQTTnet no
                // PUBACK or PUBREC goes back to the broker.
                int offset = 2 + topicLength + (((header >> 1) & 3) > 0 ? 2 : 0);
                byte[] payload = new byte[body.Length - offset];
                Array.Copy(body, offset, payload, 0, payload.Length);
                MessageReceived?.Invoke(new MqttApplicationMessage { Topic = topic, Payload = payload });
            }
        }

        private void Send(byte header, MemoryStream body)
        {
            var packet = new MemoryStream();
            packet.WriteByte(header);
            int length = (int)body.Length;
            do
            {
                byte digit = (byte)(length % 128);
                length /= 128;
                packet.WriteByte(length > 0 ? (byte)(digit | 0x80) : digit);
            }
            while (length > 0);
            body.WriteTo(packet);
            lock (writeLock)
            {
                stream.Write(packet.GetBuffer(), 0, (int)packet.Length);
            }
        }

        private byte[] ReadPacket(out byte header)
        {
            header = ReadExact(1)[0];
            int length = 0;
            int multiplier = 1;
            byte digit;
            do
            {
                digit = ReadExact(1)[0];
                length += (digit & 0x7F) * multiplier;
                multiplier *= 128;
            }
            while ((digit & 0x80) != 0);
            return ReadExact(length);
        }

        private byte[] ReadExact(int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                {
                    throw new IOException("Connection closed by the broker.");
                }
                read += n;
            }
            return buffer;
        }

        // SUBSCRIBE (QoS 0) or UNSUBSCRIBE of one topic.
        private void SendWithPacketId(byte header, string topic, bool subscribe)
        {
            // Callers serialize SUBSCRIBE/UNSUBSCRIBE, so no lock is needed here.
            packetId = packetId % 65535 + 1;
            int id = packetId;
            var body = new MemoryStream();
            body.WriteByte((byte)(id >> 8));
            body.WriteByte((byte)id);
            WriteString(body, topic);
            if (subscribe)
            {
                body.WriteByte(0);
            }
            Send(header, body);
        }

        private static void WriteString(MemoryStream body, string text)
        {
            WriteBytes(body, Encoding.UTF8.GetBytes(text));
        }

        private static void WriteBytes(MemoryStream body, byte[] data)
        {
            body.WriteByte((byte)(data.Length >> 8));
            body.WriteByte((byte)data.Length);
            body.Write(data, 0, data.Length);
        }
    }
}
