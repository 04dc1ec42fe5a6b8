using OpcBasic;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Xunit;

// The program keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MesWork.Tests
{
    /// <summary>
    /// The program's main window, shown, with the shipped settings and tag table, and its MES link
    /// (ConnectType 1) on a TCP peer that plays the MES. Shared by all tests; each test starts the
    /// parts of the start-up (OnShown) that it drives.
    /// </summary>
    public static class App
    {
        private class Window : MesWorkForm
        {
            protected override void OnShown(EventArgs e)
            {
            }
        }

        public static readonly MesPeer Mes = new MesPeer();
        public static readonly MesWorkForm Form;

        static App()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Form = Temp.mesWorkForm = new Window();
            Form.Show();
            PlcLinkForm.LoadOPCData(MesWorkForm.BasicDataTableFile, 0, 0, true, true, out string strRes);
            Assert.Equal("", strRes);
            MesWorkForm.ConnectType = 1;
            Call("ClientConnection", "127.0.0.1:" + Mes.Port + ",TEST");
            Until(() => Mes.Connected);
        }

        /// <summary>Calls a method of the main window, private ones too.</summary>
        public static object Call(string name, params object[] args)
        {
            MethodInfo m = typeof(MesWorkForm).GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            try
            {
                return m.Invoke(Form, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>A field of an object, private ones too (the windows' controls).</summary>
        public static T Field<T>(object obj, string name)
        {
            Type t = obj as Type ?? obj.GetType();
            FieldInfo f;
            while ((f = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)) == null)
            {
                t = t.BaseType;
            }
            return (T)f.GetValue(obj is Type ? null : obj);
        }

        public static void Until(Func<bool> condition, int ms = 8000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition() && DateTime.Now < end)
            {
                Thread.Sleep(20);
            }
            Assert.True(condition(), "condition not met in " + ms + " ms");
        }

        /// <summary>Empties the SQL queue and returns what it held, in order.</summary>
        public static List<LANRAVEX.ParamT> TakeQueue()
        {
            List<LANRAVEX.ParamT> list = new List<LANRAVEX.ParamT>();
            while (MesWorkForm.taskSql.TryDequeue(out LANRAVEX.ParamT p))
            {
                list.Add(p);
            }
            return list;
        }

        public static string Param(LANRAVEX.ParamT p, string name) =>
            p.sqlParameter.First(s => s.ParameterName == name).Value.ToString();

        public static List<JointConfig> Joints(string name, int n) =>
            Enumerable.Range(1, n).Select(i => new JointConfig { JointName = name + i, Axis = "z", Flip = "1", Delta = "0" }).ToList();

        /// <summary>Runs one of the program's endless loops for a while on its own thread.</summary>
        public static void RunFor(ThreadStart loop, Func<bool> done)
        {
            Thread t = new Thread(loop) { IsBackground = true };
            t.Start();
            try
            {
                Until(done);
            }
            finally
            {
                t.Abort();
                t.Join();
            }
        }

        /// <summary>The log file named in App.config, as it is now ("" before anything is logged).</summary>
        public static string LogText()
        {
            if (!File.Exists("Log/MesWork.log"))
            {
                return "";
            }
            using (StreamReader reader = new StreamReader(new FileStream("Log/MesWork.log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>A device stand-in on a free port with the given "request TAB reply" lines.</summary>
        public static DeviceSim.ReplyServer Device(string file, int port, params string[] lines)
        {
            File.WriteAllLines(file, lines);
            DeviceSim.ReplyServer server = new DeviceSim.ReplyServer(port, file);
            server.Start();
            return server;
        }

        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }

    /// <summary>
    /// Plays the MES server of ConnectType 1: each message is a 4-byte handle, a 4-byte length and
    /// UTF-8 text, little-endian.
    /// </summary>
    public class MesPeer
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<string> received = new List<string>();
        private NetworkStream stream;
        public readonly int Port;

        public MesPeer()
        {
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(() =>
            {
                while (true)
                {
                    NetworkStream s = listener.AcceptTcpClient().GetStream();
                    stream = s;
                    new Thread(() => Read(s)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        public bool Connected => stream != null;

        private void Read(NetworkStream s)
        {
            BinaryReader reader = new BinaryReader(s);
            try
            {
                while (true)
                {
                    reader.ReadInt32();
                    string text = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
                    lock (received) received.Add(text);
                }
            }
            catch (Exception) { }
        }

        public int Mark()
        {
            lock (received) return received.Count;
        }

        /// <summary>The messages since mark that hold every one of the parts.</summary>
        public List<string> Since(int mark, params string[] parts)
        {
            lock (received) return received.Skip(mark).Where(m => parts.All(m.Contains)).ToList();
        }

        /// <summary>Waits for a message since mark that holds every one of the parts.</summary>
        public string Wait(int mark, params string[] parts)
        {
            App.Until(() => Since(mark, parts).Count > 0);
            return Since(mark, parts)[0];
        }

        public void Send(string text)
        {
            byte[] body = Encoding.UTF8.GetBytes(text);
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(1);
            writer.Write(body.Length);
            writer.Write(body);
            writer.Flush();
        }
    }
}
