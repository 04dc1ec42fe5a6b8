/*
 * Polls a KUKA robot through the HslCommunication KukaAvarProxyNet client and publishes joint and
 * device messages through MesWorkForm. Start stores the connection settings and launches two
 * background threads that share this instance's public fields. The poll thread reads the axis
 * values first and goes on to the position, current, velocity, override and mode reads only when
 * that read succeeds; it sends messages only when the joint message text changes. The second
 * thread re-sends both messages on every intervalUpdate tick from whatever values were last
 * stored. DisConn clears isRun to end both loops. When MesWorkForm.IsDemoMesServer is 1, every
 * read reports success without contacting the robot, leaving zeroed arrays and empty strings.
 */
using HslCommunication;
using HslCommunication.Core.Net;
using HslCommunication.Robot.KUKA;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Threading;

namespace MesWork
{
    public class B_Robot_Kuka
    {
        /// <summary>
        /// Stays null until the first pass of the poll thread calls ReConnRobot; each reconnect
        /// replaces it with a new client.
        /// </summary>
        KukaAvarProxyNet kuka = null;

        /// <summary>
        /// The -1 values are placeholders until Start overwrites them.
        /// </summary>
        string ip = "-1";
        int port = -1;
        int interval = -1;
        /// <summary>
        /// Checked by both loops on each pass and set to false only by DisConn.
        /// </summary>
        bool isRun = true;
        public double[] jDemo = new double[12];

        /// <summary>
        /// These hold the last successfully parsed "&amp;"-separated text, which a failed read
        /// parses again; before any success that text is "-1".
        /// </summary>
        string axis_act_Old = "-1";
        string pos_act_Old = "-1";
        /// <summary>
        /// Holds the JSON form of the last joint message sent by the poll thread; it starts empty,
        /// and a serialized string is never empty, so the first message is always sent.
        /// </summary>
        string md5Pos = "";

        public bool OnLine  =false;
        public string Id="-1";
        public string Name = "";

        /// <summary>
        /// Each poll assigns a new array rather than filling this one, so the send thread sees
        /// either the old or the new array.
        /// </summary>
        public double[] AXIS_ACT = new double[12];
        public double[] POS_ACT = new double[12];
        public double[] CURR_ACT = new double[12];
        public string VEL_ACT = "0";
        public string OV_PRO = "0";
        public string MODE_OP = "";

        /// <summary>
        /// Both loops index AXIS_ACT by joint position, so at most 12 joints are supported; a
        /// longer list throws, and the catch ends that pass before anything is sent.
        /// </summary>
        public List<JointConfig> Joints=null;

        public B_Robot_Kuka()
        {
          
        }

