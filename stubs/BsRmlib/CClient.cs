// Stand-in for the EDM machine client library: each call is one line request to the device stand-in.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace BsRmlib.EDM
{
    public enum EnumEdmStatus
    {
        Edm_Stop,
        Edm_Run,
        Edm_Pause,
        Edm_Alarm
    }

    public enum EnumAxisNo
    {
        EnumAxisX,
        EnumAxisY,
        EnumAxisZ,
        EnumAxisU
    }

    public class CPosInfo
    {
        public int dec;
    }

    public class CDispNc
    {
        public string nc;
    }

    public class CClient
    {
        private TcpClient client;
        private StreamReader reader;
        private StreamWriter writer;
        private bool connected;

        public void Connect(string ip, uint port)
        {
            Disconnect();
            client = new TcpClient();
            client.Connect(ip, (int)port);
            client.ReceiveTimeout = 3000;
            client.SendTimeout = 3000;
            reader = new StreamReader(client.GetStream(), Encoding.UTF8);
            writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
            connected = true;
        }

        public bool IsConnected()
        {
            return connected;
        }

        public void Disconnect()
        {
            connected = false;
            client?.Close();
            client = null;
        }

        public ushort EdmStatFrontDoor() => ushort.Parse(Request("EdmStatFrontDoor"));
        public EnumEdmStatus EdmCtrlStatus() => (EnumEdmStatus)Enum.Parse(typeof(EnumEdmStatus), Request("EdmCtrlStatus"));
        public ushort EdmGetError() => ushort.Parse(Request("EdmGetError"));
        public string EdmGetErrMsg(ushort code) => Request("EdmGetErrMsg " + code);
        public ushort EdmGetComment() => ushort.Parse(Request("EdmGetComment"));
        public string EdmGetComMsg(ushort code) => Request("EdmGetComMsg " + code);
        public int EdmGetCurrent() => int.Parse(Request("EdmGetCurrent"));
        public int EdmGetVoltage() => int.Parse(Request("EdmGetVoltage"));
        public string PrgGetSelMain() => Request("PrgGetSelMain");
        public uint EdmGetRunTime() => uint.Parse(Request("EdmGetRunTime"));
        public CDispNc EdmGetDispNc() => new CDispNc { nc = Request("EdmGetDispNc") };
        public uint EdmGetToolNo() => uint.Parse(Request("EdmGetToolNo"));
        public ushort EdmStatWorkbenExistPiece() => ushort.Parse(Request("EdmStatWorkbenExistPiece"));
        public ushort EdmStatSpindleExistTool() => ushort.Parse(Request("EdmStatSpindleExistTool"));
        public ushort EdmStatMagaginExistTool() => ushort.Parse(Request("EdmStatMagaginExistTool"));
        public int EdmGetMachine(EnumAxisNo axis) => int.Parse(Request("EdmGetMachine " + axis));
        public CPosInfo EdmGetPosInfo(EnumAxisNo axis) => new CPosInfo { dec = int.Parse(Request("EdmGetPosInfo " + axis)) };

        // One request line out, one reply line back; an I/O failure marks the client disconnected.
        private string Request(string request)
        {
            if (!connected)
            {
                throw new InvalidOperationException("EDM not connected");
            }
            try
            {
                writer.WriteLine(request);
                return reader.ReadLine() ?? throw new IOException("Connection closed");
            }
            catch (Exception)
            {
                Disconnect();
                throw;
            }
        }
    }
}
