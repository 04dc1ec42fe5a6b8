/*
 * Reads three axes of an axis card and publishes them as joint values through MesWorkForm. Each
 * axis is stored in the PLC tag group as an integer part and a thousandths part. One background
 * loop sends when the Move_Joint text changes, and another sends every intervalUpdate ms
 * regardless. Both write into the same JointConfig list, and unlike B_Read_N_Axis, neither logs
 * nor checks a success flag.
 */
using MesWork;

using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using OpcBasic;
using System.Threading;
using System.Data.OleDb;
using Newtonsoft.Json;
using HslCommunication.Robot.FANUC;
namespace MesWork
{
    //读取轴卡的各个轴/NAxis

    public class B_Read_N_AxisCard
    {
        /// <summary>
        /// Last text sent by the change loop; the forced loop leaves it alone.
        /// </summary>
        string sendStr_Temp = "-1";

        string opName = "";
        int axisNum = 1;//轴的数量。
        int interval = 100;//读取周期
        int intervalUpdate = 10000; //强制更新周期
        public void Start(int interval, int intervalUpdate,
            string opName, List<JointConfig> Joints)
        {
            // axisNum is taken from the joint list; Read_N_Axis returns one value per joint.
            axisNum = Joints.Count;
            this.interval = interval;
            this.intervalUpdate = intervalUpdate;
            this.opName = opName;
            // The loops close over the interval and Joints parameters, so later field changes do
            // not reach them.
            Thread thread = new Thread(new ThreadStart(delegate
            {
                while (true)
                {
                    try
                    {
                        double[] arrayVal = Read_N_Axis();

                        // Read_N_Axis always returns axisNum values, so this writes every joint.
                        for (int i = 0; i < arrayVal.Length; i++)
                        {
                            Joints[i].DeviceCode = opName;
                            Joints[i].Value = arrayVal[i].ToString();
                        }

                        string sendStr = MesWorkForm.Move_Joint(Joints);
                        //发布Mqtt【设备.机器人.关节】消息；
                        if (sendStr_Temp != sendStr)
                        {
                            MesWorkForm.SendMsg(sendStr);
                            //发布Mqtt,为了快速给其他调用。
                            MesWorkForm.S_C_B_Info_Fast(Joints);
                        }
                        sendStr_Temp = sendStr;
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
            //开下另外一个线程,定时强制发送一次
            Thread thread_Update = new Thread(new ThreadStart(delegate
            {
                while (true)
                {
                    try
                    {
                        // Missing tags read as 0, so the forced loop can publish zeros before the
                        // PLC group has data.
                        double[] arrayVal = Read_N_Axis();//获取当前值
                        for (int i = 0; i < arrayVal.Length; i++)
                        {
                            Joints[i].DeviceCode = opName;
                            Joints[i].Value = arrayVal[i].ToString();
                        }
                        string sendStr = MesWorkForm.Move_Joint(Joints);
                        //发布Mqtt【设备.机器人.关节】消息；
                        MesWorkForm.SendMsg(sendStr);
                        //发布Mqtt,为了快速给其他调用。
                        MesWorkForm.S_C_B_Info_Fast(Joints);
                    }
                    catch (Exception)
                    {
                    }
                    Thread.Sleep(intervalUpdate);
                }
            }
         ))
            { IsBackground = true };
            thread_Update.Start();
        }
        /// <summary>
        /// Sums each pair as whole part plus thousandths; e.g. code 101 = 45 and 102 = 250 give J1
        /// = 45.25. The array starts with at least three slots so indices 0 to 2 are always valid,
        /// then is resized to axisNum: two joints drop J3, and five joints leave slots 3 and 4 at
        /// 0. Codes other than 101, 102, 201, 202, 301 and 302 are ignored, and a code seen twice
        /// keeps the last value enumerated.
        /// </summary>
        public double[] Read_N_Axis()
        {
            double[] res = new double[Math.Max(axisNum, 3)];
            double J1_Minute = 0;//1轴整数部分
            double J1_Millisecond = 0;//1轴千分部分
            double J2_Minute = 0;//2轴整数部分
            double J2_Millisecond = 0;//2轴千分部分
            double J3_Minute = 0;//3轴整数部分
            double J3_Millisecond = 0;//3轴千分部分
            //读取全部
            ConcurrentDictionary<string, object> cd_OpNameGroupData = PlcLinkForm.ReadPLC_GroupData(opName);
            foreach (var item in cd_OpNameGroupData)
            {
                TagFormat tf = (TagFormat)(item.Value);
                // A tag value that Convert cannot turn into a double throws and ends the read in
                // the caller's catch.
                int TagTypeCodeID = Convert.ToInt32(tf.TagTypeCodeID);
                double TagValue = Convert.ToDouble(tf.TagValue);
                switch (TagTypeCodeID)
                {
                    case 101:
                        J1_Minute = TagValue;
                        break;
                    case 102:
                        J1_Millisecond = TagValue;
                        break;
                    case 201:
                        J2_Minute = TagValue;
                        break;
                    case 202:
                        J2_Millisecond = TagValue;
                        break;
                    case 301:
                        J3_Minute = TagValue;
                        break;
                    case 302:
                        J3_Millisecond = TagValue;
                        break;

                }
            }
            res[0] = J1_Minute + J1_Millisecond * 0.001;
            res[1] = J2_Minute + J2_Millisecond * 0.001;
            res[2] = J3_Minute + J3_Millisecond * 0.001;
            Array.Resize(ref res, axisNum);
            return res;
        }

    }
}