        /// <summary>
        /// Call once per instance, since each call starts two more threads on the same fields;
        /// intervalUpdate is not stored and lives only in the second thread's closure.
        /// </summary>
        public void Start( string ip, int port, int interval,int intervalUpdate,string  DeviceCode, string OpName,List<JointConfig> Joints)
        {
            this.ip = ip;
            this.port = port;
            this.interval = interval;
            this.Id = DeviceCode;
            this.Name = OpName;
            this.Joints = Joints;

           

          new Thread(() =>
          {
              while (isRun)
              {
                  try
                  {
                      // The first pass connects here; later reconnects come only from the offline
                      // branch below.
                      if (kuka == null)
                      {
                          ReConnRobot();
                      }



                      // Only the axis read decides OnLine; the later reads do not affect it.
                      // Each read fills a local first, so the resend thread never sees a field
                      // that is half filled.
                      OnLine = Read_AXIS_ACT(out double[] axis_act);
                      AXIS_ACT = axis_act;
                      if (OnLine == false)
                      {
                          // Waits 10 s before each reconnect so an unreachable robot is not
                          // hammered; after DisConn it does not reconnect.
                          Thread.Sleep(10000);
                          if (isRun)
                          {
                              ReConnRobot();
                          }
                          // The continue skips the normal interval sleep, so an offline robot is
                          // retried every 10 s only.
                          continue;
                      }

                      // Return values here are ignored. A failed position read reparses the last
                      // good text, while the other reads copy the client's Content as is.
                      // Non-numeric current text throws and ends the pass before any message.
                      Read_POS_ACT(out double[] pos_act);
                      POS_ACT = pos_act;
                      Read_CURR_ACT(out double[] curr_act);
                      CURR_ACT = curr_act;
                      Read_VEL_ACT(out string vel_act);
                      VEL_ACT = vel_act;
                      Read_OV_PRO(out string ov_pro);
                      OV_PRO = ov_pro;
                      Read_MODE_OP(out string mode_op);
                      MODE_OP = mode_op;


                      //更新联机状态到数据联 数据
                      for (int i = 0; i < Joints.Count; i++)
                      {
                          // Uses the fourth dot-separated part of the ip; for example, an ip
                          // ending in .15 gives ROBOT_KUKA_15. An ip with fewer than four parts
                          // throws here.
                          Joints[i].DeviceCode = "ROBOT_KUKA_" + ip.Split('.')[3];
                          Joints[i].Value = AXIS_ACT[i].ToString();
                      }

                      string strMove_Joint = MesWorkForm.Move_Joint(Joints);
                      // MD5 holds the JSON-quoted message text, so the comparison below amounts to
                      // comparing the message strings themselves.
                      string MD5 = Newtonsoft.Json.JsonConvert.SerializeObject(strMove_Joint);
                      if (md5Pos != MD5)
                      {
                          md5Pos = MD5;
                          //更新JavaMes
                          MesWorkForm.SendMsg(strMove_Joint);

                          //更新JavaMes
                          string strDevice_Info = MesWorkForm.Make_DeviceInfo(this);
                          MesWorkForm.SendMsg(strDevice_Info);
                      }



                  }
                  catch (Exception ex)
                  {
                  }

                  // The sleep also follows a pass that threw, so an exception never turns the loop
                  // into a busy spin.
                  Thread.Sleep(interval);
              }
          })
          { IsBackground = true }.Start();



             // Sends both messages every intervalUpdate ms, whether or not the values changed or
             // the robot is online. It also writes the same Joints entries as the poll thread.
             new Thread(() =>
             {
                 while (isRun)
                 {
                     try
                     {
                         //更新联机状态到数据联 数据
                         for (int i = 0; i < Joints.Count; i++)
                         {
                             Joints[i].DeviceCode = "ROBOT_KUKA_" + ip.Split('.')[3];
                             Joints[i].Value = AXIS_ACT[i].ToString();
                         }

                         string strMove_Joint = MesWorkForm.Move_Joint(Joints);
                         //更新JavaMes
                         MesWorkForm.SendMsg(strMove_Joint);

                         //更新JavaMes
                         string strDevice_Info = MesWorkForm.Make_DeviceInfo(this);
                         MesWorkForm.SendMsg(strDevice_Info);
                     }
                     catch (Exception ex)
                     {
                     }

                     Thread.Sleep(intervalUpdate);
                 }
             })
             { IsBackground = true }.Start();

        }
        /// <summary>
        /// Stops both loops and closes the connection; the 199 ms pause gives the loops a chance to
        /// see isRun before the client is closed. A loop in a longer sleep wakes later and ends
        /// without reconnecting.
        /// </summary>
        public void DisConn()
        {
            isRun = false;
            System.Threading.Thread.Sleep(199);

            // The client can still be null if the poll thread never reached ReConnRobot.
            kuka?.ConnectClose();
        }

        /// <summary>
        /// In demo mode it creates a client with no address and never connects. Otherwise it closes
        /// the old client and opens a new one. The ConnectServer result is not checked, so a failed
        /// connect shows up only as a failed axis read on the next pass.
        /// </summary>
        void ReConnRobot()
        {

            //添加测试代码
            if (MesWorkForm.IsDemoMesServer == 1)
            {
                kuka = new KukaAvarProxyNet();
            }
            else
            {
                //重连机器人
                if (kuka != null)
                {
                  kuka?.ConnectClose();

                }

                kuka = new KukaAvarProxyNet();
                kuka.IpAddress = ip;
                kuka.Port = port;
                OperateResult res = kuka.ConnectServer();

            }
        }

