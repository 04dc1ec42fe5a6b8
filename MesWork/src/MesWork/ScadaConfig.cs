/*
 * Holds the configuration model. ScadaConfig lists MachineToolConfig entries, and each entry
 * carries a connection string, id, name, timing intervals and a list of JointConfig. Every value
 * is a string, so intervals, factors and flags must be parsed by whoever reads them. The KUKA poll
 * loops overwrite each joint's DeviceCode and Value with live axis readings.
 */
using System;
using System.Collections.Generic;

namespace MesWork
{
    /*
     * {
                "CalibrationFlip": "000000",
                "Interval": "1000",
                "JointName": "J1_base",
                "Value": "-2.860506534576416",
                "ValueFactor": "-1.0",
                "DeviceCode": "ASR_1",
                "JointType": "R",
                "Delta": "0.0",
                "Axis": "0.0 0.0 1.0 0.0 0.0 0.0",
                "ModelCode": "1"
            }
     */
    public class JointConfig
    {

       




        /// <summary>
        /// For KUKA robots, both send loops overwrite this with "ROBOT_KUKA_" plus the last ip part
        /// on each pass.
        /// </summary>
        public string DeviceCode { get; set; }
        public string JointName { get; set; }
        public string ModelCode { get; set; }
        public string JointType { get; set; }
        public string Axis { get; set; }
        public string Flip { get; set; }
        /// <summary>
        /// Set by the robot loops to the axis reading at the same list index, as text rounded to 2
        /// places.
        /// </summary>
        public string Value { get; set; }
        public string ValueFactor { get; set; }//(Value+Delta) * ValueFactor
        public string Delta { get; set; }//(Value+Delta) * ValueFactor
    }

    public class MachineToolConfig
    {
        //是否启用
        public string Enable { get; set; }

        //类型
        public string Type { get; set; }


        public string ConnectStr { get; set; }

        //结点编号
        public string Id { get; set; }
        //结点名称
        public string Name { get; set; }

        /// <summary>
        /// These are interval strings such as "1000", matching the sample's Interval value.
        /// </summary>
        public string DataTimeInterval { get; set; }
        public string AxesTimeInterval { get; set; }
        public List<JointConfig> Joints { get; set; }
        public string TagID_Clamp { get; set; }
    }


    public class ScadaConfig
    {
        public List<MachineToolConfig> MachineTool { get; set; }
    }
}
