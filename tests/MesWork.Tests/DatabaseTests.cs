/*
 * Tests the program's database paths: the AGV reader against the MySQL-compatible server named in
 * config.json, the static MysqlClient helper, and the SQL queue that the main window's private
 * Loop drains. Loop runs once against an in-process TDS server and once against a connection
 * string the client rejects. Each SQL test empties MesWorkForm.taskSql with App.TakeQueue so
 * earlier entries don't leak in. Each one also swaps MesWorkForm.ConnectionString and restores it
 * in finally. MES output is read through App.Mes by taking a Mark before acting and looking only
 * at what arrived after it.
 */
using DatabaseClient;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace MesWork.Tests
{
    public class DatabaseTests
    {
        /// <summary>
        /// Touching App.Form runs App's static constructor, so the window is shown and the MES link
        /// is connected before any test here starts.
        /// </summary>
        static DatabaseTests() => App.Form.GetType();

        /// <summary>The AGV entry's connection string in config.json: MariaDB started by .ci/run.</summary>
        private static string AgvConnectStr =>
            JsonConvert.DeserializeObject<ScadaConfig>(File.ReadAllText("config.json")).MachineTool.Single(m => m.Type == "AGV").ConnectStr;

        [Fact]
        public void Agv_FiresTheFirstMoveByAidOncePerChange_AndIsOfflineWithoutItsDatabase()
        {
            string conn = AgvConnectStr;
            // The aid 2 row is inserted before the aid 1 row, yet the first message expected is
            // A1__B1. So the reader picks the move by aid, not by insertion order, and joins from
            // and to with two underscores.
            Assert.True(MysqlClient.ExecQuerySQL("DELETE FROM agv_from_to; INSERT INTO agv_from_to (aid, from_loc, to_loc) VALUES (2, 'A2', 'B2'), (1, 'A1', 'B1')", conn, out string err), err);
            AgvRead agv = new AgvRead();
            int mark = App.Mes.Mark();
            agv.Start(conn, 100, 0, "Agv_Move", "OP_Agv");
            App.Mes.Wait(mark, "DT_C_B_TAG?{\"DeviceCode\":\"OP_Agv\",\"TagID\":\"Agv_Move\",\"TagValue\":\"A1__B1\"}");
            // The pause lets the reader poll the unchanged table again; Assert.Single then shows
            // that an unchanged move is not sent a second time.
            Thread.Sleep(400);
            Assert.Single(App.Mes.Since(mark, "Agv_Move"));
            Assert.True(agv.onLine);

            // Only to_loc changes here, and a new A1__C1 message must follow, so a change at
            // either end counts as a change.
            Assert.True(MysqlClient.ExecQuerySQL("UPDATE agv_from_to SET to_loc = 'C1' WHERE aid = 1", conn, out err), err);
            App.Mes.Wait(mark, "\"TagID\":\"Agv_Move\",\"TagValue\":\"A1__C1\"");

            // Nothing listens on port 1, so ReadAgv fails, returns an empty string and clears
            // onLine. This only holds while the configured string contains Port=3306.
            AgvRead offline = new AgvRead { connectStr = conn.Replace("Port=3306", "Port=1") };
            Assert.Equal("", offline.ReadAgv());
            Assert.False(offline.onLine);
        }

        [Fact]
        public void MysqlClient_ABadStatement_GivesFalseAndTheError()
        {
            // The misspelled keyword makes the server reject the statement, and its error text
            // comes back through err.
            Assert.False(MysqlClient.ExecQuerySQL("SELEC 1", AgvConnectStr, out string err));
            Assert.Contains("SQL syntax", err);
        }

        [Fact]
        public void Loop_RunsTheQueueInOrderOnSqlServer_AndTheCheckReportsOnline()
        {
            List<string> calls = new List<string>();
            int port = App.FreePort();
            // The simulator reports each statement it receives as one text line from its own
            // threads, hence the lock around calls.
            SqlServerSim.TdsServer server = new SqlServerSim.TdsServer(port, line => { lock (calls) calls.Add(line); });
            server.Start();
            string saved = MesWorkForm.ConnectionString;
            // Appending ",port" to the data source sends the client to the simulator; this needs
            // the saved string to contain exactly Data Source=127.0.0.1.
            MesWorkForm.ConnectionString = saved.Replace("Data Source=127.0.0.1", "Data Source=127.0.0.1," + port);
            App.TakeQueue();
            // Three items are queued in this order, and the expected array below checks that Loop
            // runs them in that same first-in, first-out order.
            B_DB_Opera.Event_WorkStart("OP_Sql", 2, "P1", "Sql_1");
            B_DB_Opera.Event_Signal_Log("OP_Sql", 3, "v", "Sql_2");
            B_DB_Opera.MES_StatusChange("OP_Sql", 5, "2026-12-14 08:00:00");
            // Drops select statements, which come from the online check, and replaces the
            // current-time value of @ChangeTime with T so the lines compare exactly.
            Func<string[]> procedures = () => { lock (calls) return calls.Where(c => !c.StartsWith("select")).Select(c => Regex.Replace(c, "@ChangeTime=[-0-9]+ [:.0-9]+ ", "@ChangeTime=T ")).ToArray(); };
            try
            {
                // Loop never returns, so RunFor runs it on a background thread and aborts it once
                // all three procedure calls have arrived.
                App.RunFor(() => App.Call("Loop"), () => procedures().Length == 3);
                // Starting from false means the wait below passes only if the check itself sets
                // the flag after its select getdate() succeeds.
                MesWorkForm.OnLine_SQL = false;
                App.Call("CommunicationCheckOnLine");
                App.Until(() => MesWorkForm.OnLine_SQL);
            }
            finally
            {
                MesWorkForm.ConnectionString = saved;
                server.Stop();
            }
            Assert.Equal(new[] {
                "Event_WorkStart @OpName=OP_Sql @TagTypeCodeID=2 @PartType=P1 @ChangeTime=T @TagID=Sql_1",
                "Event_Signal_Log @OpName=OP_Sql @TagTypeCodeID=3 @Value=v @ChangeTime=T @TagID=Sql_2",
                "设备管理_状态变化新增 @opName=OP_Sql @StatusCode=5 @TriggerTime=2026-12-14 08:00:00" }, procedures());
            Assert.Contains("select getdate()", calls);
            // Loop took every item off the queue as it ran it.
            Assert.Empty(MesWorkForm.taskSql);
        }

        [Fact]
        public void Loop_LogsEachFailureWithoutQuotes_AndTheCheckReportsOffline()
        {
            App.TakeQueue();
            B_DB_Opera.ClearLog();
            B_DB_Opera.Exec_DispatchSql();
            string saved = MesWorkForm.ConnectionString;
            // The unknown keyword makes the connection string itself fail, so each attempt ends
            // with a Keyword not supported error before any network traffic.
            MesWorkForm.ConnectionString = "Data Source=127.0.0.1," + App.FreePort() + ";Bad Key='x'";
            // Only log text written after this point is counted, so entries from earlier tests
            // don't match.
            int before = App.LogText().Length;
            // The pattern expects the rejected keyword between double asterisks where the
            // library's message has quotes, so the log must show the message with its quotes
            // replaced.
            Func<int> failures = () => Regex.Matches(App.LogText().Substring(before), @"【类别：Alarm】\r\n【内容】：Keyword not supported: \*\*bad key\*\*").Count;
            try
            {
                App.RunFor(() => App.Call("Loop"), () => failures() == 2);
                // Starting from true means only the check itself can clear the flag once its
                // connection fails.
                MesWorkForm.OnLine_SQL = true;
                App.Call("CommunicationCheckOnLine");
                App.Until(() => !MesWorkForm.OnLine_SQL);
            }
            finally
            {
                MesWorkForm.ConnectionString = saved;
            }
            // The failed items are not put back on the queue.
            Assert.Empty(MesWorkForm.taskSql);
        }
    }
}