        /// <summary>
        /// Parses "{E6AXIS: A1 10.5, A2 -3.2, ...}": it keeps the text before "}", drops the prefix
        /// and turns each ", Ax " or ", Ex " into "&amp;". That gives "10.5&amp;-3.2&amp;...", and
        /// each value is rounded to 2 places. After a failure with no earlier success, the text
        /// "-1" yields AXIS_ACT[0] = -1 and the rest 0.
        /// </summary>
        bool Read_AXIS_ACT(out double[] AXIS_ACT)
        {
            AXIS_ACT = new double[12];
            bool isSuccess = false;

            //添加测试机器人
            if (MesWorkForm.IsDemoMesServer == 1)
            {
                return true;
            }

            var res=  kuka.ReadString("$AXIS_ACT");
            isSuccess = res.IsSuccess;

            var content = res.Content;            
            if (isSuccess)
            {                
                content = Regex.Split(content, "}", RegexOptions.IgnoreCase)[0];
                content = content.Replace("{E6AXIS: A1 ", "").Replace(", A2 ", "&").Replace(", A3 ", "&").Replace(", A4 ", "&").Replace(", A5 ", "&").Replace(", A6 ", "&").Replace(", E1 ", "&").Replace(", E2 ", "&").Replace(", E3 ", "&").Replace(", E4 ", "&").Replace(", E5 ", "&").Replace(", E6 ", "&");
                axis_act_Old = content;
            }
            else
            {
                content = axis_act_Old;
            }
            var xyz= content.Split('&');
            for (int i = 0; i < xyz.Length; i++)
            {
                // More than 12 parts would overflow the array, and a part that is not a number
                // throws a FormatException to the caller's catch.
                AXIS_ACT[i] = Math.Round(Convert.ToDouble(xyz[i]), 2);
            }

            return isSuccess;
        }

       /// <summary>
       /// Removes all spaces first, then keeps the text before ",S2" (case-insensitive) and drops
       /// "{E6POS:X". For example, "{E6POS: X 100, Y 20.5, Z 300, A 0, B 90, C 0, S 2, ...}"
       /// becomes "100&amp;20.5&amp;300&amp;0&amp;90&amp;0", which fills six slots and leaves the
       /// other six at 0.
       /// </summary>
       bool Read_POS_ACT(out double[] POS_ACT)
        {
            POS_ACT = new double[12];
            bool isSuccess = false;

            //添加测试机器人
            if (MesWorkForm.IsDemoMesServer == 1)
            {
                return true;
            }


            var res = kuka.ReadString("$POS_ACT");
            isSuccess = res.IsSuccess;

            var content = res.Content;
             


            // Empty content counts as a failure here, so the last good text is reparsed.
            if (isSuccess&&content.Length>0)
            {                
               content= Regex.Split(content.Replace(" ", ""), ",S2", RegexOptions.IgnoreCase)[0] ;
                content = content.Replace("{E6POS:X", "").Replace(",Y", "&").Replace(",Z", "&").Replace(",A", "&").Replace(",B", "&").Replace(",C", "&");
                pos_act_Old = content;
            }
            else
            {
                content = pos_act_Old;
            }

            var xyz = content.Split('&');
            for (int i = 0; i < xyz.Length; i++)
            {
                POS_ACT[i] = Math.Round(Convert.ToDouble(xyz[i]), 2);
            }

            return isSuccess;
        }

        bool Read_CURR_ACT(out double[] CURR_ACT)
        {
            CURR_ACT = new double[12];
            bool isSuccess = false;

            //添加测试机器人
            if (MesWorkForm.IsDemoMesServer == 1)
            {
                return true;
            }

            for (int i = 0; i < CURR_ACT.Length; i++)
            {
                // Variables are 1-based, $CURR_ACT[1] to $CURR_ACT[12], one client call each. Null
                // Content converts to 0, while non-numeric text throws.
                CURR_ACT[i] = Convert.ToDouble(kuka.ReadString(string.Format("$CURR_ACT[{0}]", i + 1)).Content);
            }



            return isSuccess;
        }

        bool Read_MODE_OP( out string MODE_OP)
        {
            MODE_OP = "";
            bool isSuccess = false;

            //添加测试机器人
            if (MesWorkForm.IsDemoMesServer == 1)
            {
                return true;
            }


            // The raw Content text is stored unparsed; the other string reads below work the same
            // way.
            MODE_OP = kuka.ReadString("$MODE_OP").Content;
             


            return isSuccess;
        }

       bool Read_OV_PRO( out string OV_PRO)
        {
            OV_PRO = "";
            bool isSuccess = false;

            //添加测试机器人
            if (MesWorkForm.IsDemoMesServer == 1)
            {
                return true;
            }


            OV_PRO = kuka.ReadString("$OV_PRO").Content;
             
            return isSuccess;
        }

       bool Read_VEL_ACT( out string VEL_ACT)
        {
            VEL_ACT = "";
            bool isSuccess = false;

            //添加测试机器人
            if (MesWorkForm.IsDemoMesServer == 1)
            {
                return true;
            }


            VEL_ACT = kuka.ReadString("$VEL_ACT").Content;
             
            return isSuccess;
        }
        
    }
}
