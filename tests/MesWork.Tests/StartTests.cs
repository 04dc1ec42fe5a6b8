/*
 * Checks the start-up side of the main form: loading devices from config.json, the online icons,
 * the queue counter, the menu toggle and logging. The tests reach private members through App.Call
 * and App.Field. Some first reset the shared static dictionaries, because every test runs against
 * the same form.
 */
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MesWork.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Touching App.Form creates the shared form before any test here runs.
        /// </summary>
        static StartTests() => App.Form.GetType();

        [Fact]
        public void LoadDevice_KeepsEachEnabledDeviceOfConfigJson()
        {
            ScadaConfig config = JsonConvert.DeserializeObject<ScadaConfig>(File.ReadAllText("config.json"));
            // A JSON round trip copies the first machine tool, so changing Enable and Id leaves
            // the original untouched. The copy, with Enable "0", must not appear among the loaded
            // devices.
            MachineToolConfig off = JsonConvert.DeserializeObject<MachineToolConfig>(JsonConvert.SerializeObject(config.MachineTool[0]));
            off.Enable = "0";
            off.Id = "OFF_1";
            config.MachineTool.Add(off);
            // Clearing the device dictionaries and agvRead means anything found afterwards was
            // added by this LoadDevice call.
            MesWorkForm.dc_Robot.Clear();
            MesWorkForm.dc_Name_Axis.Clear();
            MesWorkForm.dc_Name_Axis_Card.Clear();
            MesWorkForm.agvRead = null;

            App.Call("LoadDevice", config);

            // Robot keys are the device type and Id joined by a pipe, and OFF_1 is absent from
            // them.
            Assert.Equal(new[] { "CNCEDM|EDM_1", "ROBOTABB|ABB_1", "ROBOTEPSON|EPSON_1", "ROBOTFANUC|FANUC_1", "ROBOTKUKA|KUKA_1" },
                MesWorkForm.dc_Robot.Keys.OrderBy(k => k));
            Assert.IsType<B_Robot_Fanuc>(MesWorkForm.dc_Robot["ROBOTFANUC|FANUC_1"]);
            Assert.IsType<B_Robot_Kuka>(MesWorkForm.dc_Robot["ROBOTKUKA|KUKA_1"]);
            Assert.IsType<B_Robot_Abb>(MesWorkForm.dc_Robot["ROBOTABB|ABB_1"]);
            Assert.IsType<B_Robot_Espon>(MesWorkForm.dc_Robot["ROBOTEPSON|EPSON_1"]);
            Assert.IsType<B_Cnc_Edm>(MesWorkForm.dc_Robot["CNCEDM|EDM_1"]);
            // Axis keys have three pipe-separated parts, and exactly one axis and one axis card
            // are loaded.
            Assert.Equal("AXIS|AXIS_1|AXIS_1", MesWorkForm.dc_Name_Axis.Keys.Single());
            Assert.Equal("AXIS_CARD|CARD_1|AXIS_CARD_1", MesWorkForm.dc_Name_Axis_Card.Keys.Single());
            Assert.NotNull(MesWorkForm.agvRead);
        }

        [Fact]
        public void StatusIcons_ShowARobotOtherThanKuka_AndTheQueueCount()
        {
            PictureBox robotIcon = App.Field<PictureBox>(App.Form, "pb_OnLine_ROBOT");
            B_Robot_Espon robot = new B_Robot_Espon { OnLine = true };
            MesWorkForm.dc_Robot.Clear();
            // Only this Epson robot is registered, so the robot icon follows its OnLine flag
            // alone.
            MesWorkForm.dc_Robot.Add("ROBOTEPSON|Status", robot);

            App.Call("Show_OnLineState");
            // The pixel at 12,12 is read as the icon colour: green above red when online, red
            // above green when offline.
            Color online = ((Bitmap)robotIcon.Image).GetPixel(12, 12);
            robot.OnLine = false;
            App.Call("Show_OnLineState");
            Color offline = ((Bitmap)robotIcon.Image).GetPixel(12, 12);

            Assert.True(online.G > online.R, "connected is green");
            Assert.True(offline.R > offline.G, "disconnected is red");

            App.TakeQueue();
            // With the queue and the log emptied, the tick is expected to show 1 in label_Count.
            B_DB_Opera.ClearLog();
            App.Call("timer_ShowCount_Tick", null, EventArgs.Empty);
            Assert.Equal("1", App.Field<Label>(App.Form, "label_Count").Text);
            // Empties the queue again for later tests.
            App.TakeQueue();
        }

        [Fact]
        public void DoubleClickOnTheButtonPanel_ShowsAndHidesTheMenu()
        {
            Panel menu = App.Field<Panel>(App.Form, "panel_Menu");
            bool before = menu.Visible;
            // Each double click flips the menu's visibility, so two double clicks return it to
            // where it began.
            App.Call("panel_Btn_MouseDoubleClick", null, null);
            Assert.NotEqual(before, menu.Visible);
            App.Call("panel_Btn_MouseDoubleClick", null, null);
            Assert.Equal(before, menu.Visible);
        }

        [Fact]
        public void WriteLog_ReachesTheLogFileOfAppConfig()
        {
            // A fresh GUID keeps the search from matching an older log entry.
            string text = "WriteLog " + Guid.NewGuid();
            MesWorkForm.WriteLog(text);
            Assert.Contains(text, App.LogText());
        }
    }
}
