/*
 * Builds stored-procedure calls for station events (work start and end, signals, alarms, counts,
 * measurements, status, log cleanup) and puts each on the shared MesWorkForm.taskSql queue instead
 * of running it. Every method is static and only packs a procedure name with SqlParameter values
 * into a ParamT, so the caller returns at once and the database work happens wherever taskSql is
 * drained. Parameter names must match those the procedures declare, and they differ between
 * methods, such as @OpName, @opName and @StationName for the station.
 */
using LANRAVEX;
using System;
using System.Collections.Concurrent;
using System.Data.SqlClient;

namespace MesWork
{
    public class B_DB_Opera
    {
        public static void Event_WorkStart(string opName, int tagTypeCodeID, string partType, string tagID)
        {
            // The event time is taken here, when the call is queued, as local time text to the
            // millisecond, so a slow queue does not shift it.
            string changeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            // Each call creates new SqlParameter objects, which matters because a SqlParameter can
            // belong to only one command's parameter collection at a time.
            MesWorkForm.taskSql.Enqueue(new ParamT
            {
                procedureName = "Event_WorkStart",
                sqlParameter = new SqlParameter[] {
                    new SqlParameter("@OpName",opName),
                    new SqlParameter("@TagTypeCodeID",tagTypeCodeID),
                    new SqlParameter("@PartType",partType),
                    new SqlParameter("@ChangeTime",changeTime),
                    new SqlParameter("@TagID",tagID),
                 }

            });
        }
        /// <summary>
        /// Same pattern as Event_WorkStart, adding the barCode, qualityMask, outCount and duration
        /// values passed in as they are.
        /// </summary>
        public static void Event_WorkEnd(string opName, int tagTypeCodeID, string partType, string barCode, int qualityMask, int outCount, int duration, string tagID)
        {
            string changeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            MesWorkForm.taskSql.Enqueue(new ParamT
            {
                procedureName = "Event_WorkEnd",
                sqlParameter = new SqlParameter[] {
                    new SqlParameter("@OpName",opName),
                    new SqlParameter("@TagTypeCodeID",tagTypeCodeID),
                    new SqlParameter("@PartType",partType),
                    new SqlParameter("@BarCode",barCode),
                    new SqlParameter("@QualityMask",qualityMask),
                    new SqlParameter("@OutCount",outCount),
                    new SqlParameter("@Duration",duration),
                    new SqlParameter("@ChangeTime",changeTime),
                    new SqlParameter("@TagID",tagID)
                 }

            });
        }
        /// <summary>
        /// Records one value change for a tag; the value goes to the procedure as text.
        /// </summary>
        public static void Event_Signal_Log(string opName, int tagTypeCodeID, string value, string tagID)
        {
            string changeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            MesWorkForm.taskSql.Enqueue(new ParamT
            {
                procedureName = "Event_Signal_Log",
                sqlParameter = new SqlParameter[] {
                    new SqlParameter("@OpName",opName),
                    new SqlParameter("@TagTypeCodeID",tagTypeCodeID),
                    new SqlParameter("@Value",value),
                    new SqlParameter("@ChangeTime",changeTime),
                    new SqlParameter("@TagID",tagID)
                 }
            });
        }
        /// <summary>
        /// Event_Alarm_Start and Event_Alarm_End take the same parameters and differ only in
        /// procedure name and the time they stamp.
        /// </summary>
        public static void Event_Alarm_Start(string opName, int tagTypeCodeID, string alarmText, string tagID)
        {
            string changeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            MesWorkForm.taskSql.Enqueue(new ParamT
            {
                procedureName = "Event_Alarm_Start",
                sqlParameter = new SqlParameter[] {
                    new SqlParameter("@OpName",opName),
                    new SqlParameter("@TagTypeCodeID",tagTypeCodeID),
                    new SqlParameter("@AlarmText",alarmText),
                    new SqlParameter("@ChangeTime",changeTime),
                    new SqlParameter("@TagID",tagID)
                 }
            });
        }
        public static void Event_Alarm_End(string opName, int tagTypeCodeID, string alarmText, string tagID)
        {
            string changeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            MesWorkForm.taskSql.Enqueue(new ParamT
            {
                procedureName = "Event_Alarm_End",
                sqlParameter = new SqlParameter[] {
                    new SqlParameter("@OpName",opName),
                    new SqlParameter("@TagTypeCodeID",tagTypeCodeID),
                    new SqlParameter("@AlarmText",alarmText),
                    new SqlParameter("@ChangeTime",changeTime),
                    new SqlParameter("@TagID",tagID)
                 }
            });
        }
        /// <summary>
        /// Like Event_Alarm_Start with one more int, Alarm1_Tip2, passed through unchanged.
        /// </summary>
        public static void Event_AlarmAndTip_Start(string opName, int tagTypeCodeID, string alarmText, string tagID, int Alarm1_Tip2)
        {
            string changeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            MesWorkForm.taskSql.Enqueue(new ParamT
            {
                procedureName = "Event_AlarmAndTip_Start",
                sqlParameter = new SqlParameter[] {
                    new SqlParameter("@OpName",opName),
                    new SqlParameter("@TagTypeCodeID",tagTypeCodeID),
                    new SqlParameter("@AlarmText",alarmText),
                    new SqlParameter("@ChangeTime",changeTime),
                    new SqlParameter("@TagID",tagID),
                    new SqlParameter("@Alarm1_Tip2",Alarm1_Tip2),
                 }
            });
        }

