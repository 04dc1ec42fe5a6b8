// Stand-in for the ABB PC SDK: a controller link that asks the device stand-in on port 15515 with line requests.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using ABB.Robotics.Controllers.IOSystemDomain;
using ABB.Robotics.Controllers.MotionDomain;

namespace ABB.Robotics.Controllers
{
    public class UserInfo
    {
        public static UserInfo DefaultUser { get; } = new UserInfo();
    }

    public class ControllerInfo
    {
        public IPAddress IPAddress { get; internal set; }
        public string SystemName { get; internal set; }
    }

    public static class ControllerFactory
    {
        public static Controller CreateFrom(ControllerInfo info)
        {
            return new Controller(info.IPAddress);
        }
    }

    public class Controller
    {
        public const int Port = 15515;

        private readonly IPAddress address;
        private TcpClient client;
        private StreamReader reader;
        private StreamWriter writer;

        public bool Connected { get; private set; }
        public IOSystem IOSystem { get; }
        public MotionSystem MotionSystem { get; }

        public Controller() : this(null)
        {
        }

        internal Controller(IPAddress address)
        {
            this.address = address;
            IOSystem = new IOSystem(this);
            MotionSystem = new MotionSystem(this);
        }

        /// <summary>
        /// The user is not used here: the ABB SDK logs that user on to the controller, while this
        /// stub only opens a TCP link to Port on the stored address.
        /// </summary>
        public void Logon(UserInfo user)
        {
            Logoff();
            client = new TcpClient();
            client.Connect(address, Port);
            client.ReceiveTimeout = 3000;
            client.SendTimeout = 3000;
            reader = new StreamReader(client.GetStream(), Encoding.UTF8);
            writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
            Connected = true;
        }

        public void Logoff()
        {
            Connected = false;
            client?.Close();
            client = null;
        }

        // One request line out, one reply line back; any failure drops the link.
        internal string Request(string request)
        {
            if (!Connected)
            {
                throw new InvalidOperationException("Controller not connected");
            }
            try
            {
                writer.WriteLine(request);
                return reader.ReadLine() ?? throw new IOException("Connection closed");
            }
            catch (Exception)
            {
                Logoff();
                throw;
            }
        }

        internal static float ParseFloat(string text)
        {
            return float.Parse(text.Trim(), CultureInfo.InvariantCulture);
        }
    }
}

namespace ABB.Robotics.Controllers.Discovery
{
    public class NetworkScanner
    {
        // Only the local device stand-in is scanned.
        public ControllerInfo[] GetControllers()
        {
            try
            {
                // The ABB SDK lists the controllers found by NetworkScanner.Scan. This stub
                // instead logs on to loopback and needs a non-empty SystemName reply, so with no
                // device the result is an empty array.
                Controller probe = new Controller(IPAddress.Loopback);
                probe.Logon(UserInfo.DefaultUser);
                string name = probe.Request("SystemName");
                probe.Logoff();
                if (name.Length > 0)
                {
                    return new[] { new ControllerInfo { IPAddress = IPAddress.Loopback, SystemName = name } };
                }
            }
            catch (Exception)
            {
            }
            return new ControllerInfo[0];
        }
    }
}

namespace ABB.Robotics.Controllers.IOSystemDomain
{
    public class Signal
    {
    }

    public class DigitalSignal : Signal
    {
        public float Value { get; internal set; }
    }

    public class IOSystem
    {
        private readonly Controller controller;

        internal IOSystem(Controller controller)
        {
            this.controller = controller;
        }

        public Signal GetSignal(string name)
        {
            string reply = controller.Request(name);
            if (reply.Length == 0)
            {
                return null;
            }
            return new DigitalSignal { Value = Controller.ParseFloat(reply) };
        }
    }
}

namespace ABB.Robotics.Controllers.RapidDomain
{
    public struct RobJoint
    {
        public float Rax_1, Rax_2, Rax_3, Rax_4, Rax_5, Rax_6;
    }

    public struct JointTarget
    {
        public RobJoint RobAx;
    }
}

namespace ABB.Robotics.Controllers.MotionDomain
{
    using ABB.Robotics.Controllers.RapidDomain;

    public class MechanicalUnit
    {
        private readonly Controller controller;

        internal MechanicalUnit(Controller controller)
        {
            this.controller = controller;
        }

        // Reply "r1,...,r6" in degrees.
        public JointTarget GetPosition()
        {
            float[] v = Array.ConvertAll(controller.Request("GetPosition").Split(','), Controller.ParseFloat);
            JointTarget target = new JointTarget();
            target.RobAx = new RobJoint { Rax_1 = v[0], Rax_2 = v[1], Rax_3 = v[2], Rax_4 = v[3], Rax_5 = v[4], Rax_6 = v[5] };
            return target;
        }
    }

    public class MotionSystem
    {
        internal MotionSystem(Controller controller)
        {
            ActiveMechanicalUnit = new MechanicalUnit(controller);
        }

        public MechanicalUnit ActiveMechanicalUnit { get; }
    }
}
