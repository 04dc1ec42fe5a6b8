/*
 * Runs as a single-instance, minimised tray-style form that collects production-line data from PLC
 * tags and configured devices, forwards it to a server, and stores station events through a SQL
 * queue. OnShown drives startup in a fixed order: it reads config.json, opens either a socket
 * client or an MQTT client depending on ConnectType, and loads the PLC tag table, killing the
 * process if that load reports an error. It then starts the devices and the background loops. PLC
 * tag changes and server messages are handed to the thread pool. Every outgoing message goes
 * through SendMsg, and every stored-procedure call goes through the taskSql queue, which a single
 * Loop thread drains.
 */
using ABB.Robotics.Controllers.IOSystemDomain;
using DataLinkMesWork;
using ZALREVEX.Properties;
using HslCommunication;
using HslCommunication.BasicFramework;
using HslCommunication.Core.Net;
using HslCommunication.Enthernet;
using MQTTnet;
using MQTTnet.Client;
using MQTTnet.Client.Connecting;
using MQTTnet.Client.Disconnecting;
using MQTTnet.Client.Options;
using MQTTnet.Client.Receiving;
using MQTTnet.Extensions.ManagedClient;
using MQTTnet.Formatter;
using Newtonsoft.Json;
using OpcBasic;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MesWork
{
    public class MesWorkForm : PlcLinkForm
    {
        /// <summary>
        /// Settings are read once in the static initializer; Convert.ToInt32 of a missing key
        /// (null) yields 0, so an absent integer setting behaves as 0.
        /// </summary>
        public static int IsWriteMonitorLog = Convert.ToInt32(ConfigurationManager.AppSettings["IsWriteMonitorLog"]);
        //系统加载数据库中的SIm点表数据(1是临时 0是正式)
        public static int IsDemoMesServer = Convert.ToInt32(ConfigurationManager.AppSettings["IsDemoMesServer"]);
        //从导出模板里加载配置数据根据是否调试版本相应切换
        public static string BasicDataTableFile = ConfigurationManager.AppSettings["BasicDataTableFile"];

        /// <summary>
        /// Selects the transport used by ConnectService and SendMsg: 1 is the socket client and 2
        /// is MQTT; any other value opens no connection and sends nothing.
        /// </summary>
        public static int ConnectType = Convert.ToInt32(ConfigurationManager.AppSettings["ConnectType"]);
        /// <summary>
        /// Holds "host:port,name" and is used for both transports; it also forms part of the
        /// single-instance mutex name in Main.
        /// </summary>
        public static string IpPortSub = ConfigurationManager.AppSettings["IpPortSub"];
        /// <summary>
        /// These protocol prefixes are prepended to JSON bodies; in MQTT mode SendMsg splits the
        /// whole message on '?', so the prefix must place the topic in the third field.
        /// </summary>
        public static string MesServer_SendProtocol_Tag = ConfigurationManager.AppSettings["MesServer_SendProtocol_Tag"];
        public static string MesServer_SendProtocol_Joint = ConfigurationManager.AppSettings["MesServer_SendProtocol_Joint"];
        public static string MesServer_SendProtocol_Info_Fast = ConfigurationManager.AppSettings["MesServer_SendProtocol_Info_Fast"];
        public static string MesServer_SendProtocol_Info_Slow = ConfigurationManager.AppSettings["MesServer_SendProtocol_Info_Slow"];
        public static string MesServer_SendProtocol_DeviceInfo = ConfigurationManager.AppSettings["MesServer_SendProtocol_DeviceInfo"];
        /// <summary>
        /// Used by the SQL queue consumer, the online check and, indirectly, the station-status
        /// loops.
        /// </summary>
        public static string ConnectionString = ConfigurationManager.AppSettings["ConnectionString"];

        /// <summary>
        /// Holds robot and CNC driver objects keyed "Type|Id" (type as written in the config). It
        /// is filled only by LoadDevice on the UI thread and read by DisConnect and the status
        /// timer, which expects each value to expose an OnLine property.
        /// </summary>
        public static Dictionary<string, object> dc_Robot = new Dictionary<string, object>();
        /// <summary>
        /// Keys here also include the connection string, "Type|Id|ConnectStr", so one Id can appear
        /// with different connections.
        /// </summary>
        public static Dictionary<string, B_Read_N_Axis> dc_Name_Axis = new Dictionary<string, B_Read_N_Axis>();
        public static Dictionary<string, B_Read_N_AxisCard> dc_Name_Axis_Card = new Dictionary<string, B_Read_N_AxisCard>();
        /// <summary>
        /// Stays null unless an enabled AGV entry exists, and a later AGV entry replaces an earlier
        /// one; Read dereferences it on every slow-loop cycle.
        /// </summary>
        public static AgvRead agvRead = null;

        /// <summary>
        /// Deserialised from config.json in OnShown before LoadDevice uses it.
        /// </summary>
        public static ScadaConfig scadaConfig = null;
        /// <summary>
        /// Sql任务队列,Sql语句存储到数据库中，WEB读取数据库生成界面
        /// </summary>
        public static ConcurrentQueue<LANRAVEX.ParamT> taskSql = new ConcurrentQueue<LANRAVEX.ParamT>();
        /// <summary>
        /// Not read anywhere in this form.
        /// </summary>
        public static string StationName = "DDV_SZZN";
        /// <summary>
        /// These flags are written by background threads and read every 500 ms by timer_Status to
        /// choose the indicator images.
        /// </summary>
        public static bool OnLine_PLC = false;
        public static bool OnLine_ROBOT = false;
        public static bool OnLine_SQL = false;

        /// <summary>
        /// Starts minimised, and the cross-thread check is turned off so that background threads
        /// can touch controls without WinForms throwing.
        /// </summary>
        public MesWorkForm()
        {
            InitializeComponent();
            // Disabling this removes the debugger check that throws InvalidOperationException when
            // a control is used from a thread other than its creator.
            Control.CheckForIllegalCrossThreadCalls = false;
            this.WindowState = FormWindowState.Minimized;
        }
        /// <summary>
        /// Assigned only by ClientConnection; until then, sends in ConnectType 1 throw inside
        /// SendMsg and are swallowed there.
        /// </summary>
        public static NetComplexClient complexClient = null;

        private static IManagedMqttClient mqttClient = null;
        private static bool OnLine_Mqtt = false;
        /// <summary>
        /// Set to the third field of IpPortSub by StartAsync, so that DisConnectService
        /// unsubscribes from the same topic.
        /// </summary>
        private string topic = "";
        private void MesWorkForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close request is cancelled, so the window cannot be closed normally; the exit
            // menu item ends the program by killing the process.
            e.Cancel = true;
        }
        private void label_Monitor_Robot_Click(object sender, EventArgs e)
        {
            GARRENIX.F_RobotMonitor fRobotMonitor = new GARRENIX.F_RobotMonitor();
            fRobotMonitor.Show(this);
        }
        private void label_Monitor_PLC_Click(object sender, EventArgs e)
        {
            OpcForm opcForm = new OpcForm(MesWorkForm.IsDemoMesServer);
            opcForm.Show(this);
        }
        /// <summary>
        /// On confirmation, stops the server, drops robot links and the MQTT session, then kills
        /// the process, because FormClosing would cancel a normal close.
        /// </summary>
        private async void label_ExitSys_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否确认退出程序？", "退出", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                StopServer(3000);
                DisConnect();
                await DisConnectService();
                Process.GetCurrentProcess().Kill();
            }
        }
        /// <summary>
        /// Double-clicking the panel toggles the hidden menu that holds the monitor and exit items.
        /// </summary>
        private void panel_Btn_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            panel_Menu.Visible = !panel_Menu.Visible;
        }

        #region 初始化方法
        /// <summary>
        /// Hands each tag change to the thread pool so that the PLC layer's event returns at once;
        /// MIS_Funtion casts the state back to CustomeEvetnArgs.
        /// </summary>
        public override void OPCTagData_TagDataOnChangeMIS(object sender, CustomeEvetnArgs e)
        {
            ThreadPool.QueueUserWorkItem(MIS_Funtion, e);
        }
        /// <summary>
        /// One flag serves all PLCs, so it holds the most recent state reported by any IP.
        /// </summary>
        public override void PlcStateEvent(object sender, PlcStateEvetnArgs eState)
        {
            string ip = eState.IP.ToString();
            bool onLine = eState.OnLine;
            OnLine_PLC = onLine;
        }
        /// <summary>
        /// Log type and location are dropped; only the content is written, through WriteLog.
        /// </summary>
        public override void E_WriteLog(Enum_LogType t, string location, string content)
        {
            WriteLog(content);
        }
        [STAThread]
        static void Main()
        {
            #region 只允许运行一个实例
            // The mutex name includes IpPortSub, so copies configured for different endpoints can
            // run side by side, while a second copy with the same setting only shows a message and
            // exits.
            Mutex iMutex = new Mutex(true, "DT_SCADA_" + IpPortSub, out bool firstInstance);
            if (!firstInstance)
            {
                MessageBox.Show("产线信号监控 程序 已经在运行！不可重复启动！");
            }
            else
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Temp.mesWorkForm receives the instance before Run starts the message loop.
                Application.Run(Temp.mesWorkForm = new MesWorkForm());
            }
            // Keeps the mutex from being collected, and so released, while the program runs.
            GC.KeepAlive(iMutex);
            #endregion
        }
        /// <summary>
        /// Exercises the read and write calls of the PLC layer according to doWhat; "TagID" and
        /// "TagTypeCodeID" read a value and write the same value back. The group cases fill dic,
        /// whose entries are cast to TagFormat and formatted; any exception is logged.
        /// </summary>
        void DemoRead(string doWhat, string opOrIp)
        {
            try
            {
                string opName = "OP1010";
                object value = 1;
                bool b = false;
                ConcurrentDictionary<string, object> dic = null;
                string db = "DB411.10";
                switch (doWhat)
                {
                    //PLC与MES服务端通信
                    case "TagID":
                        value = ReadPLC("71010001");
                        b = WritePLC("71010001", value);
                        break;
                    case "TagTypeCodeID":
                        value = ReadPLC(10, opName);
                        b = WritePLC(10, opName, value);
                        break;
                    case "OpAllTag":
                        dic = ReadPLC_GroupData(opOrIp);
                        break;
                    case "OpMonitorTag":
                        dic = ReadPLC_GroupMonitor(opOrIp);
                        break;
                    case "IpAllTag":
                        dic = ReadPLC_IpTag(opOrIp);
                        break;
                    case "IpMonitorTag":
                        dic = ReadPLC_IpMonitorTag(opOrIp);
                        break;
                    case "RegionRead":
                        // Looks up the data block and maximum length for the op name before the
                        // region read.
                        GetDbAndMaxLengthByOpName(opOrIp, out string dd, out ushort len);
                        dic = ReadQualityDataList(opOrIp, dd, len);
                        break;
                    case "ReadBytes":
                        ushort length = 100;
                        byte[] bytesOp = ReadByteData_Op(opOrIp, db, length);
                        byte[] bytesIp = ReadByteData_Ip(opOrIp, db, length);
                        break;
                    case "WriteBytes":
                        bool boolOp = WritePLC_Bytes_Op(opOrIp, db, new byte[1024]);
                        bool boolIp = WritePLC_Bytes_Ip(opOrIp, db, new byte[1024]);
                        break;
                }
                foreach (KeyValuePair<string, object> item in dic)
                {
                    TagFormat tf = (TagFormat)item.Value;
                    string msg = tf.OpName + "  (" + tf.TagTypeCodeID + ")" + tf.TagValue;
                }
            }
            catch (Exception ex)
            {
                SystemFramework.ApplicationLog.WriteLog("listView_ShowQualityData_Init" + ex?.ToString());
            }
        }
        /// <summary>
        /// Never_Know 委托调用
        /// 可在其他数据处理，完成系统特殊性的数据转化
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        string Hello_You_All_Never_Know(string[] args)
        {
            return Guid.NewGuid().ToString();
        }
        #endregion
        /// <summary>
        /// 根据配置文件启动各设备的连接与数据采集
        /// </summary>
        private void LoadDevice(ScadaConfig appConfig)
        {
            foreach (MachineToolConfig mtc in appConfig.MachineTool)
            {
                string enable = mtc.Enable;
                string type = mtc.Type;
                string connStr = mtc.ConnectStr;
                string id = mtc.Id;
                string name = mtc.Name;
                int dataTimeInterval = Convert.ToInt32(mtc.DataTimeInterval);
                int axesTimeInterval = Convert.ToInt32(mtc.AxesTimeInterval);
                List<JointConfig> jcList = mtc.Joints;
                string tagID_Clamp = mtc.TagID_Clamp;
                string ip = "";
                int port = 0;
                // Only the exact string "1" enables an entry; "true" or " 1" are skipped.
                if (enable != "1") continue;
                //以下根据Type类型，进行持续数据采集，加载到字典集合中，其它任务需要采集数据，都从字典集合中取值
                switch (type.ToUpper())
                {
                    case "ROBOTFANUC":
                        // ConnectStr must contain ':'; otherwise the user is told, and the whole
                        // process is killed during startup.
                        if (!connStr.Contains(":"))
                        {
                            MessageBox.Show("Json文件中，ConnectStr 值格式错误！");
                            Process.GetCurrentProcess().Kill();
                        }
                        // "host:5000" splits into ip "host" and port 5000; a non-numeric port
                        // makes Convert.ToInt32 throw out of LoadDevice.
                        ip = connStr.Split(':')[0];
                        port = Convert.ToInt32(connStr.Split(':')[1]);
                        B_Robot_Fanuc robot = new B_Robot_Fanuc();
                        robot.Start(ip, port, axesTimeInterval, dataTimeInterval, "CurrentPose", "", id, name, jcList);
                        // Dictionary.Add throws if two enabled entries share the same Type and Id,
                        // which aborts the rest of LoadDevice.
                        dc_Robot.Add(type + "|" + id, robot);
                        break;
                    case "ROBOTKUKA":
                        if (!connStr.Contains(":"))
                        {
                            MessageBox.Show("Json文件中，ConnectStr 值格式错误！");
                            Process.GetCurrentProcess().Kill();
                        }
                        ip = connStr.Split(':')[0];
                        port = Convert.ToInt32(connStr.Split(':')[1]);
                        B_Robot_Kuka robotKuka = new B_Robot_Kuka();
                        robotKuka.Start(ip, port, axesTimeInterval, dataTimeInterval, id, name, jcList);
                        dc_Robot.Add(type + "|" + id, robotKuka);
                        break;
                    case "ROBOTABB":
                        if (!connStr.Contains(":"))
                        {
                            MessageBox.Show("Json文件中，ConnectStr 值格式错误！");
                            Process.GetCurrentProcess().Kill();
                        }
                        ip = connStr.Split(':')[0];
                        // In this case the part after ':' is passed on as a string path rather
                        // than parsed as a port.
                        string path = connStr.Split(':')[1];
                        B_Robot_Abb abb = new B_Robot_Abb();
                        abb.Start(ip, path, axesTimeInterval, dataTimeInterval, id, name, jcList, "", "", "");
                        dc_Robot.Add(type + "|" + id, abb);
                        break;
                    case "ROBOTEPSON":
                        if (!connStr.Contains(":"))
                        {
                            MessageBox.Show("Json文件中，ConnectStr 值格式错误！");
                            Process.GetCurrentProcess().Kill();
                        }
                        ip = connStr.Split(':')[0];
                        port = Convert.ToInt32(connStr.Split(':')[1]);
                        B_Robot_Espon robotEspon = new B_Robot_Espon();
                        robotEspon.Start(ip, port, axesTimeInterval, dataTimeInterval, id, name, jcList, tagID_Clamp);
                        dc_Robot.Add(type + "|" + id, robotEspon);
                        break;
                    case "AXIS":
                        B_Read_N_Axis axis = new B_Read_N_Axis();
                        axis.Start(axesTimeInterval, dataTimeInterval, connStr, jcList, id, name);
                        // Axis drivers go to their own dictionary and are not shown by the robot
                        // online indicator.
                        dc_Name_Axis.Add(type + "|" + id + "|" + connStr, axis);
                        break;
                    case "AXIS_CARD":
                        B_Read_N_AxisCard axisCard = new B_Read_N_AxisCard();
                        axisCard.Start(axesTimeInterval, dataTimeInterval, connStr, jcList);
                        dc_Name_Axis_Card.Add(type + "|" + id + "|" + connStr, axisCard);
                        break;
                    case "AGV":
                        agvRead = new AgvRead();
                        agvRead.Start(connStr, axesTimeInterval, dataTimeInterval, id, name);
                        break;
                    case "CNCEDM":
                        // This case splits without the ':' check the other cases use, so a missing
                        // ':' raises IndexOutOfRangeException.
                        ip = connStr.Split(':')[0];
                        port = Convert.ToInt32(connStr.Split(':')[1]);
                        B_Cnc_Edm cnc_Edm = new B_Cnc_Edm();
                        cnc_Edm.Start(ip, port, axesTimeInterval, dataTimeInterval, id, name, jcList, "", "", "", "", "", "");
                        dc_Robot.Add(type + "|" + id, cnc_Edm);
                        break;
                }
            }
        }
        /// <summary>
        /// Iterates over a copy of dc_Robot so the dictionary is not enumerated directly while
        /// connections close; only two robot types get DisConn, and the others are left as they
        /// are.
        /// </summary>
        public void DisConnect()
        {
            try
            {
                //关闭机器人驱动连接
                foreach (KeyValuePair<string, object> item in new Dictionary<string, object>(dc_Robot))
                {
                    string key = item.Key;
                    object robotObj = item.Value;
                    // Keys are "Type|Id"; the type is upper-cased to match the case labels even
                    // when config used mixed case.
                    string robotType = key.Split('|')[0].ToUpper();
                    string robotID = key.Split('|')[1];
                    //以下根据Type类型，关闭机器人持续连接
                    switch (robotType)
                    {
                        case "ROBOTFANUC":
                            ((B_Robot_Fanuc)robotObj).DisConn();
                            break;
                        case "ROBOTKUKA":
                            ((B_Robot_Kuka)robotObj).DisConn();
                            break;
                    }
                }
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// 处理客户端消息，网页加载后推送全部点位当前值
        /// </summary>
        public void LoadClientInfo(object _Msg)
        {
            try
            {
                string msg = (string)_Msg;
                string msgClient = msg.Split('|')[0];
                string msgClientPage = msg.Split('|')[1];
                switch (msgClient)
                {
                    case "DT":
                        switch (msgClientPage)
                        {
                            case "B_C_DT_WebLoaded"://web连接了MesClient, 从字典集合中读取数据，全部触发
                                new TaskFactory().StartNew(() =>
                                {
                                    try
                                    {
                                        // Reads the same tag cache the PLC layer maintains; the
                                        // cast fails if the "Cache_Tag" entry is not a
                                        // ConcurrentDictionary.
                                        ConcurrentDictionary<string, object> qualityDataTemp = (ConcurrentDictionary<string, object>)DriverCache["Cache_Tag"];
                                        foreach (KeyValuePair<string, object> item in qualityDataTemp)
                                        {
                                            TagFormat tf = (TagFormat)item.Value;
                                            string tagID = tf.TagID;
                                            string tagValue = tf.TagValue.ToString();
                                            int tagTypeID = Convert.ToInt32(tf.TagTypeID);
                                            int tagTypeCodeID = tf.TagTypeCodeID;
                                            string OpName = tf.OpName.ToString();
                                            // For tag type 11, "1" or "true" in any case becomes
                                            // "1" and every other value becomes "0".
                                            if (tagTypeID == 11)
                                            {
                                                switch (tagValue.ToUpper())
                                                {
                                                    case "1":
                                                    case "TRUE":
                                                        tagValue = "1";
                                                        break;
                                                    default:
                                                        tagValue = "0";
                                                        break;
                                                }
                                            }
                                            // Applies the same value reductions as MIS_Funtion, so
                                            // resent values match those sent on change.
                                            switch (tagTypeCodeID)
                                            {
                                                case 83721:
                                                    tagValue = Value_GetBit_01(tagValue);
                                                    break;
                                                case 30001:
                                                    tagValue = Value_CVT(tagValue);
                                                    break;
                                            }
                                            S_C_B_TagIDTrigger(OpName, tagID, tagValue);
                                        }
                                    }
                                    catch (Exception ex) { }
                                });
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex) { }
        }
        #region MQTT订阅
        /// <summary>
        /// 启动mqtt
        /// </summary>
        public async Task StartAsync(string uri)
        {
            string[] arry = uri.Split(new char[] { ':', ',' });
            string mqttUser = arry[2];
            string mqttPassword = "";
            var clientOptions = new MqttClientOptions
            {
                ClientId = mqttUser + "_" + Guid.NewGuid().ToString(),
                ProtocolVersion = MqttProtocolVersion.V311,
                ChannelOptions = new MqttClientTcpOptions
                {
                    Server = arry[0],
                    Port = Convert.ToInt32(arry[1])
                },
                CleanSession = true,
                KeepAlivePeriod = TimeSpan.FromSeconds(15),
                Credentials = new MqttClientCredentials()
                {
                    Username = mqttUser,
                    Password = Encoding.UTF8.GetBytes(mqttPassword),
                },
            };
            mqttClient = new MqttFactory().CreateManagedMqttClient();
            mqttClient.ConnectedHandler = new MqttClientConnectedHandlerDelegate(OnSubscriberConnected);
            mqttClient.DisconnectedHandler = new MqttClientDisconnectedHandlerDelegate(OnSubscriberDisconnected);
            mqttClient.ApplicationMessageReceivedHandler = new MqttApplicationMessageReceivedHandlerDelegate(OnSubscriberMessageReceived);
            // The managed client reconnects on its own after this; the connected and disconnected
            // handlers keep OnLine_Mqtt current.
            await mqttClient.StartAsync(new ManagedMqttClientOptions { ClientOptions = clientOptions });
            topic = arry[2];
            // Subscribes to the same third field used as the user name, so incoming messages reach
            // OnSubscriberMessageReceived.
            await mqttClient.SubscribeAsync(new MqttTopicFilter { Topic = this.topic });
        }
        /// <summary>
        /// 连接MES服务端
        /// </summary>
        private void ClientConnection(string MesServer_IpPortName)
        {
            string mesServer_IpPort = MesServer_IpPortName.Split(':')[0];
            string mesServer_Port = MesServer_IpPortName.Split(':')[1].Split(',')[0];
            string clientAlias = MesServer_IpPortName.Split(',')[1];
            // IPAddress.TryParse accepts only literal addresses, so a host name here leaves
            // complexClient null.
            if (!IPAddress.TryParse(mesServer_IpPort, out IPAddress iPAddress)) return;
            if (!int.TryParse(mesServer_Port, out int port)) return;
            try
            {
                complexClient = new NetComplexClient();
                complexClient.ClientAlias = clientAlias;
                complexClient.EndPointServer = new IPEndPoint(iPAddress, port);
                // Incoming strings from the server are routed to LoadClientInfo, the same handler
                // MQTT messages use.
                complexClient.AcceptString += ComplexClient_AcceptString;
                complexClient.MessageAlerts += ComplexClient_MessageAlerts;
                complexClient.ClientStart();
            }
            catch (Exception ex)
            {
                SoftBasic.ShowExceptionMessage(ex);
            }
            return;
        }
        /// <summary>
        /// MQTT发布
        /// </summary>
        private static async Task Publish(string publish_topic, string publish_msg)
        {
            if (mqttClient == null) return;
            await mqttClient.PublishAsync(new MqttApplicationMessageBuilder().WithTopic(publish_topic).WithPayload(publish_msg).WithAtMostOnceQoS().Build());
        }
        /// <summary>
        /// 断开服务
        /// </summary>
        async Task DisConnectService()
        {
            if (mqttClient == null) return;
            await mqttClient.UnsubscribeAsync(topic);
            await mqttClient.StopAsync();
        }
        private void ComplexClient_MessageAlerts(string text)
        {

        }
        private void OnSubscriberConnected(MqttClientConnectedEventArgs x)
        {
            OnLine_Mqtt = true;
            string msgConnResult = x.AuthenticateResult.ResultCode.ToString();
        }
        private void OnSubscriberDisconnected(MqttClientDisconnectedEventArgs x)
        {
            OnLine_Mqtt = false;
            try
            {
                string msgException = x.ClientWasConnected.ToString();
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// The payload is decoded as a string and handed to the thread pool, so the MQTT receive
        /// handler is not blocked by LoadClientInfo.
        /// </summary>
        private void OnSubscriberMessageReceived(MqttApplicationMessageReceivedEventArgs x)
        {
            string msg = x.ApplicationMessage.ConvertPayloadToString();
            ThreadPool.QueueUserWorkItem(LoadClientInfo, msg);
        }
        /// <summary>
        /// 接收服务端发来的消息
        /// </summary>
        private void ComplexClient_AcceptString(AppSession arg1, NetHandle arg2, string arg3)
        {
            ThreadPool.QueueUserWorkItem(LoadClientInfo, arg3);
        }
        /// <summary>
        /// Common exit for all outgoing data. In MQTT mode the message is split on '?', with the
        /// third field as topic and the fourth as payload; "a?b?line/tag?{...}" publishes "{...}"
        /// to "line/tag". Exceptions, including fewer than four fields, are swallowed.
        /// </summary>
        public static void SendMsg(string str)
        {
            try
            {
                switch (ConnectType)
                {
                    case 1:
                        complexClient.Send((NetHandle)1, str);
                        break;
                    case 2:
                        // Split never yields null elements, so the ?? fallbacks do not apply; a
                        // short message throws here instead.
                        string publish_topic = str.Split('?')[2] ?? "";
                        string publish_msg = str.Split('?')[3] ?? "";
                        Publish(publish_topic, publish_msg);
                        break;
                }
            }
            catch (Exception ex) { }
        }
        #endregion

        /// <summary>
        /// Starts the transport chosen by ConnectType; the MQTT start is not awaited, so OnShown
        /// carries on while the connection comes up.
        /// </summary>
        private void ConnectService()
        {
            switch (ConnectType)
            {
                case 1:
                    ClientConnection(IpPortSub);
                    break;
                case 2:
                    Task tMQTT = StartAsync(IpPortSub);
                    break;
            }
        }
        /// <summary>
        /// Builds the tag JSON by concatenation after the tag protocol prefix and sends it at once.
        /// </summary>
        public static void S_C_B_TagIDTrigger(string opName, string tagID, string tagValue)
        {
            SendMsg(MesServer_SendProtocol_Tag + "{\"DeviceCode\":\"" + opName + "\",\"TagID\":\"" + tagID + "\",\"TagValue\":\"" + tagValue + "\"}");
        }
        /// <summary>
        /// Returns the message instead of sending it; the caller decides when to pass it to
        /// SendMsg.
        /// </summary>
        public static string Move_Joint(List<JointConfig> joints)
        {
            string tf = MesServer_SendProtocol_Joint + JsonConvert.SerializeObject(joints);
            return tf;
        }
        public static void S_C_B_Info_Fast(List<JointConfig> tagValue)
        {
            SendMsg(MesServer_SendProtocol_Info_Fast + JsonConvert.SerializeObject(tagValue));
        }
        public static void S_C_B_Info_Slow(Param_Slow tagValue)
        {
            SendMsg(MesServer_SendProtocol_Info_Slow + JsonConvert.SerializeObject(tagValue));
        }
        /// <summary>
        /// 生成治具数据 json
        /// </summary>
        public static string Make_DeviceInfo(List<DeviceInfo> di)
        {
            string json = MesServer_SendProtocol_DeviceInfo + JsonConvert.SerializeObject(di);
            return json;
        }
        /// <summary>
        /// 生成机器人数据 json
        /// </summary>
        public static string Make_DeviceInfo(B_Robot_Kuka kuka)
        {
            string json = MesServer_SendProtocol_DeviceInfo + JsonConvert.SerializeObject(kuka);
            return json;
        }
        /// <summary>
        /// Startup runs here rather than in the constructor, once the form has been shown; each
        /// step depends on the ones before it.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            // A missing or malformed config.json throws out of OnShown before any connection is
            // made.
            string jsonString = File.ReadAllText("config.json");
            scadaConfig = JsonConvert.DeserializeObject<ScadaConfig>(jsonString);

            //这个设置解决socket.receive异常
            ThreadPool.SetMaxThreads(2000, 800);
            Never_Know.Hello_You_All_Never_Know = new You_All_Never_Know(Hello_You_All_Never_Know);
            SystemFramework.ApplicationLog appLog = new SystemFramework.ApplicationLog("");
            ConnectService();
            LoadOPCData(BasicDataTableFile, IsDemoMesServer, IsWriteMonitorLog, true, true, out string strRes);

            // Any non-empty error text from LoadOPCData ends the process after showing it.
            if (strRes.Length > 0)
            {
                MessageBox.Show("LoadOPCData错误：" + strRes);
                Process.GetCurrentProcess().Kill();
            }
            CommunicationCheckOnLine();
            LoadDevice(scadaConfig);
            Loop_Slow_Task();
            Thread.Sleep(200); //放在最后启动，不会出字典集合key重复
            StartServer(2000);
            Thread.Sleep(200); //放在最后启动，不会出字典集合key重复
            First_TagMonitor();

            // The three background threads start only after the tag table and devices are loaded,
            // because they read PLC values and fill taskSql.
            Thread thread = new Thread(new ThreadStart(Loop));
            thread.IsBackground = true;
            thread.Start();
            Thread thread_StationNameStatus_Insert = new Thread(new ThreadStart(StationNameStatus_Insert));
            thread_StationNameStatus_Insert.IsBackground = true;
            thread_StationNameStatus_Insert.Start();
            Thread thread_StationNameStatus_Update = new Thread(new ThreadStart(StationNameStatus_Update));
            thread_StationNameStatus_Update.IsBackground = true;
            thread_StationNameStatus_Update.Start();
        }
        /// <summary>
        /// Sql任务队列,Sql语句存储到数据库中，WEB读取数据库生成界面
        /// </summary>
        static void Loop()
        {
            while (true)
            {
                // TryDequeue leaves p null when the queue is empty, which the check below skips.
                taskSql.TryDequeue(out LANRAVEX.ParamT p);
                if (p != null)
                {
                    string storedProcedureName = p.procedureName;
                    SqlParameter[] sqlParameters = p.sqlParameter;
                    DataLinkMesWork.SQLCommon.ExecuteStoredProcedure(storedProcedureName, ConnectionString, ref sqlParameters, out string _strRes);
                    if (_strRes.Length > 0)
                    {
                        // Single quotes in the error text become "**" before it is logged.
                        _strRes = _strRes.Replace("'", "**");
                        LogRecord.LogRecord.Insert_Log(LogRecord.LogRecord.Type_Log.Alarm, _strRes);
                    }
                }
                if (taskSql.Count < 5)
                {
                    System.Threading.Thread.Sleep(15);
                }
            }
        }
        /// <summary>
        /// 判断SQL是否在线
        /// </summary>
        private void CommunicationCheckOnLine()
        {
            Thread thread = new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        string Sql = "select getdate()";
                        OnLine_SQL = DataLinkMesWork.SQLCommon.ExecuteDataTable(Sql, MesWorkForm.ConnectionString, out DataTable _dt, out string _StrRes);
                    }
                    catch (Exception ex) { }
                    Thread.Sleep(5000);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// 机台状态记录
        /// 每分钟插入一次各工位的运行状态与自动模式
        /// </summary>
        static void StationNameStatus_Insert()
        {
            while (true)
            {
                try
                {
                    foreach (string opName in opNameList)
                    {
                        // "-1" is stored when the PLC read throws, so a failed read still produces
                        // a row.
                        string machineStatus = "-1";
                        try
                        {
                            machineStatus = ReadPLC(204, opName).ToString();
                        }
                        catch (Exception ex) { }
                        string machineAuto = "-1";
                        try
                        {
                            // A boolean read becomes "1" or "0": "True" is lower-cased to "true",
                            // then replaced by "1".
                            machineAuto = ReadPLC(205, opName).ToString().ToLower().Replace("true", "1").Replace("false", "0");
                        }
                        catch (Exception ex) { }
                        string storedProcedureName = "Event_StationStatus_Insert";
                        SqlParameter[] sqlParameters = new SqlParameter[]{
                            new SqlParameter("@OpName", opName),
                            new SqlParameter("@Status", machineStatus),
                            new SqlParameter("@AutoMode", machineAuto),
                            new SqlParameter("@ChangeTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"))
                        };
                        taskSql.Enqueue(new LANRAVEX.ParamT { procedureName = storedProcedureName, sqlParameter = sqlParameters });
                    }
                }
                catch (Exception ex) { }
                Thread.Sleep(1000 * 60);//隔1分钟查询一次
            }
        }
        /// <summary>
        /// 机台状态记录
        /// 每2秒更新一次各工位的运行状态与自动模式
        /// </summary>
        static void StationNameStatus_Update()
        {
            while (true)
            {
                try
                {
                    foreach (string opName in opNameList)
                    {
                        string machineStatus = "-1";
                        try
                        {
                            machineStatus = ReadPLC(204, opName).ToString();
                        }
                        catch (Exception ex) { }
                        string machineAuto = "-1";
                        try
                        {
                            machineAuto = ReadPLC(205, opName).ToString().ToLower().Replace("true", "1").Replace("false", "0");
                        }
                        catch (Exception ex) { }
                        string storedProcedureName = "Event_StationStatus_Update";
                        SqlParameter[] p = new SqlParameter[]
                        {
                            new SqlParameter("@OpName", opName),
                            new SqlParameter("@Status", machineStatus),
                            new SqlParameter("@AutoMode", machineAuto),
                            new SqlParameter("@ChangeTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"))
                        };
                        taskSql.Enqueue(new LANRAVEX.ParamT { procedureName = storedProcedureName, sqlParameter = p });
                    }
                }
                catch (Exception ex) { }
                Thread.Sleep(2000);//隔2秒查询一次
            }
        }
        /// <summary>
        /// Every log entry in this form goes out at Info level under the "Alarm" name, whatever its
        /// source.
        /// </summary>
        public static void WriteLog(string msg)
        {
            MW_Log.LoggerHelper.Info("Alarm", msg, null);
        }

        /// <summary>
        /// 启动慢速数据上传线程
        /// </summary>
        void Loop_Slow_Task()
        {
            Thread thread = new Thread(new ThreadStart(Loop_Slow_Exec));
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// Every 2 seconds reads and sends the slow data; any exception, such as agvRead being
        /// null, skips that cycle and the loop keeps going.
        /// </summary>
        private void Loop_Slow_Exec()
        {
            while (true)
            {
                try
                {
                    Param_Slow p1 = Read();
                    S_C_B_Info_Slow(p1);
                }
                catch (Exception ex) { }
                Thread.Sleep(2000);
            }
        }
        /// <summary>
        /// 读取生产任务号、AGV起止位置和库位状态
        /// </summary>
        Param_Slow Read()
        {
            Param_Slow ladleStatus = new Param_Slow();
            ladleStatus.produce_task_no = ReadPLC(10, "OP1000").ToString();
            ladleStatus.agv_from_loc = agvRead.from_loc;
            ladleStatus.agv_to_loc = agvRead.to_loc;
            List<Param_Lib> lib = new List<Param_Lib>();
            ConcurrentDictionary<string, object> data = PlcLinkForm.ReadPLC_GroupData("OP1000_L");
            foreach (KeyValuePair<string, object> item in data)
            {
                TagFormat tf = (TagFormat)item.Value;
                string lib_loc_no = Convert.ToInt32(tf.ShaftID).ToString();
                // Only a value whose text is "true" in any case counts as occupied; every other
                // value is "0".
                string lib_content = tf.TagValue.ToString().ToLower() == "true" ? "1" : "0";
                lib.Add(new Param_Lib() { lib_loc_no = lib_loc_no, lib_content = lib_content });
            }
            // Sorts numerically: locations "10" and "2" order as 2 then 10, where a string sort
            // would put "10" first.
            ladleStatus.lib = lib.OrderBy(o => Convert.ToInt32(o.lib_loc_no)).ToList();
            return ladleStatus;
        }
        /// <summary>
        /// Handles one PLC tag change on a pool thread: the value is normalised, EDM counts and
        /// measurements are recorded, the value is forwarded, alarms are started and the signal is
        /// logged. An exception anywhere, including a non-numeric value in the bit reduction,
        /// silently drops the whole change.
        /// </summary>
        private void MIS_Funtion(object e)
        {
            try
            {
                CustomeEvetnArgs msg = (CustomeEvetnArgs)e;
                // A change without a value is ignored entirely and is not forwarded.
                if (msg.TagValue == null) return;
                string tagID = msg.TagID.ToString();
                string opName = msg.OpName.ToString();
                int typeCodeID = msg.TagTypeCodeID;
                EnumTagTypeID typeID = (EnumTagTypeID)msg.TagTypeID;
                EnumTagTypeCodeID typeCodeIDEnum = (EnumTagTypeCodeID)typeCodeID;
                string tagName = msg.TagName.ToString();
                string isFirstValue = msg.IsFirstValue.ToString();
                string tagValue = "";
                switch (typeID)
                {
                    case EnumTagTypeID.AlarmBool:
                        // Convert.ToInt32 turns a boolean true into "1" and false into "0".
                        tagValue = Convert.ToInt32(msg.TagValue).ToString();//Plc中1为报警
                        break;
                    default:
                        tagValue = msg.TagValue.ToString();
                        break;
                }
                #region 指定格式合并
                switch (typeCodeID)
                {
                    // Code 83721 keeps only bit 0; code 30001 becomes "0" or "1".
                    case 83721:
                        tagValue = Value_GetBit_01(tagValue);
                        break;
                    case 30001:
                        tagValue = Value_CVT(tagValue);
                        break;
                }
                #endregion
                // A first value (IsFirstValue "1") is only forwarded: production counts and the
                // signal log are recorded for later changes only.
                if (isFirstValue != "1")
                {
                    // A failed PLC read or DB call here is logged, and the change is still
                    // forwarded and logged below.
                    try
                    {
                        //工艺是EDM
                        if (typeCodeID == 201
                            || typeCodeID == 202)
                        {
                            // All three counters are read again from the PLC, so the stored counts
                            // reflect the PLC at handling time, not at the moment of the event.
                            int BeforeHoleNumber = Convert.ToInt32(ReadPLC(201, opName).ToString());
                            int AfterHoleNumber = Convert.ToInt32(ReadPLC(202, opName).ToString());
                            int CurrentHoleNumber = Convert.ToInt32(ReadPLC(203, opName).ToString());

                            int tagTypeCodeID = 0;
                            // Change code 201 is stored as 1 and 202 as 2, so a single procedure
                            // can tell the two counters apart.
                            switch (typeCodeID)
                            {
                                case 201: tagTypeCodeID = 1; break;
                                case 202: tagTypeCodeID = 2; break;
                            }
                            B_DB_Opera.Event_ProduceCount_Changed(opName, BeforeHoleNumber, AfterHoleNumber, CurrentHoleNumber, tagTypeCodeID, tagID);
                            //内径
                            if (opName.Contains("1020"))
                            {
                                string ItemCode = ReadPLC(10500, opName).ToString();
                                string AddressY = ReadPLC(10501, opName).ToString();
                                string Margin = ReadPLC(10502, opName).ToString();
                                B_DB_Opera.Event_ProduceCount_ChangedData(opName, ItemCode, AddressY, Margin, tagTypeCodeID, "mm", "内径检测值", 1, 1, tagID);
                            }
                            //游隙
                            if (opName.Contains("1070"))
                            {
                                //道1
                                string ItemCode1 = ReadPLC(10510, opName).ToString();
                                string AddressY1 = ReadPLC(10511, opName).ToString();
                                string Margin1 = ReadPLC(10512, opName).ToString();
                                //道2
                                string ItemCode2 = ReadPLC(10520, opName).ToString();
                                string AddressY2 = ReadPLC(10521, opName).ToString();
                                string Margin2 = ReadPLC(10522, opName).ToString();
                                //装配高
                                string ItemCode3 = ReadPLC(10530, opName).ToString();
                                string AddressY3 = ReadPLC(10531, opName).ToString();
                                string Margin3 = ReadPLC(10532, opName).ToString();

                                // The three readings are stored with sequence numbers 1, 2 and 3
                                // under the same change code and tag id.
                                B_DB_Opera.Event_ProduceCount_ChangedData(opName, ItemCode1, AddressY1, Margin1, tagTypeCodeID, "道", "游隙测量", 1, 1, tagID);
                                B_DB_Opera.Event_ProduceCount_ChangedData(opName, ItemCode2, AddressY2, Margin2, tagTypeCodeID, "mm", "装配高", 1, 2, tagID);
                                B_DB_Opera.Event_ProduceCount_ChangedData(opName, ItemCode3, AddressY3, Margin3, tagTypeCodeID, "个", "灵活性", 1, 3, tagID);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteLog(ex.Message);
                    }
                }
                // The value is forwarded after the recording step and before alarm and signal
                // logging, so a database delay postpones the send.
                S_C_B_TagIDTrigger(opName, tagID, tagValue);
                if (typeCodeID >= 900 && (typeCodeID < 2000))//这里写是因为相关tagCodeID还没有定义到数据库
                {
                    // Only codes 900 to 1999 with value "1" open an alarm; a return to "0" starts
                    // nothing here.
                    if (tagValue == "1")
                    {
                        B_DB_Opera.Event_AlarmAndTip_Start(opName, typeCodeID, tagName, tagID, 1);
                    }
                }
                if (isFirstValue != "1")
                {
                    B_DB_Opera.Event_Signal_Log(opName, typeCodeID, tagValue, tagID);
                }
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// Converts the text to a ushort and returns bit 0 as "1" or "0": "5" (binary 101) gives
        /// "1" and "6" (110) gives "0". Negative, non-numeric or over-65535 text throws.
        /// </summary>
        string Value_GetBit_01(string value)
        {
            ushort u = Convert.ToUInt16(value);
            bool[] bools = HexToBoolArray(u);
            string tagValue = bools[0].ToString().ToLower().Replace("true", "1").Replace("false", "0");
            return tagValue;
        }
        /// <summary>
        /// Only the exact text "0" stays "0"; everything else, "2", "-1" or "", becomes "1".
        /// </summary>
        string Value_CVT(string value)
        {
            return value == "0" ? "0" : "1";//进行合并
        }
        /// <summary>
        /// Index i holds bit i, least significant first: 3 gives true, true, then fourteen false.
        /// </summary>
        public static bool[] HexToBoolArray(ushort hex)
        {
            bool[] bools = new bool[16];
            for (int i = 0; i < bools.Length; i++)
            {
                bools[i] = (hex & (1 << i)) != 0;
            }
            return bools;
        }
        private void ShowPlcStateList(object obj)
        {
            PlcStateEvetnArgs msg = (PlcStateEvetnArgs)obj;
            string ip = msg.IP.ToString();
            string onLine = msg.OnLine.ToString();
        }

        /// <summary>
        /// The timer is paused while the images are set, so the next 500 ms interval is counted
        /// from the end of the update.
        /// </summary>
        private void timer_Status_Tick(object sender, EventArgs e)
        {
            timer_Status.Enabled = false;
            Show_OnLineState();
            timer_Status.Enabled = true;
        }
        /// <summary>
        /// Refreshes the four indicators from the static flags and the robot drivers.
        /// </summary>
        void Show_OnLineState()
        {
            OnLineState_C(pb_OnLine_PLC, OnLine_PLC);
            foreach (KeyValuePair<string, object> item in dc_Robot)
            {
                string key = item.Key;// 设备类型|设备ID
                // dynamic resolves OnLine at run time, so every object stored in dc_Robot must
                // expose that member or the tick throws.
                dynamic Robot = item.Value;
                // All robots share one picture box, so each call overwrites the previous one and
                // the image left shows the last entry enumerated.
                OnLineState_C(pb_OnLine_ROBOT, Robot.OnLine);
            }
            OnLineState_C(pb_OnLine_SQL, OnLine_SQL);
            OnLineState_C(pb_OnLine_MQTT, OnLine_Mqtt);
        }
        /// <summary>
        /// Chooses between the connected and disconnected images from the resources.
        /// </summary>
        private void OnLineState_C(PictureBox pb, bool onLine)
        {
            pb.Image = onLine ? Resources.连接状态 : Resources.断开状态;
        }
        /// <summary>
        /// Shows the number of stored-procedure calls still waiting in taskSql, refreshed every 500
        /// ms.
        /// </summary>
        private void timer_ShowCount_Tick(object sender, EventArgs e)
        {
            timer_ShowCount.Enabled = false;
            label_Count.Text = MesWorkForm.taskSql.Count().ToString();
            timer_ShowCount.Enabled = true;
        }

        #region Windows 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container, which owns both timers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both timers are created enabled with a 500 ms interval, so status refresh starts as soon
        /// as the form exists; every indicator starts with the disconnected image.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MesWorkForm));
            this.label1 = new System.Windows.Forms.Label();
            this.panel_Menu = new System.Windows.Forms.Panel();
            this.label_ExitSys = new System.Windows.Forms.Label();
            this.label_Monitor_Robot = new System.Windows.Forms.Label();
            this.label_Monitor_PLC = new System.Windows.Forms.Label();
            this.panel_Btn = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.timer_Status = new System.Windows.Forms.Timer(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label_Count = new System.Windows.Forms.Label();
            this.pb_OnLine_MQTT = new System.Windows.Forms.PictureBox();
            this.pb_OnLine_PLC = new System.Windows.Forms.PictureBox();
            this.timer_ShowCount = new System.Windows.Forms.Timer(this.components);
            this.pb_OnLine_SQL = new System.Windows.Forms.PictureBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pb_OnLine_ROBOT = new System.Windows.Forms.PictureBox();
            this.panel_Menu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_OnLine_MQTT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_OnLine_PLC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_OnLine_SQL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_OnLine_ROBOT)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel_Menu
            // 
            this.panel_Menu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_Menu.Controls.Add(this.label_ExitSys);
            this.panel_Menu.Controls.Add(this.label_Monitor_Robot);
            this.panel_Menu.Controls.Add(this.label_Monitor_PLC);
            resources.ApplyResources(this.panel_Menu, "panel_Menu");
            this.panel_Menu.Name = "panel_Menu";
            // 
            // label_ExitSys
            // 
            resources.ApplyResources(this.label_ExitSys, "label_ExitSys");
            this.label_ExitSys.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_ExitSys.Name = "label_ExitSys";
            this.label_ExitSys.Click += new System.EventHandler(this.label_ExitSys_Click);
            // 
            // label_Monitor_Robot
            // 
            resources.ApplyResources(this.label_Monitor_Robot, "label_Monitor_Robot");
            this.label_Monitor_Robot.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Monitor_Robot.Name = "label_Monitor_Robot";
            this.label_Monitor_Robot.Click += new System.EventHandler(this.label_Monitor_Robot_Click);
            // 
            // label_Monitor_PLC
            // 
            resources.ApplyResources(this.label_Monitor_PLC, "label_Monitor_PLC");
            this.label_Monitor_PLC.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Monitor_PLC.Name = "label_Monitor_PLC";
            this.label_Monitor_PLC.Click += new System.EventHandler(this.label_Monitor_PLC_Click);
            // 
            // panel_Btn
            // 
            resources.ApplyResources(this.panel_Btn, "panel_Btn");
            this.panel_Btn.Name = "panel_Btn";
            this.panel_Btn.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panel_Btn_MouseDoubleClick);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // timer_Status
            // 
            this.timer_Status.Enabled = true;
            this.timer_Status.Interval = 500;
            this.timer_Status.Tick += new System.EventHandler(this.timer_Status_Tick);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // label_Count
            // 
            resources.ApplyResources(this.label_Count, "label_Count");
            this.label_Count.Name = "label_Count";
            // 
            // pb_OnLine_MQTT
            // 
            this.pb_OnLine_MQTT.Image = global::ZALREVEX.Properties.Resources.断开状态;
            resources.ApplyResources(this.pb_OnLine_MQTT, "pb_OnLine_MQTT");
            this.pb_OnLine_MQTT.Name = "pb_OnLine_MQTT";
            this.pb_OnLine_MQTT.TabStop = false;
            // 
            // pb_OnLine_PLC
            // 
            this.pb_OnLine_PLC.Image = global::ZALREVEX.Properties.Resources.断开状态;
            resources.ApplyResources(this.pb_OnLine_PLC, "pb_OnLine_PLC");
            this.pb_OnLine_PLC.Name = "pb_OnLine_PLC";
            this.pb_OnLine_PLC.TabStop = false;
            // 
            // timer_ShowCount
            // 
            this.timer_ShowCount.Enabled = true;
            this.timer_ShowCount.Interval = 500;
            this.timer_ShowCount.Tick += new System.EventHandler(this.timer_ShowCount_Tick);
            // 
            // pb_OnLine_SQL
            // 
            this.pb_OnLine_SQL.Image = global::ZALREVEX.Properties.Resources.断开状态;
            resources.ApplyResources(this.pb_OnLine_SQL, "pb_OnLine_SQL");
            this.pb_OnLine_SQL.Name = "pb_OnLine_SQL";
            this.pb_OnLine_SQL.TabStop = false;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // pb_OnLine_ROBOT
            // 
            this.pb_OnLine_ROBOT.Image = global::ZALREVEX.Properties.Resources.断开状态;
            resources.ApplyResources(this.pb_OnLine_ROBOT, "pb_OnLine_ROBOT");
            this.pb_OnLine_ROBOT.Name = "pb_OnLine_ROBOT";
            this.pb_OnLine_ROBOT.TabStop = false;
            // 
            // MesWorkForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pb_OnLine_SQL);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label41);
            this.Controls.Add(this.label_Count);
            this.Controls.Add(this.pb_OnLine_MQTT);
            this.Controls.Add(this.pb_OnLine_ROBOT);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.pb_OnLine_PLC);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.panel_Btn);
            this.Controls.Add(this.panel_Menu);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MesWorkForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MesWorkForm_FormClosing);
            this.panel_Menu.ResumeLayout(false);
            this.panel_Menu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_OnLine_MQTT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_OnLine_PLC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_OnLine_SQL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_OnLine_ROBOT)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel_Menu;
        private System.Windows.Forms.Label label_ExitSys;
        private System.Windows.Forms.Label label_Monitor_PLC;
        private System.Windows.Forms.Panel panel_Btn;
        private System.Windows.Forms.Label label_Monitor_Robot;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Timer timer_Status;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pb_OnLine_PLC;
        private System.Windows.Forms.PictureBox pb_OnLine_MQTT;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label_Count;
        private System.Windows.Forms.Timer timer_ShowCount;
        private System.Windows.Forms.PictureBox pb_OnLine_SQL;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pb_OnLine_ROBOT;
        #endregion
    }
}