        /// <summary>
        /// Unlike the event methods, the time comes from the caller as TriggerTime, so its format
        /// is whatever the caller produced.
        /// </summary>
        public static void MES_StatusChange(string opName, int StatusCode, string TriggerTime)
        {
            SqlParameter[] sqlParameter = new SqlParameter[3];
            sqlParameter[0] = new SqlParameter("@opName", opName);
            sqlParameter[1] = new SqlParameter("@StatusCode", StatusCode);
            sqlParameter[2] = new SqlParameter("@TriggerTime", TriggerTime);
            MesWorkForm.taskSql.Enqueue(new ParamT() { procedureName = "设备管理_状态变化新增", sqlParameter = sqlParameter });
        }

        public static void ClearLog()
        {
            MesWorkForm.taskSql.Enqueue(new ParamT()
            {
                procedureName = "Event_Delete_Station_记录_日志_运行日志",
                sqlParameter = new SqlParameter[] { new SqlParameter("@工位号", "DDV") }
            });

        }
        /// <summary>
        /// Queues a procedure that receives no parameters from this side; the array is empty rather
        /// than null.
        /// </summary>
        public static void Exec_DispatchSql()
        {
            MesWorkForm.taskSql.Enqueue(new ParamT()
            {
                procedureName = "Event_Delete_部分历史数据",
                sqlParameter = new SqlParameter[] { }
            });
        }
        //Event_ProduceCount_Changed
        public static void Event_ProduceCount_Changed(string opName, int count_OK, int count_NG, int count_Total,int isOK, string tagID)
        {
            // Sends the OK, NG and total counts plus isOK as given. Nothing here checks that
            // count_OK plus count_NG equals count_Total, and no time is attached.
            string procedureName = "Event_ProduceCount_Changed";
            SqlParameter[] sqlParameter = new SqlParameter[]{
                new SqlParameter("@StationName", opName),
                new SqlParameter("@TagID", tagID),
                new SqlParameter("@Count_OK", count_OK),
                new SqlParameter("@Count_NG",count_NG),
                new SqlParameter("@Count_Total", count_Total),
                new SqlParameter("@IsOK",isOK)};
            MesWorkForm.taskSql.Enqueue(new ParamT() { procedureName = procedureName, sqlParameter = sqlParameter });
        }
        //Event_ProduceCount_ChangedData
        public static void Event_ProduceCount_ChangedData(string opName, 
            string Value, string Value_Down, string Value_Up,
            int IsGoodBad, string 测量单位, string 测量项目, int 变量排序,int 列位置, string tagID)
        {
            // Sends one measurement: its value with lower and upper limits as text, IsGoodBad,
            // unit, item name, sort order and column position. Like Event_ProduceCount_Changed, it
            // carries the station under @StationName and has no timestamp.
            string procedureName = "Event_ProduceCount_ChangedData";
            SqlParameter[] sqlParameter = new SqlParameter[]{
                new SqlParameter("@StationName", opName),
                new SqlParameter("@TagID", tagID),
                new SqlParameter("@Value",Value),
                new SqlParameter("@Value_Down",Value_Down),
                new SqlParameter("@Value_Up",Value_Up),
                new SqlParameter("@IsGoodBad",IsGoodBad),
        new SqlParameter("@测量单位",测量单位),
                new SqlParameter("@测量项目", 测量项目),
                new SqlParameter("@变量排序", 变量排序),
                new SqlParameter("@列位置",列位置)
            };
            MesWorkForm.taskSql.Enqueue(new ParamT() { procedureName = procedureName, sqlParameter = sqlParameter });
        }
    }
}
