/*
 * Polls joint positions from a FANUC robot with the HslCommunication FanucInterfaceNet client and
 * publishes them through MesWorkForm. Start launches two loops. The read loop connects on demand,
 * reads the text returned for cmd, parses it into the shared j array, and sends the Move_Joint
 * text when it changes. The second loop resends from j every intervalUpdate ms. Both loops run
 * while isRun is true, and FanucClose stops them and closes the client. When
 * MesWorkForm.IsDemoMesServer is 1, no connection is made and ReadResult_To_Array returns jDemo.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using HslCommunication.Robot.FANUC;
using OpcBasic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MesWork
{
    //ROS2 端  硬件1
    public class B_Robot_Fanuc
    {
        HslCommunication.Robot.FANUC.FanucInterfaceNet fanuc = null;
        public bool OnLine = false;

        private string ip = "-1";
        private int port = -1;
        private int interval = -1;
        private bool isRun = true;
        string cmd = "";//fanuc的特殊指令
        string cmd_Welding = "";//焊接状态特殊指令

        string sendV_Temp = "-1";
        /// <summary>
        /// Latest parsed joints. The read loop replaces the whole array, so the resend loop reads
        /// either the old or the new set. Its 12 slots cap Joints at 12 entries.
        /// </summary>
        public double[] j = new double[12];//机器人关节8个轴以上
        public double[] jDemo = new double[12];//机器人关节8个轴以上
        string DeviceCode = "";
        string OpName = "";///工位号--RobotTag,
        int welding = 0;//焊接状态 0-默认没有焊接 1-正在焊接
        public string Id = "-1";
        string Name = "";
        List<JointConfig> Joints = null;
        /// <summary>
        /// Text last sent by the read loop, compared to skip repeats; the resend loop ignores it.
        /// </summary>
        public string md5Pos = "";//上次发送的位置
        public void Start(string ip, int port, int interval, int intervalUpdate, string cmd, string cmd_Welding, string Id, string Name, List<JointConfig> Joints)
        {
            this.ip = ip;
            this.port = port;
            this.interval = interval;
            this.cmd = cmd;
            this.cmd_Welding = cmd_Welding;
            this.Id = Id;
            this.Name = Name;
            this.Joints = Joints;
            Thread thread = new Thread(new ThreadStart(delegate
            {
                while (isRun)
                {
                    try
                    {
                        // The first pass connects here; later reconnects happen only after a
                        // failed read.
                        if (fanuc == null)
                        {
                            ReConnRobot();
                        }
                        var read = fanuc.ReadString(cmd);
                        // In demo mode OnLine is true even if the read failed, and
                        // ReadResult_To_Array then ignores read.Content.
                        OnLine = read.IsSuccess || MesWorkForm.IsDemoMesServer == 1;
                        if (OnLine)
                        {
                            j = ReadResult_To_Array(read.Content);
                        }
                        else
                        {
                            // After a failed read it waits 10 s before reconnecting, so an offline
                            // robot is retried at most every 10 s plus interval. After FanucClose it
                            // does not reconnect.
                            Thread.Sleep(10000);
                            if (isRun)
                            {
                                ReConnRobot();
                            }

                            continue;
                        }

                        //----------读取机器人的各个轴数据------
                        for (int i = 0; i < Joints.Count; i++)
                        {
                            // The device code is ROBOT_FANUC_ plus the fourth dot-separated part
                            // of ip; e.g. an ip ending in .23 gives ROBOT_FANUC_23. An ip with
                            // fewer than four parts throws, and nothing is sent.
                            Joints[i].DeviceCode = "ROBOT_FANUC_" + ip.Split('.')[3];
                            Joints[i].Value = j[i].ToString();
                        }
                        string sendV = MesWorkForm.Move_Joint(Joints);
                        // Serializing a string only quotes and escapes it, so comparing sendB is
                        // the same as comparing sendV.
                        string sendB = Newtonsoft.Json.JsonConvert.SerializeObject(sendV);
                        if (md5Pos != sendB)
                        {
                            md5Pos = sendB;
                            MesWorkForm.SendMsg(sendV);
                        }
                    }
                    catch (Exception)
                    {
                    }

                    Thread.Sleep(interval);
                }
            }
            ))
            { IsBackground = true };
            thread.Start();
            Thread thread2 = new Thread(new ThreadStart(delegate
            {
                while (isRun)
                {
                    try
                    {
                        // Resends the last j without reading the robot, so values repeat while the
                        // robot is offline; it also runs UpdateDataToSql on each pass.
                        for (int i = 0; i < Joints.Count; i++)
                        {
                            Joints[i].DeviceCode = "ROBOT_FANUC_" + ip.Split('.')[3];
                            Joints[i].Value = j[i].ToString();
                        }
                        string sendV = MesWorkForm.Move_Joint(Joints);
                        MesWorkForm.SendMsg(sendV);
                        UpdateDataToSql();
                    }
                    catch (Exception)
                    {
                    }

                    Thread.Sleep(intervalUpdate);
                }
            }
            ))
            { IsBackground = true };
            thread2.Start();
        }

        /// <summary>
        /// Sends the current Joints values without refreshing them from j.
        /// </summary>
        public void TimelyUpdate()
        {
            string sendV = MesWorkForm.Move_Joint(Joints);
            MesWorkForm.SendMsg(sendV);

        }

        ~B_Robot_Fanuc()
        {
            FanucClose();
        }
        /// <summary>
        /// Clears isRun and waits briefly so the loops can see it; a loop still in its 10 s
        /// reconnect wait may outlive this, and then ends without reconnecting.
        /// </summary>
        public void FanucClose()
        {
            isRun = false;
            Thread.Sleep(199);
            fanuc?.ConnectClose();
        }
        /// <summary>
        /// In demo mode it creates a client without connecting. Otherwise it closes any old client
        /// and connects a new one; the caller sees whether this worked only through its next
        /// ReadString.
        /// </summary>
        private void ReConnRobot()
        {
            if (MesWorkForm.IsDemoMesServer == 1)
            {
                fanuc = new FanucInterfaceNet();
                return;
            }

            if (fanuc != null)
            {
                fanuc?.ConnectClose();
            }
            fanuc = new FanucInterfaceNet();
            fanuc.IpAddress = ip;
            fanuc.Port = port;
            var connect = fanuc.ConnectServer();
            if (connect.IsSuccess)
            {
            }

        }
        /// <summary>
        /// Closes the connection but leaves fanuc set and isRun true, so both loops keep running.
        /// </summary>
        public void DisConn()
        {
            if (fanuc != null)
            {
                fanuc?.ConnectClose();
            }
        }
        /// <summary>
        /// Expects a JSON object whose Joint array has at least nine numbers; fewer, or text that
        /// is not a JSON object, throws into the loop's catch, and j keeps its last value. Elements
        /// 0 to 5 are rounded to two places, with element 2 replaced by element 1 plus element 2;
        /// e.g. 30.004 and -10.001 give 20.0. Elements 6 to 8 are divided by 1000, so 1500 becomes
        /// 1.5, and elements 9 to 11 are 0.
        /// </summary>
        private double[] ReadResult_To_Array(string readResult)
        {
            // In demo mode it returns jDemo itself, so j and jDemo then share one array.
            if (MesWorkForm.IsDemoMesServer == 1)
            {
                return jDemo;
            }

            double[] result = new double[12];
            var model = (JObject)JsonConvert.DeserializeObject(readResult);
            JToken jTokens_Star = model["Joint"];
            result[0] = Convert.ToDouble(jTokens_Star[0]);
            result[1] = Convert.ToDouble(jTokens_Star[1]);
            result[2] = Convert.ToDouble(jTokens_Star[2]);
            result[3] = Convert.ToDouble(jTokens_Star[3]);
            result[4] = Convert.ToDouble(jTokens_Star[4]);
            result[5] = Convert.ToDouble(jTokens_Star[5]);
            result[6] = Convert.ToDouble(jTokens_Star[6]);
            result[7] = Convert.ToDouble(jTokens_Star[7]);
            result[8] = Convert.ToDouble(jTokens_Star[8]);
            result[9] = 0;
            result[10] = 0;
            result[11] = 0;

            result = new double[]{
                Math.Round(result[0], 2),
                Math.Round(result[1], 2),
                Math.Round(result[2]+result[1], 2),//需要加2轴
                Math.Round(result[3], 2),
                Math.Round(result[4], 2),
                Math.Round(result[5], 2),
                //----可以直接读取的轴----
                result[6]/1000.0f,
                result[7]/1000.0f,
                 result[8]/1000.0f,
                result[9],
                result[10],
                result[11]
                };
            return result;
        }
        public string Read_Welding(string addr)
        {
            string none = "-1";
            return none;
        }
        /// <summary>
        /// Prefixes the robot name in 【】 brackets to the current Move_Joint text.
        /// </summary>
        public string ReadTest(string robotName)
        {
            return "【" + robotName + "】" + MesWorkForm.Move_Joint(Joints);
        }
        #region SQl存储过程相关
        /// <summary>
        /// 更新数据到数据到数据库
        /// </summary>
        public void UpdateDataToSql()
        {
            StoredProcedure("Event_Robot_Update");

        }
        /// <summary>
        /// 调用存储过程更新
        /// </summary>
        /// <param name="pName"></param>
        void StoredProcedure(string pName)
        {
        }
        #endregion
    }
}
