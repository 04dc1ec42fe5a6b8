/*
 * Polls the machine behind a CClient connection and republishes its state to the MES through
 * MesWorkForm. Start stores the settings and launches four background threads that share this
 * instance's fields. The first is a poller that reads axes, door, run status, error and comment
 * messages, current, voltage, program and fixture flags, and fires tag triggers on changes. The
 * others are a joint sender on a fixed interval, a device-info sender about once a second, and a
 * loop that calls InsertStationStatusToSql every minute. The senders use whatever values the
 * poller last stored, and every loop ends once DisConn clears isRun.
 */
using BsRmlib.EDM;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using MQTTnet;
using MesWork;

namespace MesWork
{
    public class B_Cnc_Edm
    {
        /// <summary>
        /// Created only by ReConnRobot, which the poller calls; it stays null until the first poll
        /// cycle and is replaced on each reconnect.
        /// </summary>
        private CClient edm = null;
        /// <summary>
        /// Refreshed from edm.IsConnected at the start of each poll cycle; it stays false while the
        /// offline branch reconnects.
        /// </summary>
        public bool OnLine = false;
        public string ip = "-1";
        public int port = -1;
        public int interval = -1;
        /// <summary>
        /// Shared stop flag checked by all four loops at the top of each pass; DisConn sets it to
        /// false.
        /// </summary>
        public bool isRun = true;

        public string Id = "-1";
        public string Name = "";
        /// <summary>
        /// Reported as device.Status: -1 before a client exists or while offline, 0 stop, 1 run, 3
        /// alarm. Any other EnumEdmStatus value leaves the previous number in place.
        /// </summary>
        public int edmCtrlStatus = 0;

        public ushort edmGetError = 0;
        public ushort edmGetError_Old = 0;
        public string edmGetErrMsg = "";

        public ushort edmGetComment = 0;
        public ushort edmGetComment_Old = 0;
        public string edmGetComMsg = "";

        public int edmGetCurrent = 0;           // 获取当前运行电流
        public int edmGetVoltage = 0;           // 获取电压
        public string programName = "";
        public string edmGetRunTime = "";

        public string progContent = "";

        public uint toolNum_Set = 0;

        /// <summary>
        /// Starts at 3, outside the door states handled below, so the first read of 0, 1 or 2
        /// counts as a change; a first read of 1 fires the door-close tag at startup.
        /// </summary>
        public ushort doorAtStatus = 3;
        public ushort doorAtStatus_Old = 3;

        /// <summary>
        /// Time of the last device-info send; the third loop compares it with the clock before
        /// sending.
        /// </summary>
        public DateTime start = DateTime.Now;

        // 工作台夹具是否有工件
        public ushort workbench_HasPart = 0;
        /// <summary>
        /// Starting at 0 means a first read of 0 fires no trigger, while any other first value
        /// does; the spindle and tool-library pairs below start the same way.
        /// </summary>
        public ushort workbench_HasPart_Old = 0;

        // 主轴夹具是否有刀具
        public ushort spindleClamp_HasPart = 0;
        public ushort spindleClamp_HasPart_Old = 0;

        // 刀库夹具是否有工件
        public ushort toolLib_HasPart = 0;
        public ushort toolLib_HasPart_Old = 0;

        /// <summary>
        /// 1 when the last read current was above 5, else 0.
        /// </summary>
        public int IsSpark = 0;
        public int IsSpark_Old = 0;

        public double[] absolute_j = new double[12];
        public double[] relative_j = new double[12];
        /// <summary>
        /// Replaced by a fresh array on each poll; indexes 0 to 5 feed the axis list and index i
        /// feeds Joints[i]. While offline it keeps the last values read.
        /// </summary>
        public double[] machine_j = new double[12];
        /// <summary>
        /// Returned in place of a real read when MesWorkForm.IsDemoMesServer is 1; machine_j then
        /// refers to this same array.
        /// </summary>
        public double[] jDemo = new double[12];
        /// <summary>
        /// Two threads overwrite DeviceCode and Value of these entries. An entry at index 12 or
        /// above makes machine_j[i] throw, which the loops' catch swallows, so that pass sends
        /// nothing.
        /// </summary>
        public List<JointConfig> Joints = null;
        /// <summary>
        /// Last joint message the poller sent; that thread does not resend an identical message.
        /// </summary>
        public string sendStr_Old = "";
        public string payloadInfoStr_Old = "";

        public B_Cnc_Edm()
        {

        }

