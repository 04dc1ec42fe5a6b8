/*
 * Defines the object shapes for the device status message shown in the JSON sample. DeviceInfo is
 * the root: it holds one ToolInfo and lists of AxisInfo, ParameterInfo, TipInfo and AlarmInfo, and
 * its property names match the sample's keys. DeviceInfo members start non-null, as empty strings,
 * a new ToolInfo and empty lists. ToolInfo, AxisInfo and ParameterInfo properties start null,
 * while TipInfo and AlarmInfo come prefilled with sample values.
 */
using System;
using System.Collections.Generic;

namespace MesWork
{
    public class ToolInfo
    {
        public string Name { set; get; }
        public string TimeRated { set; get; }
        public string TimeUsed { set; get; }
    }

    public class AxisInfo
    {
        public string AxisName { set; get; }
        public string AxisValue { set; get; }
    }

    public class ParameterInfo
    {
        public string ParameterName { set; get; }
        public string ParameterValue { set; get; }
    }

    public class AlarmInfo
    {
        /// <summary>
        /// Code and text default to fixed sample values, so an alarm whose fields are not set is
        /// sent with them.
        /// </summary>
        public string AlarmCode { set; get; } = "83721";
        public string Alarm { set; get; } = "该吃饭了！";
        /// <summary>
        /// Evaluated once per instance at construction, using the local time and the current
        /// culture's format.
        /// </summary>
        public string AlarmTime { set; get; } = DateTime.Now.ToString();
    }

    public class TipInfo
    {
        public string TipCode { set; get; } = "1123";
        public string Tip { set; get; } = "该睡觉了！";
        /// <summary>
        /// Like AlarmTime, this is the local time at construction, formatted by the current
        /// culture.
        /// </summary>
        public string TipTime { set; get; } = DateTime.Now.ToString();
    }

    /*
        "order": "DEVICE_INFO",
        "Name": "川崎机器人",
        "Id": "ASR_KHI_1",
        "Status": "START",
        "Program": "PRO001",
        "Feed": "0",
        "Speed": "0",
        "Rapid": "0",
        "ProgramStatus": "OFF",
        "Tool": {
            "Name": "工具名",
            "TimeRated": "40000",
            "TimeUsed": "39999"
        },
        "Axis": [{
            "AxisName": "X轴",
            "AxisValue": "111"
        }, {
            "AxisName": "Y轴",
            "AxisValue": "222"
        }],
        "Current": "3.055191946029663",
        "Voltage": "57.51262664794922",
        "OtherParameter": [{
            "ParameterName": "锁螺丝机",
            "ParameterValue": "123"
        }, {
            "ParameterName": "输送带",
            "ParameterValue": "789"
        }],
        "Tip": [{
            "TipCode": "1123",
            "Tip": "该睡觉了！",
            "TipTime": "2021-01-01 11:23:45"
        }],
            "Alarm": [{
            "AlarmCode": "83721",
            "Alarm": "该吃饭了！",
            "AlarmTime": "2021-01-01 11:23:45.789"
        }]
    
     */
    [Serializable]
    /// <summary>
    /// 设备生产状态
    /// </summary>
    public class DeviceInfo
    {
        /// <summary>
        /// The lower-case name matches the "order" key in the sample, which carries a value such as
        /// DEVICE_INFO.
        /// </summary>
        public string order { get; set; } = "";
        public string Name { get; set; } = "";
        public string Id { get; set; } = "";
        public string Status { get; set; } = "";
        public string Program { get; set; } = "";
        public string Feed { get; set; } = "";
        public string Speed { get; set; } = "";
        public string Rapid { get; set; } = "";
        public string ProgramStatus { get; set; } = "";
        /// <summary>
        /// The ToolInfo instance exists from the start, but its three strings stay null until set.
        /// </summary>
        public ToolInfo Tool { get; set; } = new ToolInfo();
        public List<AxisInfo> Axis { get; set; } = new List<AxisInfo>();
        public string Current { get; set; } = "";
        public string Voltage { get; set; } = "";
        public List<ParameterInfo> OtherParameter { get; set; } = new List<ParameterInfo>();
        public List<TipInfo> Tip { get; set; } = new List<TipInfo>();
        public List<AlarmInfo> Alarm { get; set; } = new List<AlarmInfo>();
    }

}
