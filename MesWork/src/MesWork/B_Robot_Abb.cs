/*
 * Polls an ABB robot controller through the ABB controller library and publishes its joint values
 * and two digital signals to the MES. Start splits the two "address,tagID" settings and then
 * launches two threads. The first connects, reads six robot axes plus a seventh from a PLC tag,
 * reads both signals and fires a tag trigger when either changes. The second resends the joints on
 * a fixed interval. Both threads share j and the controller, and they stop once DisConn clears
 * isRun.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MQTTnet;
using System.Security.Cryptography;
using MesWork;
using OpcBasic;

namespace MesWork
{
    public class B_Robot_Abb
    {
        /// <summary>
        /// Stays null after ReConnRobot if no scanned controller matches ip and cname. The poll
        /// loop then throws on abb.Connected, swallows it, and tries to connect again next cycle.
        /// </summary>
        private ABB.Robotics.Controllers.Controller abb = null;
        public bool OnLine = false;
        public string ip = "-1";
        public string cname = "";
        public int interval = -1;
        public bool isRun = true;

        public string Id = "-1";
        public string Name = "";

        public string robotWorkbench_1 = "";
        /// <summary>
        /// Starts empty, so the first value read always fires the trigger; the second signal's old
        /// value starts the same way.
        /// </summary>
        public string robotWorkbench_Old_1 = "";
        public string robotWorkbench_2 = "";
        public string robotWorkbench_Old_2 = "";

        /// <summary>
        /// PLC tag whose value ReadResult_To_Array reports as the seventh axis.
        /// </summary>
        public string TagID_Axis_7 = "";

        public double[] j = new double[12];
        public double[] jDemo = new double[12];
        public List<JointConfig> Joints = null;

        public string sendStr_Old = "";

        public B_Robot_Abb()
        {

        }

        /// <summary>
        /// TagID_DoorOpen and TagID_DoorClose are each "signalAddress,tagID". A value without a
        /// comma, such as the empty one LoadDevice gives, has an empty tag ID.
        /// </summary>
        public void Start(string ip, string cname, int interval, int intervalUpdate, string DeviceCode, string OpName, List<JointConfig> Joints, string TagID_DoorOpen = "", string TagID_DoorClose = "", string TagID_Axis_7 = "")
        {
            this.ip = ip;
            this.cname = cname;
            this.interval = interval;
            Id = DeviceCode;
            Name = OpName;
            this.Joints = Joints;
            this.TagID_Axis_7 = TagID_Axis_7;

            string robotWorkbench_1_Addr = TagID_DoorOpen.Split(',')[0];
            // Only the first two fields are used: for "a,b,c" the address is "a" and the tag ID is
            // "b".
            string robotWorkbench_1_TagID = (TagID_DoorOpen + ",").Split(',')[1];

            string robotWorkbench_2_Addr = TagID_DoorClose.Split(',')[0];
            string robotWorkbench_2_TagID = (TagID_DoorClose + ",").Split(',')[1];

            #region 读 DT_C_B_STATUS
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                while (isRun)
                {
                    try
                    {
                        if (abb == null)
                        {
                            ReConnRobot();
                        }
                        OnLine = abb.Connected;
                        if (OnLine)
                        {
                            j = ReadResult_To_Array();
                            // 工作台
                            robotWorkbench_1 = ReadIO(robotWorkbench_1_Addr);
                            if (robotWorkbench_Old_1 != robotWorkbench_1)
                            {
                                MesWorkForm.S_C_B_TagIDTrigger(this.Name, robotWorkbench_1_TagID, robotWorkbench_1);
                            }
                            robotWorkbench_Old_1 = robotWorkbench_1;

                            // 工作台
                            robotWorkbench_2 = ReadIO(robotWorkbench_2_Addr);
                            if (robotWorkbench_Old_2 != robotWorkbench_2)
                            {
                                MesWorkForm.S_C_B_TagIDTrigger(this.Name, robotWorkbench_2_TagID, robotWorkbench_2);
                            }
                            robotWorkbench_Old_2 = robotWorkbench_2;
                        }
                        else
                        {
                            // Offline: waits 10 s and reconnects; continue skips the joint send
                            // and the interval sleep.
                            Thread.Sleep(10000);
                            ReConnRobot();
                            continue;
                        }

                        // j has 12 slots, so a Joints entry at index 12 or above throws and this
                        // pass sends nothing.
                        for (int i = 0; i < Joints.Count; i++)
                        {
                            Joints[i].DeviceCode = DeviceCode;
                            Joints[i].Value = j[i].ToString();
                        }
                        string sendStr = MesWorkForm.Move_Joint(Joints);
                        // The joint message goes out only when it differs from the last one this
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
                    System.Threading.Thread.Sleep(interval);
                }
            }))
            { IsBackground = true }.Start();
            #endregion

            #region 写 DT_B_C_ROBOT
            // Resends the joints every intervalUpdate whether or not they changed, from whatever j
            // the poller last stored.
            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                while (isRun)
                {
                    try
                    {
                        for (int i = 0; i < Joints.Count; i++)
                        {
                            Joints[i].DeviceCode = DeviceCode;
                            Joints[i].Value = j[i].ToString();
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
        }

        /// <summary>
        /// Casts the signal to DigitalSignal, so a non-digital signal throws to the poll loop's
        /// catch, and a missing signal gives "". Ignoring case, "0" and "false" become "0", "1" and
        /// "true" become "1", and any other text is returned as it is.
        /// </summary>
        private string ReadIO(string addr)
        {
            string r = "";
            ABB.Robotics.Controllers.IOSystemDomain.DigitalSignal robotWorkbench = (ABB.Robotics.Controllers.IOSystemDomain.DigitalSignal)abb.IOSystem.GetSignal(addr);
            if (robotWorkbench != null)
            {
                r = robotWorkbench.Value.ToString();
            }
            switch (r.ToLower())
            {
                case "0":
                case "false":
                    r = "0";
                    break;
                case "1":
                case "true":
                    r = "1";
                    break;
            }
            return r;
        }

        ~B_Robot_Abb()
        {
            DisConn();
        }

        /// <summary>
        /// Sets the stop flag, pauses 199 ms and logs off; the threads exit when they next check
        /// isRun.
        /// </summary>
        public void DisConn()
        {
            isRun = false;
            Thread.Sleep(199);
            abb?.Logoff();
        }

        /// <summary>
        /// In demo mode a default Controller is created without scanning. Otherwise the old
        /// controller is logged off and the network is scanned. Each controller whose address text
        /// equals ip and whose system name equals cname is created and logged on as the default
        /// user; if several match, the last one is kept, and if none do, abb stays null.
        /// </summary>
        private void ReConnRobot()
        {
            if (MesWorkForm.IsDemoMesServer == 1)
            {
                abb = new ABB.Robotics.Controllers.Controller();
            }
            else
            {
                if (abb != null)
                {
                    abb?.Logoff();
                    abb = null;
                }
                ABB.Robotics.Controllers.Discovery.NetworkScanner scanner = new ABB.Robotics.Controllers.Discovery.NetworkScanner();
                ABB.Robotics.Controllers.ControllerInfo[] controllers = scanner.GetControllers();
                foreach (ABB.Robotics.Controllers.ControllerInfo info in controllers)
                {
                    if (info.IPAddress.ToString() == this.ip & info.SystemName == this.cname)
                    {
                        abb = ABB.Robotics.Controllers.ControllerFactory.CreateFrom(info);
                        abb.Logon(ABB.Robotics.Controllers.UserInfo.DefaultUser);
                    }
                }
            }
        }

        /// <summary>
        /// Demo mode returns the jDemo array itself. Otherwise index 6 holds the PLC value of
        /// TagID_Axis_7, or 0 if that read or its float conversion fails. Indexes 0 to 5 take the
        /// six axes of the active mechanical unit, and 7 to 11 stay 0.
        /// </summary>
        private double[] ReadResult_To_Array()
        {
            if (MesWorkForm.IsDemoMesServer == 1)
            {
                return jDemo;
            }
            else
            {
                float axis_7 = 0;
                try
                {
                    string axis_7_s = PlcLinkForm.ReadPLC(TagID_Axis_7).ToString();
                    axis_7 = Convert.ToSingle(axis_7_s);
                }
                catch (Exception)
                {
                }

                double[] result = new double[12];
                ABB.Robotics.Controllers.RapidDomain.JointTarget jointTarget = abb.MotionSystem.ActiveMechanicalUnit.GetPosition();
                result[0] = jointTarget.RobAx.Rax_1;
                result[1] = jointTarget.RobAx.Rax_2;
                result[2] = jointTarget.RobAx.Rax_3;
                result[3] = jointTarget.RobAx.Rax_4;
                result[4] = jointTarget.RobAx.Rax_5;
                result[5] = jointTarget.RobAx.Rax_6;
                result[6] = axis_7;

                return result;
            }
        }
    }
}
