/*
 * Exchanges data with a robot over a TCP socket and publishes its joints and clamp state to the
 * MES. Start launches four background threads. A sender writes "1" to the socket each interval and
 * reconnects after a failure. A receiver parses each reply into six joint values and a clamp
 * state, fires a tag trigger when the clamp changes, and sends the joint message when it changes.
 * The last two are a joint resender on intervalUpdate and a device-info sender every 300 ms. The
 * threads share espon, j and isRun; only the sender creates the socket, so the receiver waits
 * until it exists.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MQTTnet;
using MesWork;
using Newtonsoft.Json;

namespace MesWork
{
    public class B_Robot_Espon
    {
        /// <summary>
        /// Created and replaced only by ReConnRobot, and set to null by DisConn.
        /// </summary>
        private Socket espon = null;
        public bool OnLine = false;
        public string ip = "-1";
        public int port = -1;
        public int interval = -1;
        public bool isRun = true;

        public string sendV_Temp = "-1";
        /// <summary>
        /// Replaced by each parsed reply; the other threads read it as it stands.
        /// </summary>
        public double[] j = new double[12];
        public double[] jDemo = new double[12];

        private string axis_act_Old = "-1";
        /// <summary>
        /// Starts empty, so the first parsed reply always fires the clamp trigger.
        /// </summary>
        public string clamp_Old = "";
        public string clamp = "";

        public string Id = "-1";
        public string Name = "";
        public List<JointConfig> Joints = null;

        /// <summary>
        /// Holds the last sent joint message after JsonConvert.SerializeObject, which turns it into
        /// a quoted JSON string; the receiver sends only when this text changes.
        /// </summary>
        public string md5Pos = "";

        public B_Robot_Espon()
        {

        }

        public void Start(string ip, int port, int interval, int intervalUpdate, string DeviceCode, string OpName, List<JointConfig> Joints, string TagID_Clamp)
        {
            this.ip = ip;
            this.port = port;
            this.interval = interval;
            Id = DeviceCode;
            Name = OpName;
            this.Joints = Joints;

            // One 1 MiB receive buffer, used only by the receiver thread.
            byte[] dataRec = new byte[1048576];

            #region 收消息
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                while (isRun)
                {
                    try
                    {
                        int revDataCount = 0;
                        // continue skips the 15 ms sleep, so this check repeats at once until the
                        // sender thread has connected.
                        if (espon == null)
                        {
                            continue;
                        }
                        try
                        {
                            // A read that times out after 5 s throws, and the catch restarts the
                            // loop without sleeping.
                            espon.ReceiveTimeout = 5000;
                            revDataCount = espon.Receive(dataRec, 0, dataRec.Length, SocketFlags.None);
                        }
                        catch (Exception)
                        {
                            continue;
                        }

                        // Zero bytes means the peer closed the connection; the loop restarts
                        // without sleeping.
                        if (revDataCount > 0)
                        {   
                            // Each Receive result is decoded with the system default encoding and
                            // parsed as one reply.
                            string readResult = Encoding.Default.GetString(dataRec, 0, revDataCount);
                            string clampRead;
                            // A reply that fails to parse throws into the outer catch, so the
                            // clamp and joints keep their earlier values for this pass.
                            j = ReadResult_To_Array(readResult, out clampRead);
                            if(clamp_Old != clampRead)
                            {
                                MesWorkForm.S_C_B_TagIDTrigger(OpName, TagID_Clamp, clampRead);
                            }
                            clamp_Old = clampRead;
                            for (int i = 0; i < Joints.Count;i++)
                            {
                                Joints[i].DeviceCode = "ROBOT_ESPON_" + ip.Split('.')[3];
                                Joints[i].Value = j[i].ToString();
                            }

                            string sendStr = MesWorkForm.Move_Joint(Joints);
                            string md5PosTemp = JsonConvert.SerializeObject(sendStr);
                            if (md5Pos != md5PosTemp)
                            {
                                md5Pos = md5PosTemp;
                                MesWorkForm.SendMsg(sendStr);
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    System.Threading.Thread.Sleep(15);
                }
            }))
            { IsBackground = true }.Start();
            #endregion

            #region 发消息
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                while (isRun)
                {
                    try
                    {
                        //消息类通讯,如果超时,直接断开结束
                        try
                        {
                            // In demo mode j becomes the jDemo array itself and OnLine is forced
                            // true; continue skips the interval sleep.
                            if(MesWorkForm.IsDemoMesServer == 1)
                            {
                                j = jDemo;
                                OnLine = true;
                                continue;
                            }

                            if (espon == null)
                            {
                                ReConnRobot();
                            }
                            String sendV = "1";
                            byte[] data_sendV = Encoding.Default.GetBytes(sendV);
                            // A send that throws marks the robot offline in the catch below and
                            // leads to a reconnect.
                            espon.Send(data_sendV, 0, data_sendV.Length, SocketFlags.None);
                            OnLine = true;
                        }
                        catch (Exception)
                        {
                            OnLine = false;
                            // Waits 2 s before reconnecting, unless DisConn was called meanwhile. A
                            // failed reconnect lands in the outer catch and is retried after the
                            // interval.
                            Thread.Sleep(2000);
                            if (isRun)
                            {
                                ReConnRobot();
                            }
                            continue;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    System.Threading.Thread.Sleep(interval);
                }
            }))
            { IsBackground = true }.Start();
            #endregion

            #region 写 DT_B_C_ROBOT
            // Resends the joints every intervalUpdate whether or not they changed, then calls
            // UpdateDataToSql.
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                while (isRun)
                {
                    try
                    {
                        for (int i = 0; i < Joints.Count; i++)
                        {
                            Joints[i].DeviceCode = "ROBOT_ESPON_" + ip.Split('.')[3];
                            Joints[i].Value = j[i].ToString();
                        }
                        string sendStr = MesWorkForm.Move_Joint(Joints);
                        MesWorkForm.SendMsg(sendStr);

                        UpdateDataToSql();
                    }
                    catch (Exception)
                    {
                    }
                    System.Threading.Thread.Sleep(intervalUpdate);
                }
            }))
            { IsBackground = true }.Start();
            #endregion
            #region 写 DT_C_B_STATUS
            // Builds a device payload from j every 300 ms, with J1 to J6 rounded to two decimals,
            // and sends it whether or not the values changed.
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                while (isRun)
                {
                    DeviceInfo device = new DeviceInfo();
                    device.order = "";
                    device.Name = this.Name;
                    device.Id = this.Id;
                    device.Axis = new List<AxisInfo>();
                    device.OtherParameter = new List<ParameterInfo>();

                    device.Axis.Add(new AxisInfo { AxisName = "J1", AxisValue = Math.Round(j[0], 2).ToString() });
                    device.Axis.Add(new AxisInfo { AxisName = "J2", AxisValue = Math.Round(j[1], 2).ToString() });
                    device.Axis.Add(new AxisInfo { AxisName = "J3", AxisValue = Math.Round(j[2], 2).ToString() });
                    device.Axis.Add(new AxisInfo { AxisName = "J4", AxisValue = Math.Round(j[3], 2).ToString() });
                    device.Axis.Add(new AxisInfo { AxisName = "J5", AxisValue = Math.Round(j[4], 2).ToString() });
                    device.Axis.Add(new AxisInfo { AxisName = "J6", AxisValue = Math.Round(j[5], 2).ToString() });
                    string sendStr = MesWorkForm.Make_DeviceInfo(new List<DeviceInfo>() { device });
                    MesWorkForm.SendMsg(sendStr);
                    System.Threading.Thread.Sleep(300);
                }
            }))
            { IsBackground = true }.Start();
            #endregion
        }

        /// <summary>
        /// Sends the Joints entries as they currently stand, without copying j into them first.
        /// </summary>
        public void TimelyUpdate()
        {
            string sendStr = MesWorkForm.Move_Joint(Joints);
            MesWorkForm.SendMsg(sendStr);
        }

        ~B_Robot_Espon()
        {
            DisConn();
        }

        /// <summary>
        /// Closing the socket also ends a blocked Receive with an exception, which the receiver
        /// catches; the threads exit when they next check isRun.
        /// </summary>
        public void DisConn()
        {
            isRun = false;
            Thread.Sleep(199);
            espon?.Close();
            espon = null;
        }

        /// <summary>
        /// In demo mode a new socket is created but not connected. Otherwise the old socket is
        /// closed and a new one connects to ip and port. A failed connect throws to the caller and
        /// leaves espon set to the unconnected socket.
        /// </summary>
        private void ReConnRobot()
        {
            if (MesWorkForm.IsDemoMesServer == 1)
            {
                espon = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            }
            else
            {
                if (espon != null)
                {
                    espon?.Close();
                    espon = null;
                }
                espon = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                espon.Connect(ip, port);
            }
        }

        // response的格式："J1实际值,J2实际值,J3实际值,J4实际值,J5实际值,J6实际值,夹爪状态"
        private double[] ReadResult_To_Array(string readResult, out string clamp)
        {
            // Needs at least seven comma-separated fields, parsed with the current culture; fewer
            // fields throw. For "10.126,20,30,40,50,60,1", j[0] is 10.13 and clamp is "1".
            // Anything after the seventh field is ignored, the clamp keeps any trailing characters
            // such as a line break, and indexes 6 to 11 stay 0.
            clamp = "-1";
            double[] result = new double[12];
            string[] fields = readResult.Split(',');
            result[0] = Math.Round(Convert.ToDouble(fields[0]), 2);
            result[1] = Math.Round(Convert.ToDouble(fields[1]), 2);
            result[2] = Math.Round(Convert.ToDouble(fields[2]), 2);
            result[3] = Math.Round(Convert.ToDouble(fields[3]), 2);
            result[4] = Math.Round(Convert.ToDouble(fields[4]), 2);
            result[5] = Math.Round(Convert.ToDouble(fields[5]), 2);
            clamp = fields[6];
            return result;
        }

        /// <summary>
        /// Returns "-1" whatever address is passed.
        /// </summary>
        public string Read_Welding(string addr)
        {
            string r = "-1";
            return r;
        }

        /// <summary>
        /// Returns the current joint message prefixed with the name in 【】 brackets.
        /// </summary>
        public string ReadTest(string robotName)
        {
            string readResult = MesWorkForm.Move_Joint(Joints);
            readResult = "【" + robotName + "】" + readResult;
            return readResult;
        }

        /// <summary>
        /// Passes the procedure name to StoredProcedure, whose body is empty.
        /// </summary>
        public void UpdateDataToSql()
        {
            StoredProcedure("Event_Robot_Update");
        }

        private void StoredProcedure(string pName)
        {
        }
    }
}
