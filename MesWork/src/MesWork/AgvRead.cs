/*
 * Polls one row of the agv_from_to table in MySQL on a background thread and turns it into a
 * "from__to" location text. Start stores the connection and tag settings, then loops. On each pass
 * ReadAgv runs the query and refreshes the public fields. Only when the text differs from the last
 * one seen is it passed to MesWorkForm.S_C_B_TagIDTrigger with opName and tagID.
 */
using DatabaseClient;
using System;
using System.Data;

namespace MesWork
{
    /// <summary>
    /// AGV从哪里到哪里。
    /// </summary>
    public class AgvRead
    {
        public string from_to_loc = "";
        /// <summary>
        /// Last text passed to the trigger; it starts empty, so an empty first read sends nothing.
        /// </summary>
        private string from_to_loc_old = "";
        public string tagID = "";//关联的TagID

        private string opName = "";
        public string connectStr = "";
        public bool onLine = false;
        public string update_time = "";
        public string from_loc = "";
        public string to_loc = "";

        public AgvRead()
        {
        }

        public void Start(string connectStr, int interval, int intervalUpdate, string tagID, string opName)
        {
            this.connectStr = connectStr;
            this.tagID = tagID;
            this.opName = opName;
            // The loop runs on a background thread, so it does not keep the process alive.
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(delegate
            {
                while (true)
                {
                    try
                    {
                        from_to_loc=ReadAgv();
                        // ReadAgv returns "" on a query error or an empty table, so losing the
                        // link after a route was seen triggers once with an empty value.
                        if (from_to_loc_old != from_to_loc)
                        {
                            from_to_loc_old = from_to_loc;
                            MesWorkForm.S_C_B_TagIDTrigger(opName, this.tagID, from_to_loc);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    System.Threading.Thread.Sleep(interval);
                }
            }));
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Reads the row with the lowest aid, and onLine follows whether the query reported an
        /// error. from_loc, to_loc and update_time change only when a row exists; e.g. "A1" and
        /// "B2" give "A1__B2".
        /// </summary>
        public string ReadAgv()
        {
            string res = "";
            try
            {
                string sql = " SELECT aid,from_loc,to_loc,start_run,update_time FROM agv_from_to ORDER BY aid LIMIT 1";
                DataTable dataTable = new DataTable();
                string errorSql = "";
                MysqlClient.ExecQueryDataTable(sql, connectStr, out dataTable, out errorSql);
                onLine = errorSql.Length < 1;
                if (!onLine)
                    return res;
                if (dataTable.Rows.Count > 0)
                {
                    string aid = dataTable.Rows[0]["aid"].ToString();
                    string from_loc = dataTable.Rows[0]["from_loc"].ToString();
                    string to_loc = dataTable.Rows[0]["to_loc"].ToString();
                    string start_run = dataTable.Rows[0]["start_run"].ToString();
                    this.update_time = dataTable.Rows[0]["update_time"].ToString();
                    this.from_loc = from_loc;
                    this.to_loc = to_loc;
                    res = from_loc + "__" + to_loc;
                }
            }
            catch (Exception)
            {
            }

            return res;
        }
    }
}
