using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace MesWork.Tests
{
    /// <summary>Each device class started as LoadDevice starts it, against DeviceSim playing the device.</summary>
    public class DeviceTests
    {
        private readonly int port = App.FreePort();

        private static string File(string name) => Path.Combine(Path.GetTempPath(), name + ".txt");

        /// <summary>The joint values of the newest joint message since mark with the joint name.</summary>
        private static string Values(int mark, string jointName)
        {
            App.Mes.Wait(mark, "DT_B_C_ROBOT?", "\"JointName\":\"" + jointName + "\"");
            string msg = App.Mes.Since(mark, "DT_B_C_ROBOT?", "\"JointName\":\"" + jointName + "\"").Last();
            return string.Join(" ", JsonConvert.DeserializeObject<List<JointConfig>>(msg.Split('?')[3]).Select(j => j.DeviceCode + ":" + j.Value).Distinct());
        }

        private static string Tag(string opName, string tagID, string value) =>
            "DT_C_B_TAG?{\"DeviceCode\":\"" + opName + "\",\"TagID\":\"" + tagID + "\",\"TagValue\":\"" + value + "\"}";

        [Fact]
        public void J8_Fanuc_PublishesAChangedPoseOnce_AndGoesOfflineWhenTheRobotDoes()
        {
            DeviceSim.ReplyServer device = App.Device(File("j8"), port, "CurrentPose\t{\"Joint\":[10.5,-20.25,30,40,50,60,1000,2000,3000]}");
            B_Robot_Fanuc robot = new B_Robot_Fanuc();
            int mark = App.Mes.Mark();
            robot.Start("127.0.0.1", port, 50, 600000, "CurrentPose", "", "J8", "OP_J8", App.Joints("J8_", 9));
            App.Until(() => Values(mark, "J8_1") == "ROBOT_FANUC_1:10.5 ROBOT_FANUC_1:-20.25 ROBOT_FANUC_1:9.75 ROBOT_FANUC_1:40 ROBOT_FANUC_1:50 ROBOT_FANUC_1:60 ROBOT_FANUC_1:1 ROBOT_FANUC_1:2 ROBOT_FANUC_1:3");
            Thread.Sleep(500);
            Assert.Single(App.Mes.Since(mark, "J8_1", "9.75"));
            Assert.True(robot.OnLine);

            device.Stop();
            App.Until(() => !robot.OnLine);
            robot.DisConn();
        }

        [Fact]
        public void J9_Kuka_PublishesAxesAndItsDeviceInfo()
        {
            string[] replies = System.IO.File.ReadAllLines("../../../../stubs/DeviceSim/replies/kuka.txt");
            DeviceSim.ReplyServer device = App.Device(File("j9"), port, replies);
            B_Robot_Kuka robot = new B_Robot_Kuka();
            int mark = App.Mes.Mark();
            robot.Start("127.0.0.1", port, 50, 600000, "J9", "OP_J9", App.Joints("J9_", 6));
            App.Until(() => Values(mark, "J9_1") == "ROBOT_KUKA_1:10.5 ROBOT_KUKA_1:-3 ROBOT_KUKA_1:90 ROBOT_KUKA_1:0 ROBOT_KUKA_1:45");
            string info = App.Mes.Wait(mark, "DT_C_B_STATUS?", "\"Id\":\"J9\"", "\"MODE_OP\":\"#T1\"");
            Assert.Contains("\"POS_ACT\":[100.5,200.0,300.0,0.0,90.0,0.0,0.0", info);
            Assert.Contains("\"CURR_ACT\":[1.2,2.5,1.8,0.4,0.6,0.3,0.0", info);
            Assert.Contains("\"VEL_ACT\":\"0.5\",\"OV_PRO\":\"100\"", info);
            robot.DisConn();
            device.Stop();
        }

        [Fact]
        public void J10_Abb_LogsOnToItsController_AndFiresDoorInputs()
        {
            string file = File("j10");
            DeviceSim.ReplyServer device = App.Device(file, ABB.Robotics.Controllers.Controller.Port, "SystemName\tUT_ABB", "GetPosition\t1,2,3,4,5,6.5", "DI_A\t1", "DI_B\t0");
            B_Robot_Abb robot = new B_Robot_Abb();
            B_Robot_Abb noDoors = new B_Robot_Abb();
            int mark = App.Mes.Mark();
            robot.Start("127.0.0.1", "UT_ABB", 50, 600000, "J10", "OP_J10", App.Joints("J10_", 7), "DI_A,J10_OPEN", "DI_B,J10_CLOSE", "71050003");
            noDoors.Start("127.0.0.1", "UT_ABB", 50, 600000, "J10E", "OP_J10E", App.Joints("J10E_", 6), "", "", "");
            App.Until(() => Values(mark, "J10_1") == "J10:1 J10:2 J10:3 J10:4 J10:5 J10:6.5 J10:90");
            App.Mes.Wait(mark, Tag("OP_J10", "J10_OPEN", "1"));
            App.Mes.Wait(mark, Tag("OP_J10", "J10_CLOSE", "0"));

            System.IO.File.WriteAllLines(file, new[] { "SystemName\tUT_ABB", "GetPosition\t1,2,3,4,5,6.5", "DI_A\t0", "DI_B\t0" });
            App.Mes.Wait(mark, Tag("OP_J10", "J10_OPEN", "0"));
            Assert.True(noDoors.OnLine);
            App.Until(() => Values(mark, "J10E_1") == "J10E:1 J10E:2 J10E:3 J10E:4 J10E:5 J10E:6.5");
            Assert.Empty(App.Mes.Since(mark, "DT_C_B_TAG?", "OP_J10E"));
            robot.DisConn();
            noDoors.DisConn();
            device.Stop();
        }

        [Fact]
        public void J11_Epson_PublishesJointsClampAndDeviceInfo_AndDropsAShortReply()
        {
            string file = File("j11");
            DeviceSim.ReplyServer device = App.Device(file, port, "1\t11.1,22.2,33.333,44.4,55.5,66.6,1");
            B_Robot_Espon robot = new B_Robot_Espon();
            int mark = App.Mes.Mark();
            robot.Start("127.0.0.1", port, 50, 600000, "J11", "OP_J11", App.Joints("J11_", 6), "J11_CLAMP");
            App.Until(() => Values(mark, "J11_1") == "ROBOT_ESPON_1:11.1 ROBOT_ESPON_1:22.2 ROBOT_ESPON_1:33.33 ROBOT_ESPON_1:44.4 ROBOT_ESPON_1:55.5 ROBOT_ESPON_1:66.6");
            App.Mes.Wait(mark, Tag("OP_J11", "J11_CLAMP", "1"));
            App.Mes.Wait(mark, "DT_C_B_STATUS?[{", "\"Id\":\"J11\"", "{\"AxisName\":\"J3\",\"AxisValue\":\"33.33\"}");

            System.IO.File.WriteAllLines(file, new[] { "1\t11.1,22.2,33.333,44.4,55.5,66.6,0" });
            App.Mes.Wait(mark, Tag("OP_J11", "J11_CLAMP", "0"));
            System.IO.File.WriteAllLines(file, new[] { "1\t1,2,3" });
            Thread.Sleep(500);
            Assert.Equal(11.1, robot.j[0]);
            robot.DisConn();
            device.Stop();
        }

        [Fact]
        public void J15_Edm_FiresDoorAndWorkbench_MapsStatusAndSpark_AndReportsAlarmsWithText()
        {
            string file = File("j15");
            List<string> lines = System.IO.File.ReadAllLines("../../../../stubs/DeviceSim/replies/edm.txt").ToList();
            DeviceSim.ReplyServer device = App.Device(file, port, lines.ToArray());
            B_Cnc_Edm edm = new B_Cnc_Edm();
            int mark = App.Mes.Mark();
            edm.Start("127.0.0.1", port, 50, 600000, "J15", "OP_J15", App.Joints("J15_", 6), "J15_OPEN", "J15_CLOSE", "J15_WB", "J15_SP", "J15_TL", "");
            App.Until(() => Values(mark, "J15_1") == "J15:12.345 J15:-23.456 J15:34.567 J15:4.5678 J15:0");
            App.Mes.Wait(mark, Tag("OP_J15", "J15_WB", "1"));
            App.Mes.Wait(mark, Tag("OP_J15", "J15_CLOSE", "1"));
            Assert.Equal(1, edm.edmCtrlStatus);
            Assert.Equal(1, edm.IsSpark);
            string info = App.Mes.Wait(mark, "DT_C_B_STATUS?", "\"Id\":\"J15\"");
            Assert.Contains("\"Status\":\"1\",\"Program\":\"PART01.NC\"", info);
            Assert.Contains("\"Tip\":[],\"Alarm\":[]", info);

            lines[lines.FindIndex(l => l.StartsWith("EdmStatFrontDoor"))] = "EdmStatFrontDoor\t2";
            lines[lines.FindIndex(l => l.StartsWith("EdmGetErrMsg"))] = "EdmGetErrMsg 0\tDoor alarm";
            System.IO.File.WriteAllLines(file, lines);
            App.Mes.Wait(mark, Tag("OP_J15", "J15_OPEN", "1"));
            App.Mes.Wait(mark, "DT_C_B_STATUS?", "\"Id\":\"J15\"", "\"Alarm\":[{\"AlarmCode\":\"0\",\"Alarm\":\"Door alarm\"");
            Assert.Single(App.Mes.Since(mark, "J15_CLOSE"));
            edm.DisConn();
            device.Stop();
        }

        [Fact]
        public void J21_DemoMode_PublishesTheTestValues()
        {
            MesWorkForm.IsDemoMesServer = 1;
            B_Robot_Espon robot = new B_Robot_Espon { jDemo = new double[] { 7, 8, 9, 10, 11, 12, 0, 0, 0, 0, 0, 0 } };
            try
            {
                int mark = App.Mes.Mark();
                robot.Start("127.0.0.1", port, 50, 100, "J21", "OP_J21", App.Joints("J21_", 6), "J21_CLAMP");
                App.Until(() => Values(mark, "J21_1") == "ROBOT_ESPON_1:7 ROBOT_ESPON_1:8 ROBOT_ESPON_1:9 ROBOT_ESPON_1:10 ROBOT_ESPON_1:11 ROBOT_ESPON_1:12");
                Assert.True(robot.OnLine);
            }
            finally
            {
                MesWorkForm.IsDemoMesServer = 0;
                robot.DisConn();
            }
        }
    }
}