        /// <summary>
        /// Returns as soon as the four threads are started; interval and intervalUpdate are sleep
        /// times in milliseconds. Each call starts another set of threads over the same fields.
        /// </summary>
        public void Start(string ip, int port, int interval, int intervalUpdate, 
            string DeviceCode, string OpName, List<JointConfig> Joints,
            string tagID_DoorOpen = "", string tagID_DoorClose = "", string tagID_Workbench = "", string tagID_SpindleClamp = "", string tagID_ToolLib = "", string modelCode_Spark = "")
        {
            this.ip = ip;
            this.port = port;
            this.interval = interval;
            Id = DeviceCode;
            Name = OpName;
            this.Joints = Joints;

            #region 读 DT_C_B_STATUS
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                while (isRun)
                {
                    try
                    {
                        // ReConnRobot assigns edm before calling Connect, so even if that connect
                        // throws, later cycles take the IsConnected path and the offline branch
                        // retries.
                        if (edm == null)
                        {
                            edmCtrlStatus = -1;
                            ReConnRobot();
                        }
                        OnLine = edm.IsConnected();
                        if (OnLine)
                        {
                            // Read first so the joint values sent at the end of this cycle match
                            // this poll.
                            machine_j = ReadResult_To_Array();

                            // 安全门状态
                            doorAtStatus = edm.EdmStatFrontDoor();
                            if (doorAtStatus_Old != doorAtStatus)
                            {
                                // The switch keys off the state entered. Entering 1 fires the
                                // door-close tag and entering 2 fires the door-open tag. Entering
                                // 0, or any other value, fires nothing.
                                switch (doorAtStatus)
                                {
                                    case 0:
                                        break;
                                    case 1:// 安全门关闭
                                        MesWorkForm.S_C_B_TagIDTrigger(this.Name, tagID_DoorClose, "1");
                                        break;
                                    case 2:// 安全门打开
                                        MesWorkForm.S_C_B_TagIDTrigger(this.Name, tagID_DoorOpen, "1");
                                        break;
                                }
                            }
                            doorAtStatus_Old = doorAtStatus;

                            EnumEdmStatus edmStatus = edm.EdmCtrlStatus();
                            // Maps the controller enum onto the numeric status; cases not listed
                            // keep the previous edmCtrlStatus.
                            switch (edmStatus)
                            {
                                case EnumEdmStatus.Edm_Stop:
                                    this.edmCtrlStatus = 0;
                                    break;
                                case EnumEdmStatus.Edm_Run:
                                    this.edmCtrlStatus = 1;
                                    break;
                                case EnumEdmStatus.Edm_Alarm:
                                    this.edmCtrlStatus = 3;
                                    break;
                            }
                            // 故障
                            edmGetError = edm.EdmGetError();
                            // The text is looked up for the code on every cycle. The device-info
                            // loop reports an alarm only when this text is non-empty, and a tip
                            // only when the comment text below is non-empty.
                            edmGetErrMsg = edm.EdmGetErrMsg(edmGetError);
                            edmGetError_Old = edmGetError;

                            // 警告
                            edmGetComment = edm.EdmGetComment();
                            edmGetComMsg = edm.EdmGetComMsg(edmGetComment);
                            edmGetComment_Old = edmGetComment;

                            // 电压电流
                            edmGetCurrent = edm.EdmGetCurrent();
                            edmGetVoltage = edm.EdmGetVoltage();
                            // Spark is inferred from current alone: a reading of 6 gives 1, a
                            // reading of 5 gives 0.
                            if (edmGetCurrent > 5)
                            {
                                IsSpark = 1;
                            }
                            else
                            {
                                IsSpark = 0;
                            }
                            IsSpark_Old = IsSpark;

                            // 零件加工程序名称
                            programName = edm.PrgGetSelMain();

                            // 使用时间
                            edmGetRunTime = edm.EdmGetRunTime().ToString();

                            // 主加工 NC 代码
                            progContent = edm.EdmGetDispNc().nc;

                            // 换刀位号
                            toolNum_Set = edm.EdmGetToolNo();

                            //工作台夹具是否有工件
                            workbench_HasPart = edm.EdmStatWorkbenExistPiece();
                            // The trigger carries the new value as text, so a change from 0 to 1
                            // sends "1". The spindle and tool-library checks below work the same
                            // way.
                            if (workbench_HasPart_Old != workbench_HasPart)
                            {
                                MesWorkForm.S_C_B_TagIDTrigger(this.Name, tagID_Workbench, workbench_HasPart.ToString());
                            }
                            workbench_HasPart_Old = workbench_HasPart;
                            //主轴夹具是否有刀具
                            spindleClamp_HasPart = edm.EdmStatSpindleExistTool();
                            if (spindleClamp_HasPart_Old != spindleClamp_HasPart)
                            {
                                MesWorkForm.S_C_B_TagIDTrigger(this.Name, tagID_SpindleClamp, spindleClamp_HasPart.ToString());
                            }
                            spindleClamp_HasPart_Old = spindleClamp_HasPart;
                            //刀库刀位夹具是否有工件
                            toolLib_HasPart = edm.EdmStatMagaginExistTool();
                            if (toolLib_HasPart_Old != toolLib_HasPart)
                            {
                                MesWorkForm.S_C_B_TagIDTrigger(this.Name, tagID_ToolLib, toolLib_HasPart.ToString());
                            }
                            toolLib_HasPart_Old = toolLib_HasPart;
                        }
                        else
                        {
                            // Offline: marks status -1, waits 10 s, then rebuilds the client;
                            // continue skips the joint update and the interval sleep.
                            edmCtrlStatus = -1;
                            Thread.Sleep(10000);
                            ReConnRobot();
                            continue;
                        }
                        // Copies the polled positions into the shared joint entries before
                        // serializing them.
                        for(int i=0;i<Joints.Count; i++)
                        {
                            Joints[i].DeviceCode = DeviceCode;
                            Joints[i].Value = machine_j[i].ToString();
                        }

                        string sendStr = MesWorkForm.Move_Joint(Joints);
                        // Sends only when the serialized message differs from the last one this
                        // thread sent.
                        if (sendStr_Old != sendStr)
                        {
                            sendStr_Old = sendStr;
                            MesWorkForm.SendMsg(sendStr);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // A pass that throws still reaches this sleep, since the catch is empty.
                    System.Threading.Thread.Sleep(interval);
                }
            }))
            { IsBackground = true }.Start();
            #endregion

