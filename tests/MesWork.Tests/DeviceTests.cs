/*
 * Starts each device class the way LoadDevice does, against a DeviceSim.ReplyServer that answers
 * from a reply file. The test then waits on App.Mes for the joint, tag and status messages the
 * class sends to the MES. Rewriting the reply file while the class runs changes the simulated
 * device's answers, which drives the state changes under test. Values reduces the newest joint
 * message to its distinct DeviceCode:Value pairs, so an expected string lists each repeated value
 * once.
 */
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
        /// <summary>
        /// xunit creates a new instance for each test, so each test gets its own free port.
        /// </summary>
        private readonly int port = App.FreePort();

        /// <summary>
        /// One reply file per device in the temp folder; File("edm") names edm.txt there.
        /// </summary>
        private static string File(string name) => Path.Combine(Path.GetTempPath(), name + ".txt");

        /// <summary>The joint values of the newest joint message since mark with the joint name.</summary>
        private static string Values(int mark, string jointName)
        {
            // Waits until at least one robot message for this joint name has arrived since mark.
            App.Mes.Wait(mark, "DT_B_C_ROBOT?", "\"JointName\":\"" + jointName + "\"");
            string msg = App.Mes.Since(mark, "DT_B_C_ROBOT?", "\"JointName\":\"" + jointName + "\"").Last();
            // The payload is the fourth '?'-separated part. Distinct drops repeats, which is why
            // the six Kuka joints expect only five values, 0 among them once.
            return string.Join(" ", JsonConvert.DeserializeObject<List<JointConfig>>(msg.Split('?')[3]).Select(j => j.DeviceCode + ":" + j.Value).Distinct());
        }

        /// <summary>
        /// The exact tag message a device class sends when an input changes, used with Wait to
        /// match one specific value.
        /// </summary>
        private static string Tag(string opName, string tagID, string value) =>
            "DT_C_B_TAG?{\"DeviceCode\":\"" + opName + "\",\"TagID\":\"" + tagID + "\",\"TagValue\":\"" + value + "\"}";

        [Fact]
        public void Fanuc_PublishesAChangedPoseOnce_AndGoesOfflineWhenTheRobotDoes()
        {
            // Nine joints from a single reply: the expected values below show the third published
            // value is 30 + (-20.25) = 9.75 and 1000, 2000, 3000 are published as 1, 2, 3.
            DeviceSim.ReplyServer device = App.Device(File("fanuc"), port, "CurrentPose\t{\"Joint\":[10.5,-20.25,30,40,50,60,1000,2000,3000]}");
            B_Robot_Fanuc robot = new B_Robot_Fanuc();
            int mark = App.Mes.Mark();
            robot.Start("127.0.0.1", port, 50, 600000, "CurrentPose", "", "Fanuc", "OP_Fanuc", App.Joints("Fanuc_", 9));
            App.Until(() => Values(mark, "Fanuc_1") == "ROBOT_FANUC_1:10.5 ROBOT_FANUC_1:-20.25 ROBOT_FANUC_1:9.75 ROBOT_FANUC_1:40 ROBOT_FANUC_1:50 ROBOT_FANUC_1:60 ROBOT_FANUC_1:1 ROBOT_FANUC_1:2 ROBOT_FANUC_1:3");
            // The pause covers several more polls of the same pose; a single 9.75 message shows an
            // unchanged pose is not sent again.
            Thread.Sleep(500);
            Assert.Single(App.Mes.Since(mark, "Fanuc_1", "9.75"));
            Assert.True(robot.OnLine);

            // Once the simulated robot stops answering, OnLine must drop to false.
            device.Stop();
            App.Until(() => !robot.OnLine);
            robot.DisConn();
        }

        [Fact]
        public void Kuka_PublishesAxesAndItsDeviceInfo()
        {
            // The Kuka replies come from the stub's shipped file, found relative to the test
            // output folder.
            string[] replies = System.IO.File.ReadAllLines("../../../../stubs/DeviceSim/replies/kuka.txt");
            DeviceSim.ReplyServer device = App.Device(File("kuka"), port, replies);
            B_Robot_Kuka robot = new B_Robot_Kuka();
            int mark = App.Mes.Mark();
            robot.Start("127.0.0.1", port, 50, 600000, "Kuka", "OP_Kuka", App.Joints("Kuka_", 6));
            App.Until(() => Values(mark, "Kuka_1") == "ROBOT_KUKA_1:10.5 ROBOT_KUKA_1:-3 ROBOT_KUKA_1:90 ROBOT_KUKA_1:0 ROBOT_KUKA_1:45");
            // Device info goes out as a status message, matched here by id and operating mode
            // before its position, current and speed parts are checked.
            string info = App.Mes.Wait(mark, "DT_C_B_STATUS?", "\"Id\":\"Kuka\"", "\"MODE_OP\":\"#T1\"");
            Assert.Contains("\"POS_ACT\":[100.5,200.0,300.0,0.0,90.0,0.0,0.0", info);
            Assert.Contains("\"CURR_ACT\":[1.2,2.5,1.8,0.4,0.6,0.3,0.0", info);
            Assert.Contains("\"VEL_ACT\":\"0.5\",\"OV_PRO\":\"100\"", info);
            robot.DisConn();
            device.Stop();
        }

        [Fact]
        public void Abb_LogsOnToItsController_AndFiresDoorInputs()
        {
            string file = File("abb");
            // This class is started with a system name instead of a port, so the simulator listens
            // on the controller library's fixed Port, and SystemName must answer UT_ABB.
            DeviceSim.ReplyServer device = App.Device(file, ABB.Robotics.Controllers.Controller.Port, "SystemName\tUT_ABB", "GetPosition\t1,2,3,4,5,6.5", "DI_A\t1", "DI_B\t0");
            B_Robot_Abb robot = new B_Robot_Abb();
            B_Robot_Abb noDoors = new B_Robot_Abb();
            int mark = App.Mes.Mark();
            // Door inputs are given as "input,tag" pairs, so DI_A feeds Abb_OPEN and DI_B feeds
            // Abb_CLOSE.
            robot.Start("127.0.0.1", "UT_ABB", 50, 600000, "Abb", "OP_Abb", App.Joints("Abb_", 7), "DI_A,Abb_OPEN", "DI_B,Abb_CLOSE", "71050003");
            // Empty door arguments: this robot must still go online and publish joints, but send
            // no tag messages at all.
            noDoors.Start("127.0.0.1", "UT_ABB", 50, 600000, "AbbNoDoors", "OP_AbbNoDoors", App.Joints("AbbNoDoors_", 6), "", "", "");
            App.Until(() => Values(mark, "Abb_1") == "Abb:1 Abb:2 Abb:3 Abb:4 Abb:5 Abb:6.5 Abb:90");
            App.Mes.Wait(mark, Tag("OP_Abb", "Abb_OPEN", "1"));
            App.Mes.Wait(mark, Tag("OP_Abb", "Abb_CLOSE", "0"));

            // Only DI_A changes, from 1 to 0, and a new Abb_OPEN 0 message must follow.
            System.IO.File.WriteAllLines(file, new[] { "SystemName\tUT_ABB", "GetPosition\t1,2,3,4,5,6.5", "DI_A\t0", "DI_B\t0" });
            App.Mes.Wait(mark, Tag("OP_Abb", "Abb_OPEN", "0"));
            Assert.True(noDoors.OnLine);
            App.Until(() => Values(mark, "AbbNoDoors_1") == "AbbNoDoors:1 AbbNoDoors:2 AbbNoDoors:3 AbbNoDoors:4 AbbNoDoors:5 AbbNoDoors:6.5");
            Assert.Empty(App.Mes.Since(mark, "DT_C_B_TAG?", "OP_AbbNoDoors"));
            robot.DisConn();
            noDoors.DisConn();
            device.Stop();
        }

        [Fact]
        public void Epson_PublishesJointsClampAndDeviceInfo_AndDropsAShortReply()
        {
            string file = File("epson");
            // The seventh value of the reply is the clamp input, published as Epson_CLAMP.
            DeviceSim.ReplyServer device = App.Device(file, port, "1\t11.1,22.2,33.333,44.4,55.5,66.6,1");
            B_Robot_Espon robot = new B_Robot_Espon();
            int mark = App.Mes.Mark();
            robot.Start("127.0.0.1", port, 50, 600000, "Epson", "OP_Epson", App.Joints("Epson_", 6), "Epson_CLAMP");
            // 33.333 is published as 33.33; the other values already have at most two decimals.
            App.Until(() => Values(mark, "Epson_1") == "ROBOT_ESPON_1:11.1 ROBOT_ESPON_1:22.2 ROBOT_ESPON_1:33.33 ROBOT_ESPON_1:44.4 ROBOT_ESPON_1:55.5 ROBOT_ESPON_1:66.6");
            App.Mes.Wait(mark, Tag("OP_Epson", "Epson_CLAMP", "1"));
            App.Mes.Wait(mark, "DT_C_B_STATUS?[{", "\"Id\":\"Epson\"", "{\"AxisName\":\"J3\",\"AxisValue\":\"33.33\"}");

            System.IO.File.WriteAllLines(file, new[] { "1\t11.1,22.2,33.333,44.4,55.5,66.6,0" });
            App.Mes.Wait(mark, Tag("OP_Epson", "Epson_CLAMP", "0"));
            // A reply with only three values must be dropped: after the pause, j still holds the
            // 11.1 read earlier.
            System.IO.File.WriteAllLines(file, new[] { "1\t1,2,3" });
            Thread.Sleep(500);
            Assert.Equal(11.1, robot.j[0]);
            robot.DisConn();
            device.Stop();
        }

        [Fact]
        public void Edm_FiresDoorAndWorkbench_MapsStatusAndSpark_AndReportsAlarmsWithText()
        {
            string file = File("edm");
            // Kept as a list so single replies can be replaced later without rewriting the others.
            List<string> lines = System.IO.File.ReadAllLines("../../../../stubs/DeviceSim/replies/edm.txt").ToList();
            DeviceSim.ReplyServer device = App.Device(file, port, lines.ToArray());
            B_Cnc_Edm edm = new B_Cnc_Edm();
            int mark = App.Mes.Mark();
            edm.Start("127.0.0.1", port, 50, 600000, "Edm", "OP_Edm", App.Joints("Edm_", 6), "Edm_OPEN", "Edm_CLOSE", "Edm_WB", "Edm_SP", "Edm_TL", "");
            // Six joints give five distinct values, so two joints share a value.
            App.Until(() => Values(mark, "Edm_1") == "Edm:12.345 Edm:-23.456 Edm:34.567 Edm:4.5678 Edm:0");
            App.Mes.Wait(mark, Tag("OP_Edm", "Edm_WB", "1"));
            App.Mes.Wait(mark, Tag("OP_Edm", "Edm_CLOSE", "1"));
            // Status and spark come from the stub replies and are exposed as fields.
            Assert.Equal(1, edm.edmCtrlStatus);
            Assert.Equal(1, edm.IsSpark);
            string info = App.Mes.Wait(mark, "DT_C_B_STATUS?", "\"Id\":\"Edm\"");
            Assert.Contains("\"Status\":\"1\",\"Program\":\"PART01.NC\"", info);
            Assert.Contains("\"Tip\":[],\"Alarm\":[]", info);

            // Front door state 2 must fire Edm_OPEN 1, and an error text appears in the Alarm list
            // with code 0.
            lines[lines.FindIndex(l => l.StartsWith("EdmStatFrontDoor"))] = "EdmStatFrontDoor\t2";
            lines[lines.FindIndex(l => l.StartsWith("EdmGetErrMsg"))] = "EdmGetErrMsg 0\tDoor alarm";
            System.IO.File.WriteAllLines(file, lines);
            App.Mes.Wait(mark, Tag("OP_Edm", "Edm_OPEN", "1"));
            App.Mes.Wait(mark, "DT_C_B_STATUS?", "\"Id\":\"Edm\"", "\"Alarm\":[{\"AlarmCode\":\"0\",\"Alarm\":\"Door alarm\"");
            // The door change sends no further Edm_CLOSE message; only the first one exists.
            Assert.Single(App.Mes.Since(mark, "Edm_CLOSE"));
            edm.DisConn();
            device.Stop();
        }

        [Fact]
        public void DemoMode_PublishesTheTestValues()
        {
            // A static flag shared by every test, so it is reset in finally.
            MesWorkForm.IsDemoMesServer = 1;
            B_Robot_Espon robot = new B_Robot_Espon { jDemo = new double[] { 7, 8, 9, 10, 11, 12, 0, 0, 0, 0, 0, 0 } };
            try
            {
                int mark = App.Mes.Mark();
                // Nothing listens on this port; in demo mode the robot still goes online and
                // publishes the first six jDemo values.
                robot.Start("127.0.0.1", port, 50, 100, "Demo", "OP_Demo", App.Joints("Demo_", 6), "Demo_CLAMP");
                App.Until(() => Values(mark, "Demo_1") == "ROBOT_ESPON_1:7 ROBOT_ESPON_1:8 ROBOT_ESPON_1:9 ROBOT_ESPON_1:10 ROBOT_ESPON_1:11 ROBOT_ESPON_1:12");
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
