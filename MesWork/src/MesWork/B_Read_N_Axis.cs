/*
 * Reads the axis positions of one device from its PLC tag group and publishes them through
 * MesWorkForm on three background threads. A fast loop sends only when the Move_Joint text
 * changes. A slow loop sends every intervalUpdate ms regardless. A third loop sends a J1 to J4
 * DeviceInfo through Make_DeviceInfo every 300 ms. All three call Read_N_Axis, which returns a
 * value per joint and a success flag, and the first two write into the same JointConfig objects
 * passed to Start.
 */
using MesWork;

using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using OpcBasic;
using System.Threading;
using System.Data.OleDb;
using Newtonsoft.Json;
using HslCommunication.Robot.FANUC;

namespace MesWork
{
    //读取N个轴/NAxis

    public class B_Read_N_Axis
    {
        /// <summary>
        /// Last text sent by the change-driven loop; only that loop updates it, so a forced send
        /// does not reset the comparison.
        /// </summary>
        string sendStr_Temp = "-1";

        string opName = "";
        int axisNum = 1;//轴的数量。
        int interval = 100;//读取周期
        int intervalUpdate = 10000; //强制更新周期
        string Id = "";
        string Name = "";
        public void Start(int interval, int intervalUpdate,
            string opName, List<JointConfig> Joints, string Id, string Name)
        {
            // Joints.Count fixes how many tags Read_N_Axis expects; the list must keep that size
            // while the threads run, or indexing it throws.
            axisNum = Joints.Count;
            this.interval = interval;
            this.intervalUpdate = intervalUpdate;
            this.opName = opName;
            // The closures use the interval, Joints, Id and Name parameters, not the fields, so
            // later changes to the fields do not affect the running loops.
            Thread thread = new Thread(new ThreadStart(delegate
            {
                while (true)
                {
                    try
                    {
                        double[] arrayVal = Read_N_Axis(out bool success);
                        // A failed read sleeps and skips publishing, so the loop delay stays
                        // interval either way.
                        if (!success)
                        {
                            Thread.Sleep(interval);
                            continue;
                        }
                        // Every joint gets the station opName as its device code before Move_Joint
                        // builds the message text.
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

                            MesWorkForm.WriteLog(sendStr);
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
                        // The forced loop publishes and logs even when nothing changed, so
                        // subscribers receive the state at least every intervalUpdate ms while
                        // reads succeed.
                        double[] arrayVal = Read_N_Axis(out bool success);
                        if (!success)
                        {
                            Thread.Sleep(intervalUpdate);
                            continue;
                        }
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

                        MesWorkForm.WriteLog(sendStr);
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

            Thread thread_Update_RosLink = new Thread(new ThreadStart(delegate
            {
                while (true)
                {
                    try
                    {
                        // A new DeviceInfo is built on each pass, with an empty order and the Id
                        // and Name given to Start.
                        DeviceInfo deviceValue = new DeviceInfo();
                        deviceValue.order = "";
                        deviceValue.Name = Name;
                        deviceValue.Id = Id;
                        deviceValue.Axis = new List<AxisInfo>();
                        deviceValue.OtherParameter = new List<ParameterInfo>();

                        double[] arrayVal = Read_N_Axis(out bool success);
                        if (!success)
                        {
                            Thread.Sleep(300);
                            continue;
                        }


                        // This reads indices 0 to 3 whatever the joint count is, so with fewer than
                        // four axes each pass throws into the catch below and nothing is sent.
                        deviceValue.Axis.Add(new AxisInfo
                        {
                            AxisName = "J1",
                            AxisValue = Math.Round(arrayVal[0], 2).ToString(),
                        });
                        deviceValue.Axis.Add(new AxisInfo
                        {
                            AxisName = "J2",
                            AxisValue = Math.Round(arrayVal[1], 2).ToString(),
                        });
                        deviceValue.Axis.Add(new AxisInfo
                        {
                            AxisName = "J3",
                            AxisValue = Math.Round(arrayVal[2], 2).ToString(),
                        });
                        deviceValue.Axis.Add(new AxisInfo
                        {
                            AxisName = "J4",
                            AxisValue = Math.Round(arrayVal[3], 2).ToString(),
                        });


                        // The list holds one device with its four rounded axis values and an empty
                        // OtherParameter list; e.g. 12.3456 is sent as "12.35".
                        string sendStr2 = MesWorkForm.Make_DeviceInfo(new List<DeviceInfo>() { deviceValue });

                        MesWorkForm.SendMsg(sendStr2);
                    }
                    catch (Exception)
                    {
                    }
                    Thread.Sleep(300);
                }
            }
        ))
            { IsBackground = true };
            thread_Update_RosLink.Start();
        }
        /// <summary>
        /// Builds a result of axisNum values indexed by each tag's ShaftID, so ShaftIDs must run
        /// from 0 to axisNum - 1; one outside that range throws to the caller's catch. Two tags
        /// with one ShaftID leave another slot at 0. A tag value of -1, -2, -5 or 100 marks the
        /// read as failed, but the array is still filled. Example: three tags with ShaftID 0, 1, 2
        /// and values 10.5, -1, 3 give [10.5, -1, 3] with success false.
        /// </summary>
        public double[] Read_N_Axis(out bool success)
        {
            success = true;

            double[] res = new double[axisNum];

            //读取全部
            ConcurrentDictionary<string, object> cd_OpNameGroupData = PlcLinkForm.ReadPLC_GroupData(opName);
            // If the tag group does not have exactly one tag per axis, the read counts as failed.
            if (axisNum != cd_OpNameGroupData.Count)
            {
                success = false;
                return res;
            }
            List<bool> failedValues = new List<bool>();
            foreach (var item in cd_OpNameGroupData)
            {

                TagFormat tf = (TagFormat)(item.Value);
                int shaftID = Convert.ToInt32(tf.ShaftID);
                double TagValue = Convert.ToDouble(tf.TagValue);
                if (!(TagValue == -1 || TagValue == -2 || TagValue == -5 || TagValue == 100))
                {
                }
                else
                    failedValues.Add(false);
                res[shaftID] = TagValue;
            }
            if (failedValues.Count() > 0)
            {
                success = false;
                return res;
            }
            return res;
        }

    }
}