            #region 写 DT_B_C_ROBOT
            // Sends the joints every intervalUpdate whether or not they changed. It uses the last
            // machine_j even while the poller is offline or reconnecting.
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                while (isRun)
                {
                    try
                    {
                        for (int i = 0; i < Joints.Count; i++)
                        {
                            Joints[i].DeviceCode = DeviceCode;
                            Joints[i].Value = machine_j[i].ToString();
                        }
                        string sendStr = MesWorkForm.Move_Joint(Joints);
                        MesWorkForm.SendMsg(sendStr);
                    }
                    catch (Exception)
                    {
                    }
                    System.Threading.Thread.Sleep(intervalUpdate);
                }
            }))
            { IsBackground = true }.Start();
            #endregion

            #region 读 DT_C_B_STATUS
            // Calls the two update methods first, then builds one DeviceInfo from the fields the
            // poller last stored.
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                while (isRun)
                {
                    UpdateDataToSql();
                    UpdateStationStatusToSql();

                    DeviceInfo device = new DeviceInfo();
                    device.order = "";
                    device.Name = this.Name;
                    device.Id = this.Id;
                    device.Status = edmCtrlStatus.ToString();
                    device.Program = programName;
                    device.ProgramStatus = "";
                    device.Feed = "";
                    device.Speed = "";
                    device.Rapid = "";

                    device.Current = edmGetCurrent.ToString();
                    device.Voltage = edmGetVoltage.ToString();
                    device.Axis = new List<AxisInfo>();
                    device.Tool = null;
                    device.OtherParameter = new List<ParameterInfo>();

                    device.Alarm = new List<AlarmInfo>();
                    // The alarm time is the moment this payload is built, not when the fault was
                    // read; "G" is the general date and long time pattern of the current culture.
                    if (edmGetErrMsg.Length > 0)
                    {
                        device.Alarm.Add(new AlarmInfo { AlarmCode = edmGetError.ToString(), Alarm= edmGetErrMsg, AlarmTime = DateTime.Now.ToString("G")});
                    }
                    device.Tip = new List<TipInfo>();
                    if (edmGetComMsg.Length > 0)
                    {
                        device.Tip.Add(new TipInfo { TipCode = edmGetComment.ToString(),Tip= edmGetComMsg,TipTime = DateTime.Now.ToString("G")});
                    }

                    // Axis names X to W map to machine_j indexes 0 to 5; outside demo mode V and W
                    // are always 0 because ReadResult_To_Array never reads them.
                    device.Axis.Add(new AxisInfo { AxisName = "X", AxisValue = machine_j[0].ToString()});
                    device.Axis.Add(new AxisInfo { AxisName = "Y", AxisValue = machine_j[1].ToString() });
                    device.Axis.Add(new AxisInfo { AxisName = "Z", AxisValue = machine_j[2].ToString() });
                    device.Axis.Add(new AxisInfo { AxisName = "U", AxisValue = machine_j[3].ToString() });
                    device.Axis.Add(new AxisInfo { AxisName = "V", AxisValue = machine_j[4].ToString() });
                    device.Axis.Add(new AxisInfo { AxisName = "W", AxisValue = machine_j[5].ToString() });
                    string sendStrPayload = MesWorkForm.Make_DeviceInfo(new List<DeviceInfo>() { device });
                    DateTime m_st = DateTime.Now;
                    // The payload is sent only when more than 1000 ms have passed since the last
                    // send; a pass whose elapsed time is 1000 ms or less builds a payload and
                    // drops it.
                    if ((m_st - start).TotalMilliseconds > 1000.0)
                    {
                        payloadInfoStr_Old = sendStrPayload;
                        MesWorkForm.SendMsg(sendStrPayload);

                        start = m_st;
                    }
                    System.Threading.Thread.Sleep(1000);
                }
            }))
            { IsBackground = true }.Start();
            #endregion

            // Calls InsertStationStatusToSql once a minute; the first call happens right away,
            // before the first sleep.
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                while (isRun)
                {
                    InsertStationStatusToSql();

                    System.Threading.Thread.Sleep(60000);
                }
            }))
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// Sends the Joints entries as they currently stand, without copying machine_j into them
        /// first.
        /// </summary>
        public void TimelyUpdate()
        {
            string sendStr = MesWorkForm.Move_Joint(Joints);
            MesWorkForm.SendMsg(sendStr);
        }

        ~B_Cnc_Edm()
        {
            DisConn();
        }

        /// <summary>
        /// Clearing isRun does not stop the threads at once. Each exits when its loop next checks
        /// the flag, which for a sleeping thread can be up to its sleep time later; the 199 ms
        /// pause comes before the disconnect.
        /// </summary>
        public void DisConn()
        {
            isRun = false;
            Thread.Sleep(199);
            edm?.Disconnect();
        }

        private void ReConnRobot()
        {
            if (edm != null)
            {
                edm?.Disconnect();
            }
            edm = new CClient();
            // The port is cast to uint; in the default unchecked context the initial -1 would
            // become 4294967295.
            edm.Connect(this.ip, (uint)this.port);
        }

        /// <summary>
        /// In demo mode returns the jDemo array itself. Otherwise reads the raw machine positions
        /// of X, Y, Z and U and divides each by its scale from GetAxisDec; V, W and indexes 6 to 11
        /// stay at 0.
        /// </summary>
        private double[] ReadResult_To_Array()
        {
            if (MesWorkForm.IsDemoMesServer == 1)
            {
                return jDemo;
            }
            else
            {
                double[] result = new double[12];

                // 获取机床坐标系结果
                double x = edm.EdmGetMachine(EnumAxisNo.EnumAxisX) / GetAxisDec(EnumAxisNo.EnumAxisX);
                double y = edm.EdmGetMachine(EnumAxisNo.EnumAxisY) / GetAxisDec(EnumAxisNo.EnumAxisY);
                double z = edm.EdmGetMachine(EnumAxisNo.EnumAxisZ) / GetAxisDec(EnumAxisNo.EnumAxisZ);
                double u = edm.EdmGetMachine(EnumAxisNo.EnumAxisU) / GetAxisDec(EnumAxisNo.EnumAxisU);
                double v = 0;
                double w = 0;

                result[0] = x;
                result[1] = y;
                result[2] = z;
                result[3] = u;
                result[4] = v;
                result[5] = w;

                return result;
            }
        }

        /// <summary>
        /// Maps the controller's decimal count for an axis to a divisor: 3 gives 1000, 4 gives
        /// 10000, and any other count falls back to 1000. A raw 123456 thus reads as 123.456 with 3
        /// decimals or 12.3456 with 4.
        /// </summary>
        private double GetAxisDec(EnumAxisNo axis)
        {
            CPosInfo posInfo = edm.EdmGetPosInfo(axis);
            if (posInfo.dec == 3)
            {
                return 1000;
            }
            else if (posInfo.dec == 4)
            {
                return 10000;
            }
            else
                return 1000;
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

        public void UpdateDataToSql()
        {
        }

        private void UpdateStationStatusToSql()
        {
        }

        private void InsertStationStatusToSql()
        {
        }
    }
}
