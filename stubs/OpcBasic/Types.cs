// Stand-in for OpcBasic: shared types (tag record, event args, log enum, delegate hook).
using System;

namespace OpcBasic
{
    public enum Enum_LogType
    {
        Info,
        Error
    }

    public enum EnumTagTypeID
    {
        AlarmBool = 11
    }

    public delegate string You_All_Never_Know(string[] args);

    public class Never_Know
    {
        public static You_All_Never_Know Hello_You_All_Never_Know;
    }

    // One row of the tag table; TagValue is the simulated PLC memory cell.
    public class TagFormat
    {
        public string TagID { get; set; }
        public string OpName { get; set; }
        public string ItemName { get; set; }
        public int TagTypeID { get; set; }
        public int TagTypeCodeID { get; set; }
        public string ShaftID { get; set; }
        public string TagOrderBy { get; set; }
        public string IP { get; set; }
        public string DB { get; set; }
        public int IsMonitor { get; set; }
        public object TagValue { get; set; }
    }

    public class CustomeEvetnArgs : EventArgs
    {
        public string TagID { get; set; }
        public string OpName { get; set; }
        public string TagName { get; set; }
        public int TagTypeID { get; set; }
        public int TagTypeCodeID { get; set; }
        public object TagValue { get; set; }
        public string IsFirstValue { get; set; }
    }

    public class PlcStateEvetnArgs : EventArgs
    {
        public string IP { get; set; }
        public bool OnLine { get; set; }
    }
}
