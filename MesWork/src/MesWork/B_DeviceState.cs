/*
 * Runs three background loops for one station. One refreshes a snapshot of its PLC tag group every
 * interval ms. The other two walk that snapshot every intervalUpdate and intervalInsert ms through
 * StoredProcedure, with an update or an insert procedure name. The snapshot is shared by swapping
 * the cd_OpNameGroupData reference, so the walkers see either the previous or the new dictionary
 * whole.
 */
using System;
using System.Threading;
using System.Collections.Concurrent;//ConcurrentDictionary



using LANRAVEX;
using OpcBasic;

namespace MesWork
{
    //设备状态信息
    public class B_DeviceState
    {

        public int interval = 0;//自动读取周期
        public int intervalUpdate = 0;//自动更新周期

        public int intervalInsert = 0;//自动插入周期
        public string opName = "";//工位号


        /// <summary>
        /// Replaced, not modified, by the read loop; it starts empty, so walks before the first
        /// read find nothing.
        /// </summary>
        public ConcurrentDictionary<string, object> cd_OpNameGroupData = new ConcurrentDictionary<string, object>();


        public B_DeviceState(int interval, int intervalUpdate, int intervalInsert, string opName)
        {
            this.interval = interval;
            this.intervalUpdate = intervalUpdate;
            this.intervalInsert = intervalInsert;//自动插入周期
            this.opName = opName;//工位号
        }
        /// <summary>
        /// Each call starts three more threads, so call it once per instance. An interval of 0
        /// makes a loop spin with Thread.Sleep(0).
        /// </summary>
        public void Start()
        {
            //读取线程
            new Thread(delegate ()
            {
                while (true)
                {
                    try
                    {
                        // A throwing read keeps the previous snapshot, and the loop retries after
                        // interval.
                        cd_OpNameGroupData = PlcLinkForm.ReadPLC_GroupData(opName);
                    }
                    catch (Exception)
                    {
                    }

                    Thread.Sleep(this.interval);
                }
            })
            { IsBackground = true }.Start();
            //更新线程
            new Thread(delegate ()
            {
                while (true)
                {
                    UpdateDataToSql();

                    Thread.Sleep(this.intervalUpdate);
                }
            })
            { IsBackground = true }.Start();
            //插入线程
            new Thread(delegate ()
            {
                while (true)
                {
                    InsertDataToSql();

                    Thread.Sleep(this.intervalInsert);
                }
            })
            { IsBackground = true }.Start();
        }
        public void UpdateDataToSql()
        {
            StoredProcedure("Event_Device_Update_CurrInfo");
        }
        private void InsertDataToSql()
        {
            StoredProcedure("Event_Device_Insert_CurrInfo");
        }

        /// <summary>
        /// Stamps one time for the whole pass and casts every value to TagFormat; a value of
        /// another type ends the pass in the catch. Only tags whose TagTypeCodeID is from 1000 to
        /// 39999 get past the range check.
        /// </summary>
        public void StoredProcedure(string pName)
        {
            try
            {
                string changeTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                //读PLC的信息
                foreach (var item in cd_OpNameGroupData)
                {
                    TagFormat tf = (TagFormat)(item.Value);
                    int TagTypeCodeID = tf.TagTypeCodeID;
                    string TagOrderBy = tf.TagOrderBy;
                    string TagName = tf.ItemName;
                    string TagValue = tf.TagValue.ToString();
                    string TagID = tf.TagID;
                    if (!(TagTypeCodeID >= 1000 & TagTypeCodeID < 40000))
                        continue;

                }
            }
            catch (Exception)
            {
            }
        }
    }

}
