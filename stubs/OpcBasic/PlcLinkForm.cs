// Stand-in for OpcBasic: PlcLinkForm, a simulated PLC whose memory is the loaded tag table; a scan thread raises state and change events.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace OpcBasic
{
    public class PlcLinkForm : Form
    {
        public static ConcurrentDictionary<string, object> DriverCache = new ConcurrentDictionary<string, object> { ["Cache_Tag"] = new ConcurrentDictionary<string, object>() };
        public static List<string> opNameList = new List<string>();
        internal static List<TagFormat> Tags = new List<TagFormat>();
        private static Dictionary<string, TagFormat> byCode = new Dictionary<string, TagFormat>();
        private static Dictionary<string, string> lastReported = new Dictionary<string, string>();
        private static readonly Dictionary<string, byte[]> byteMemory = new Dictionary<string, byte[]>();
        private static readonly object sync = new object();
        private static int isWriteMonitorLog;
        private Thread scanThread;
        private ManualResetEvent stopEvent;

        public virtual void OPCTagData_TagDataOnChangeMIS(object sender, CustomeEvetnArgs e)
        {
        }

        public virtual void PlcStateEvent(object sender, PlcStateEvetnArgs eState)
        {
        }

        public virtual void E_WriteLog(Enum_LogType t, string location, string content)
        {
        }

        // "true"/"false" in any case become bool; other strings stay strings; other objects as given.
        internal static object ParseValue(object value) => value is string s && bool.TryParse(s, out bool b) ? b : value;

        internal static string ValueText(object value) => value == null ? "" : value.ToString();

        public static void LoadOPCData(string file, int isDemoServer, int writeMonitorLog, bool option1, bool option2, out string strRes)
        {
            strRes = "";
            try
            {
                string[] lines = File.ReadAllLines(file, Encoding.UTF8);
                ConcurrentDictionary<string, object> cache = new ConcurrentDictionary<string, object>();
                List<TagFormat> tags = new List<TagFormat>();
                for (int i = 1; i < lines.Length; i++)
                {
                    if (lines[i].Trim().Length == 0) continue;
                    string[] f = lines[i].Split(',');
                    int typeID = 0, codeID = 0, monitor = 0;
                    if (f.Length != 11 || f[0].Length == 0 || !int.TryParse(f[3], out typeID) || !int.TryParse(f[4], out codeID) || !int.TryParse(f[9], out monitor))
                    {
                        strRes = file + " line " + (i + 1) + " is bad: " + lines[i];
                        return;
                    }
                    TagFormat tf = new TagFormat
                    {
                        TagID = f[0], OpName = f[1], ItemName = f[2], TagTypeID = typeID, TagTypeCodeID = codeID,
                        ShaftID = f[5], TagOrderBy = f[6], IP = f[7], DB = f[8], IsMonitor = monitor, TagValue = ParseValue(f[10])
                    };
                    if (!cache.TryAdd(tf.TagID, tf))
                    {
                        strRes = file + " line " + (i + 1) + " repeats TagID " + tf.TagID;
                        return;
                    }
                    tags.Add(tf);
                }
                lock (sync)
                {
                    Tags = tags;
                    byCode = tags.GroupBy(t => t.OpName + "|" + t.TagTypeCodeID).ToDictionary(g => g.Key, g => g.First());
                    opNameList = tags.Select(t => t.OpName).Distinct().ToList();
                    lastReported = tags.ToDictionary(t => t.TagID, t => ValueText(t.TagValue));
                    DriverCache["Cache_Tag"] = cache;
                    isWriteMonitorLog = writeMonitorLog;
                }
            }
            catch (Exception ex)
            {
                strRes = ex.Message;
            }
        }

        public void StartServer(int interval)
        {
            if (scanThread != null) return;
            stopEvent = new ManualResetEvent(false);
            scanThread = new Thread(() =>
            {
                while (!stopEvent.WaitOne(interval))
                {
                    ReportPlcs(true);
                    foreach (TagFormat tf in Tags.Where(t => t.IsMonitor == 1))
                    {
                        Report(tf, "0");
                    }
                }
            });
            scanThread.IsBackground = true;
            scanThread.Start();
        }

        public void StopServer(int timeout)
        {
            if (scanThread == null) return;
            stopEvent.Set();
            scanThread.Join(timeout);
            scanThread = null;
            ReportPlcs(false);
        }

        // One state event per PLC (distinct IP) of the table.
        private void ReportPlcs(bool onLine)
        {
            foreach (string ip in Tags.Select(t => t.IP).Distinct())
            {
                PlcStateEvent(this, new PlcStateEvetnArgs { IP = ip, OnLine = onLine });
            }
        }

        public void First_TagMonitor()
        {
            foreach (TagFormat tf in Tags.Where(t => t.IsMonitor == 1))
            {
                Report(tf, "1");
            }
        }

        // Raises the change event for a tag; a scan report ("0") only when its text differs from the last reported.
        private void Report(TagFormat tf, string isFirstValue)
        {
            CustomeEvetnArgs args;
            string text;
            lock (sync)
            {
                object value = tf.TagValue;
                text = ValueText(value);
                if (isFirstValue == "0" && lastReported.TryGetValue(tf.TagID, out string last) && last == text) return;
                lastReported[tf.TagID] = text;
                args = new CustomeEvetnArgs
                {
                    TagID = tf.TagID, OpName = tf.OpName, TagName = tf.ItemName, TagTypeID = tf.TagTypeID,
                    TagTypeCodeID = tf.TagTypeCodeID, TagValue = value, IsFirstValue = isFirstValue
                };
            }
            if (isFirstValue == "0" && isWriteMonitorLog == 1)
            {
                E_WriteLog(Enum_LogType.Info, "PLC", tf.TagID + " " + tf.OpName + " " + text);
            }
            OPCTagData_TagDataOnChangeMIS(this, args);
        }

        private static TagFormat Find(string tagID) => ((ConcurrentDictionary<string, object>)DriverCache["Cache_Tag"]).TryGetValue(tagID, out object tf) ? (TagFormat)tf : null;

        private static TagFormat Find(int tagTypeCodeID, string opName) => byCode.TryGetValue(opName + "|" + tagTypeCodeID, out TagFormat tf) ? tf : null;

        public static object ReadPLC(string tagID) => (Find(tagID) ?? throw new KeyNotFoundException("No tag " + tagID)).TagValue;

        public static object ReadPLC(int tagTypeCodeID, string opName) => (Find(tagTypeCodeID, opName) ?? throw new KeyNotFoundException("No tag " + tagTypeCodeID + " in " + opName)).TagValue;

        public static bool WritePLC(string tagID, object value) => Write(Find(tagID), value);

        public static bool WritePLC(int tagTypeCodeID, string opName, object value) => Write(Find(tagTypeCodeID, opName), value);

        private static bool Write(TagFormat tf, object value)
        {
            if (tf == null) return false;
            tf.TagValue = ParseValue(value);
            return true;
        }

        private static ConcurrentDictionary<string, object> ToDic(IEnumerable<TagFormat> tags) => new ConcurrentDictionary<string, object>(tags.Select(t => new KeyValuePair<string, object>(t.TagID, t)));

        public static ConcurrentDictionary<string, object> ReadPLC_GroupData(string opName) => ToDic(Tags.Where(t => t.OpName == opName));

        public static ConcurrentDictionary<string, object> ReadPLC_GroupMonitor(string opName) => ToDic(Tags.Where(t => t.OpName == opName && t.IsMonitor == 1));

        public static ConcurrentDictionary<string, object> ReadPLC_IpTag(string ip) => ToDic(Tags.Where(t => t.IP == ip));

        public static ConcurrentDictionary<string, object> ReadPLC_IpMonitorTag(string ip) => ToDic(Tags.Where(t => t.IP == ip && t.IsMonitor == 1));

        public static void GetDbAndMaxLengthByOpName(string opName, out string db, out ushort length)
        {
            List<TagFormat> group = Tags.Where(t => t.OpName == opName).ToList();
            db = group.Count > 0 ? group[0].DB : "";
            length = (ushort)group.Count;
        }

        public static ConcurrentDictionary<string, object> ReadQualityDataList(string opName, string db, ushort length) => ToDic(Tags.Where(t => t.OpName == opName && t.DB == db).Take(length));

        private static string IpOf(string opName) => Tags.FirstOrDefault(t => t.OpName == opName)?.IP;

        public static byte[] ReadByteData_Op(string opName, string db, ushort length) => ReadByteData_Ip(IpOf(opName) ?? throw new KeyNotFoundException("No group " + opName), db, length);

        public static byte[] ReadByteData_Ip(string ip, string db, ushort length)
        {
            byte[] result = new byte[length];
            lock (byteMemory)
            {
                if (byteMemory.TryGetValue(ip + "|" + db, out byte[] mem))
                {
                    Array.Copy(mem, result, Math.Min(mem.Length, result.Length));
                }
            }
            return result;
        }

        public static bool WritePLC_Bytes_Op(string opName, string db, byte[] bytes)
        {
            string ip = IpOf(opName);
            return ip != null && WritePLC_Bytes_Ip(ip, db, bytes);
        }

        public static bool WritePLC_Bytes_Ip(string ip, string db, byte[] bytes)
        {
            lock (byteMemory)
            {
                string key = ip + "|" + db;
                byteMemory.TryGetValue(key, out byte[] mem);
                if (mem == null || mem.Length < bytes.Length)
                {
                    Array.Resize(ref mem, bytes.Length);
                    byteMemory[key] = mem;
                }
                Array.Copy(bytes, mem, bytes.Length);
            }
            return true;
        }
    }
}
