/*
 * Opens the robot monitor through the main window's label click handler with two robots in
 * MesWorkForm.dc_Robot. It then drives the monitor's private controls and click handlers by
 * reflection. The six-joint robot is used to check fill, submit and applying joint settings, and
 * the three-joint robot to check how a failed apply is reported.
 */
using GARRENIX;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MesWork.Tests
{
    public class MonitorTests
    {
        /// <summary>
        /// Touching App.Form makes sure the main window exists before its handler is called.
        /// </summary>
        static MonitorTests() => App.Form.GetType();

        /// <summary>
        /// Handlers are invoked directly with a null sender, as a click would call them.
        /// </summary>
        private static void Click(F_RobotMonitor monitor, string handler) =>
            typeof(F_RobotMonitor).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(monitor, new object[] { null, EventArgs.Empty });

        [Fact]
        public void RobotMonitor_ShowsFillsSubmitsAndAppliesJointSettings()
        {
            B_Robot_Espon robot = new B_Robot_Espon { Id = "Monitor", Joints = App.Joints("Monitor_", 6), j = new double[] { 1.5, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 } };
            B_Robot_Espon threeJoints = new B_Robot_Espon { Id = "MonitorShort", Joints = App.Joints("MonitorShort_", 3) };
            // Cleared so the monitor's list shows exactly these two entries.
            MesWorkForm.dc_Robot.Clear();
            MesWorkForm.dc_Robot.Add("ROBOTEPSON|Monitor", robot);
            MesWorkForm.dc_Robot.Add("ROBOTEPSON|MonitorShort", threeJoints);

            App.Call("label_Monitor_Robot_Click", null, EventArgs.Empty);
            // The handler opens a new monitor, so the last open one is the one just created.
            F_RobotMonitor monitor = Application.OpenForms.OfType<F_RobotMonitor>().Last();
            try
            {
                ListBox list = App.Field<ListBox>(monitor, "lb_Robot");
                Assert.Equal(new[] { "ROBOTEPSON|Monitor", "ROBOTEPSON|MonitorShort" }, list.Items.Cast<string>());
                list.SelectedIndex = 0;
                Assert.Equal("1.5", App.Field<TextBox>(monitor, "txt_J1").Text);
                Assert.Equal("z", App.Field<ComboBox>(monitor, "comboBox1_Axis_J2").Text);
                Assert.Contains("\"Id\": \"Monitor\"", App.Field<TextBox>(monitor, "txt_Detail").Text);

                // Fill copies all twelve values of j into the set boxes, so the last box reads 12.
                Click(monitor, "btn_Fill_Joint_Click");
                Assert.Equal("12", App.Field<TextBox>(monitor, "txt_Set_J12").Text);
                // Submit copies the set boxes into jDemo.
                Click(monitor, "btn_Submit_Click");
                Assert.Equal(robot.j, robot.jDemo);
                App.Field<TextBox>(monitor, "txt_Set_J3").Text = "";
                // With one box empty, submit leaves jDemo as it was and shows a message instead.
                Click(monitor, "btn_Submit_Click");
                Assert.Equal(robot.j, robot.jDemo);
                Assert.NotEqual("", App.Field<Label>(monitor, "label19_apply").Text);

                App.Field<ComboBox>(monitor, "comboBox1_Axis_J2").Text = "x";
                App.Field<ComboBox>(monitor, "comboBox1_Flip_J2").Text = "-1";
                App.Field<NumericUpDown>(monitor, "numericUpDown_j2").Text = "2";
                // Applying joint 2's axis, flip and delta must show up in the JSON that Move_Joint
                // builds for the robot's joints.
                Click(monitor, "button1_Click");
                Assert.StartsWith("应用成功", App.Field<Label>(monitor, "label19_apply").Text);
                Assert.Contains("\"JointName\":\"Monitor_2\",\"ModelCode\":null,\"JointType\":null,\"Axis\":\"x\",\"Flip\":\"-1\",\"Value\":null,\"ValueFactor\":null,\"Delta\":\"2\"", MesWorkForm.Move_Joint(robot.Joints));

                list.SelectedIndex = 1;
                // Applying on the three-joint robot fails when a fourth joint is read.
                Click(monitor, "button1_Click");
                string error = "";
                try
                {
                    // The expected label text is obtained by causing the same out-of-range error,
                    // so the test does not depend on the message's wording.
                    threeJoints.Joints[3].ToString();
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    error = ex.Message;
                }
                Assert.Equal(error, App.Field<Label>(monitor, "label19_apply").Text);
            }
            finally
            {
                monitor.Close();
            }
        }
    }
}
