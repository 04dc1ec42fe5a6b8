/*
 * Exercises the PLC side of the program from end to end. Tag changes come in either as simulated
 * PLC writes or as direct calls to the form's tag handler. The tests then check the JSON messages
 * captured from the MES link and the stored-procedure entries left in the SQL queue. Most tests
 * take a mark of the captured messages first, so only messages that arrive later are considered.
 * They empty the queue with App.TakeQueue so that one test's entries stay out of another's
 * assertions. Tests that change PLC values put them back in finally blocks, so the next test sees
 * the starting values.
 */
using OpcBasic;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MesWork.Tests
{
    public class PlcTests
    {
        /// <summary>
        /// Touching App.Form creates the shared form before any test of this class runs.
        /// </summary>
        static PlcTests() => App.Form.GetType();

        /// <summary>
        /// Builds the event arguments a PLC tag change carries and passes them to the form's
        /// MIS_Funtion handler. TagName is fixed, typeID defaults to 1 and tagID defaults to "T",
        /// which is why the count procedure in the hole-count test carries "T".
        /// </summary>
        private static void Change(string opName, int code, object value, string isFirstValue, int typeID = 1, string tagID = "T")
        {
            App.Call("MIS_Funtion", new CustomeEvetnArgs
            {
                TagID = tagID, OpName = opName, TagName = "N", TagTypeID = typeID, TagTypeCodeID = code, TagValue = value, IsFirstValue = isFirstValue
            });
        }

        [Fact]
        public void APlcTagChange_GoesToTheMesAsATagMessage()
        {
            // Messages captured before this mark are ignored by the Wait below.
            int mark = App.Mes.Mark();
            // The server runs only while the write is checked; the finally block stops it and
            // writes "1" back so later tests find the tag and server as before.
            App.Form.StartServer(100);
            try
            {
                Assert.True(PlcLinkForm.WritePLC("71010204", "3"));
                // Waits for a tag message of station OP1010 that carries the written value as the
                // string "3".
                App.Mes.Wait(mark, "DT_C_B_TAG?", "\"DeviceCode\":\"OP1010\",\"TagID\":\"71010204\",\"TagValue\":\"3\"");
            }
            finally
            {
                App.Form.StopServer(1000);
                PlcLinkForm.WritePLC("71010204", "1");
            }
        }

        [Fact]
        public void TagValues_AreConvertedByTypeAndCode()
        {
            int mark = App.Mes.Mark();
            // The expected list below gives each conversion. Type 11 code 901 with true becomes
            // "1". Code 83721 turns "6" into "0" and "7" into "1". Code 30001 keeps "0" as "0" but
            // turns "0.0" into "1". The null value of C6 yields no message at all.
            Change("OP_C", 901, true, "1", 11, "C1");
            Change("OP_C", 83721, "6", "1", 1, "C2");
            Change("OP_C", 83721, "7", "1", 1, "C3");
            Change("OP_C", 30001, "0", "1", 1, "C4");
            Change("OP_C", 30001, "0.0", "1", 1, "C5");
            Change("OP_C", 1, null, "1", 1, "C6");
            // C5 is the last tag that produces a message, so the test waits for it before reading
            // all five.
            App.Mes.Wait(mark, "\"TagID\":\"C5\"");
            // Each message is cut after its TagID key and the trailing quotes and brace are
            // trimmed, leaving pairs such as C1","TagValue":"1.
            Assert.Equal(new[] { "C1\",\"TagValue\":\"1", "C2\",\"TagValue\":\"0", "C3\",\"TagValue\":\"1", "C4\",\"TagValue\":\"0", "C5\",\"TagValue\":\"1" },
                App.Mes.Since(mark, "OP_C").Select(m => m.Split(new[] { "TagID\":\"" }, StringSplitOptions.None)[1].TrimEnd('"', '}')));
            // Removes the queue entries these changes added, so later tests start with an empty
            // queue.
            App.TakeQueue();
        }

        [Fact]
        public void HoleCountChange_QueuesCountsAndTheStationsMeasurements()
        {
            // Sets the three count values of OP1070; 5, 3 and 8 come back as the third to fifth
            // parameters of the count procedure.
            PlcLinkForm.WritePLC(201, "OP1070", "5");
            PlcLinkForm.WritePLC(202, "OP1070", "3");
            PlcLinkForm.WritePLC(203, "OP1070", "8");
            // Discards any queue entries caused by these writes.
            App.TakeQueue();

            // The expected names below show four calls yielding three Changed entries. OP1070 gets
            // three measurement rows, OP1020 gets one and OP1010 gets none.
            Change("OP1070", 202, "3", "0");
            Change("OP1020", 201, "0", "0");
            Change("OP1010", 201, "0", "0");
            Change("OP1010", 202, "0", "1");
            List<LANRAVEX.ParamT> q = App.TakeQueue();

            LANRAVEX.ParamT count = q.First(p => p.procedureName == "Event_ProduceCount_Changed");
            Assert.Equal(new[] { "OP1070", "T", "5", "3", "8", "2" }, count.sqlParameter.Select(p => p.Value.ToString()));
            // Substring(19) drops the 19-character prefix Event_ProduceCount_, so each entry reads
            // as Changed or ChangedData followed by the station.
            Assert.Equal(new[] { "Changed OP1070", "ChangedData OP1070", "ChangedData OP1070", "ChangedData OP1070", "Changed OP1020", "ChangedData OP1020", "Changed OP1010" },
                q.Where(p => p.procedureName.StartsWith("Event_ProduceCount_")).Select(p => p.procedureName.Substring(19) + " " + App.Param(p, "@StationName")));
            // The four measurement rows carry these units in queue order, and the first row's
            // value is 0.02.
            Assert.Equal(new[] { "道", "mm", "个", "mm" }, q.Where(p => p.procedureName == "Event_ProduceCount_ChangedData").Select(p => App.Param(p, "@测量单位")));
            Assert.Equal("0.02", App.Param(q.First(p => p.procedureName == "Event_ProduceCount_ChangedData"), "@Value"));
        }

        [Fact]
        public void AlarmStartsOnlyOnOne_AndTheSignalLogSkipsFirstValues()
        {
            // Empties the queue so the assertion sees only these three changes.
            App.TakeQueue();
            // A1 is a first value that is true, A2 a later false and A3 a later "1" under code
            // 2000. The expected result shows that A1 starts an alarm and writes no signal log,
            // while A2 and A3 each write one signal log and no alarm.
            Change("OP1010", 901, true, "1", 11, "A1");
            Change("OP1010", 902, false, "0", 11, "A2");
            Change("OP1010", 2000, "1", "0", 1, "A3");
            List<LANRAVEX.ParamT> q = App.TakeQueue();

            Assert.Equal(new[] { "Event_AlarmAndTip_Start A1", "Event_Signal_Log A2", "Event_Signal_Log A3" },
                q.Select(p => p.procedureName + " " + App.Param(p, "@TagID")));
        }

        [Fact]
        public void WebLoaded_ReplaysEveryCachedTagConverted()
        {
            // The driver's tag cache sets how many replayed tag messages to wait for.
            ConcurrentDictionary<string, object> cache = (ConcurrentDictionary<string, object>)PlcLinkForm.DriverCache["Cache_Tag"];
            int mark = App.Mes.Mark();
            // Both the underscore form and the pipe form of the load topic are sent. The
            // Assert.Single checks below show that each checked tag is replayed only once in
            // total.
            App.Form.LoadClientInfo("DT_B_C_DT_WebLoaded");
            App.Form.LoadClientInfo("DT|B_C_DT_WebLoaded");
            // Polls until the number of tag messages since the mark reaches the number of cached
            // tags.
            App.Until(() => App.Mes.Since(mark, "DT_C_B_TAG?").Count >= cache.Count);
            // Cached values come out converted: 71010901 and 71013721 are expected as "0", and the
            // task number tag is expected with its text unchanged.
            Assert.Single(App.Mes.Since(mark, "\"TagID\":\"71010901\",\"TagValue\":\"0\""));
            Assert.Single(App.Mes.Since(mark, "\"TagID\":\"71013721\",\"TagValue\":\"0\""));
            Assert.Single(App.Mes.Since(mark, "\"TagID\":\"71000010\",\"TagValue\":\"T20261214-001\""));
        }

        [Fact]
        public void StationStatus_QueuesAnInsertAndAnUpdatePerStation()
        {
            // One insert row and one update row are expected per entry of opNameList, in that
            // list's order.
            int stations = PlcLinkForm.opNameList.Count;
            foreach (string procedure in new[] { "StationNameStatus_Insert", "StationNameStatus_Update" })
            {
                App.TakeQueue();
                // Runs the procedure until the SQL queue holds at least one entry per station;
                // only that many entries are then checked.
                App.RunFor(() => App.Call(procedure), () => MesWorkForm.taskSql.Count >= stations);
                List<LANRAVEX.ParamT> q = App.TakeQueue().Take(stations).ToList();
                Assert.Equal(PlcLinkForm.opNameList, q.Select(p => App.Param(p, "@OpName")));
                // Split('_')[1] turns StationNameStatus_Insert into Insert, so the expected name
                // is Event_StationStatus_Insert, and Event_StationStatus_Update in the second
                // pass.
                Assert.All(q, p => Assert.Equal("Event_StationStatus_" + procedure.Split('_')[1], p.procedureName));
                // OP1010 is expected with status 1 and auto mode 1, while AXIS_1 gets -1 for both.
                Assert.Equal("1 1", string.Join(" ", q.Where(p => App.Param(p, "@OpName") == "OP1010").Select(p => App.Param(p, "@Status") + " " + App.Param(p, "@AutoMode"))));
                Assert.Equal("-1 -1", string.Join(" ", q.Where(p => App.Param(p, "@OpName") == "AXIS_1").Select(p => App.Param(p, "@Status") + " " + App.Param(p, "@AutoMode"))));
            }
        }

        [Fact]
        public void AxisGroup_IsPublishedAsJoints_AndAFaultValueSkipsTheCycle()
        {
            int mark = App.Mes.Mark();
            B_Read_N_Axis axis = new B_Read_N_Axis();
            // Starts an axis reader for AXIS_1 over joints Axis_1 to Axis_4. The waits check that
            // joint values reach both the ROBOT topic and the INFO_FAST topic.
            axis.Start(50, 600000, "AXIS_1", App.Joints("Axis_", 4), "Axis", "Axis");
            App.Mes.Wait(mark, "DT_B_C_ROBOT?", "\"JointName\":\"Axis_2\"", "\"Value\":\"-20.25\"");
            App.Mes.Wait(mark, "DT_C_B_INFO_FAST?", "\"JointName\":\"Axis_4\"", "\"Value\":\"90\"");

            // A direct read while all values are valid reports ok.
            axis.Read_N_Axis(out bool ok);
            Assert.True(ok);
            // Writing -5 to 71050002 makes the next read report not ok. An empty value is then
            // left in place for 400 ms while the started reader keeps cycling.
            PlcLinkForm.WritePLC("71050002", "-5");
            try
            {
                axis.Read_N_Axis(out ok);
                Assert.False(ok);
                PlcLinkForm.WritePLC("71050002", "");
                Thread.Sleep(400);
            }
            finally
            {
                // Puts back 35, which the STATUS message below must show as J3.
                PlcLinkForm.WritePLC("71050002", "35");
            }
            // A fresh mark makes the STATUS check accept only a message sent after the value was
            // put back.
            int later = App.Mes.Mark();
            App.Mes.Wait(later, "DT_C_B_STATUS?", "\"Id\":\"Axis\"", "{\"AxisName\":\"J3\",\"AxisValue\":\"35\"}");

            // A reader given only three joints reports not ok on a direct read.
            B_Read_N_Axis threeOfFour = new B_Read_N_Axis();
            threeOfFour.Start(50, 600000, "AXIS_1", App.Joints("AxisShort_", 3), "AxisShort", "AxisShort");
            threeOfFour.Read_N_Axis(out ok);
            Assert.False(ok);
        }

        [Fact]
        public void AxisCard_JoinsWholeAndThousandthParts()
        {
            int mark = App.Mes.Mark();
            // The expected values 45.12, 10.005 and -2.75 show the whole part and the thousandth
            // part joined into one decimal, and the result can be negative.
            new B_Read_N_AxisCard().Start(50, 600000, "AXIS_CARD_1", App.Joints("Card_", 3));
            string msg = App.Mes.Wait(mark, "DT_B_C_ROBOT?", "\"JointName\":\"Card_1\"");
            // Card_1 is published with null ModelCode and JointType, axis z and flip 1.
            Assert.Contains("\"JointName\":\"Card_1\",\"ModelCode\":null,\"JointType\":null,\"Axis\":\"z\",\"Flip\":\"1\",\"Value\":\"45.12\"", msg);
            Assert.Contains("\"Value\":\"10.005\"", msg);
            Assert.Contains("\"Value\":\"-2.75\"", msg);

            // With only two joints configured the reader still publishes, and CardShort_2 carries
            // 10.005 like the second joint above.
            new B_Read_N_AxisCard().Start(50, 600000, "AXIS_CARD_1", App.Joints("CardShort_", 2));
            App.Mes.Wait(mark, "DT_B_C_ROBOT?", "\"JointName\":\"CardShort_2\"", "\"Value\":\"10.005\"");
        }

        [Fact]
        public void SlowInfo_SendsTaskNoAgvMoveAndSortedSlots()
        {
            // The AGV locations set here must appear as agv_from_loc and agv_to_loc in the slow
            // message.
            MesWorkForm.agvRead = new AgvRead { from_loc = "A1", to_loc = "B2" };
            int mark = App.Mes.Mark();
            App.Call("Loop_Slow_Task");
            string msg = App.Mes.Wait(mark, "DT_C_B_INFO_SLOW?");
            // Slots are listed in numeric order 1, 2, …, 9, 10, so slot 10 comes last rather than
            // after 1 as text order would place it.
            Assert.Contains("{\"produce_task_no\":\"T20261214-001\",\"agv_from_loc\":\"A1\",\"agv_to_loc\":\"B2\",\"lib\":[{\"lib_loc_no\":\"1\",\"lib_content\":\"1\"},{\"lib_loc_no\":\"2\",\"lib_content\":\"0\"}", msg);
            Assert.EndsWith("{\"lib_loc_no\":\"9\",\"lib_content\":\"0\"},{\"lib_loc_no\":\"10\",\"lib_content\":\"1\"}]}", msg);
        }

        [Fact]
        public void PlcMonitor_AnEditedValueReachesThePlcAndTheMes()
        {
            // Opens the PLC monitor; the last open OpcForm is taken to be the one just opened.
            App.Call("label_Monitor_PLC_Click", null, EventArgs.Empty);
            OpcForm monitor = Application.OpenForms.OfType<OpcForm>().Last();
            DataGridView grid = monitor.Controls.OfType<DataGridView>().Single();
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == "71020204");
            int mark = App.Mes.Mark();
            App.Form.StartServer(100);
            try
            {
                // The value is edited in the last column. Committing the edit with EndEdit writes
                // the tag, which ReadPLC confirms before the MES message is awaited.
                grid.CurrentCell = row.Cells[grid.Columns.Count - 1];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "4";
                grid.EndEdit();
                Assert.Equal("4", PlcLinkForm.ReadPLC("71020204"));
                App.Mes.Wait(mark, "\"TagID\":\"71020204\",\"TagValue\":\"4\"");
            }
            finally
            {
                // Stops the server, closes the monitor and writes the tag back to "1" even when an
                // assertion has failed.
                App.Form.StopServer(1000);
                monitor.Close();
                PlcLinkForm.WritePLC("71020204", "1");
            }
        }
    }
}
