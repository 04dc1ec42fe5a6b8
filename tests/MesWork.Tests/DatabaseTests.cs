using DatabaseClient;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace MesWork.Tests
{
    public class DatabaseTests
    {
        static DatabaseTests() => App.Form.GetType();

        /// <summary>The AGV entry's connection string in config.json: MariaDB started by .ci/run.</summary>
        private static string AgvConnectStr =>
            JsonConvert.DeserializeObject<ScadaConfig>(File.ReadAllText("config.json")).MachineTool.Single(m => m.Type == "AGV").ConnectStr;

        [Fact]
        public void J14_Agv_FiresTheFirstMoveByAidOncePerChange_AndIsOfflineWithoutItsDatabase()
        {
            string conn = AgvConnectStr;
            Assert.True(MysqlClient.ExecQuerySQL("DELETE FROM agv_from_to; INSERT INTO agv_from_to (aid, from_loc, to_loc) VALUES (2, 'A2', 'B2'), (1, 'A1', 'B1')", conn, out string err), err);
            AgvRead agv = new AgvRead();
            int mark = App.Mes.Mark();
            agv.Start(conn, 100, 0, "J14_AGV", "OP_J14");
            App.Mes.Wait(mark, "DT_C_B_TAG?{\"DeviceCode\":\"OP_J14\",\"TagID\":\"J14_AGV\",\"TagValue\":\"A1__B1\"}");
            Thread.Sleep(400);
            Assert.Single(App.Mes.Since(mark, "J14_AGV"));
            Assert.True(agv.onLine);

            Assert.True(MysqlClient.ExecQuerySQL("UPDATE agv_from_to SET to_loc = 'C1' WHERE aid = 1", conn, out err), err);
            App.Mes.Wait(mark, "\"TagID\":\"J14_AGV\",\"TagValue\":\"A1__C1\"");

            AgvRead offline = new AgvRead { connectStr = conn.Replace("Port=3306", "Port=1") };
            Assert.Equal("", offline.ReadAgv());
            Assert.False(offline.onLine);
        }

        [Fact]
        public void MysqlClient_ABadStatement_GivesFalseAndTheError()
        {
            Assert.False(MysqlClient.ExecQuerySQL("SELEC 1", AgvConnectStr, out string err));
            Assert.Contains("SQL syntax", err);
        }

        [Fact]
        public void J6_Loop_RunsTheQueueInOrder_AndLogsEachFailureWithoutQuotes()
        {
            App.TakeQueue();
            B_DB_Opera.Event_WorkStart("OP_J6", 2, "P1", "J6_1");
            B_DB_Opera.Event_Signal_Log("OP_J6", 3, "v", "J6_2");
            B_DB_Opera.MES_StatusChange("OP_J6", 5, "2026-12-14 08:00:00");
            Assert.Equal(new[] { "Event_WorkStart @OpName @TagTypeCodeID @PartType @ChangeTime @TagID", "Event_Signal_Log @OpName @TagTypeCodeID @Value @ChangeTime @TagID", "设备管理_状态变化新增 @opName @StatusCode @TriggerTime" },
                MesWorkForm.taskSql.Select(p => p.procedureName + " " + string.Join(" ", p.sqlParameter.Select(s => s.ParameterName))));

            string saved = MesWorkForm.ConnectionString;
            MesWorkForm.ConnectionString = "Data Source=127.0.0.1;J6 Key='x'";
            int before = App.LogText().Length;
            Func<int> failures = () => Regex.Matches(App.LogText().Substring(before), @"【类别：Alarm】\r\n【内容】：Keyword not supported: \*\*j6 key\*\*").Count;
            try
            {
                App.RunFor(() => App.Call("Loop"), () => failures() == 3);
            }
            finally
            {
                MesWorkForm.ConnectionString = saved;
            }
            Assert.Empty(MesWorkForm.taskSql);
        }

        [Fact]
        public void J6_SqlServerCheck_ReportsOfflineWithoutSqlServer()
        {
            MesWorkForm.OnLine_SQL = true;
            App.Call("CommunicationCheckOnLine");
            App.Until(() => !MesWorkForm.OnLine_SQL);
        }
    }
}
