/*
 * Two static helpers each open a new MySQL connection from the given connection string and run one
 * SQL text on it. Each reports success as a bool and puts any exception message in err instead of
 * throwing. ExecQuerySQL runs a statement for its effect, while ExecQueryDataTable fills a DataSet
 * and returns its first table. No state is kept between calls.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;


namespace DatabaseClient
{
    public class MysqlClient
    {
        public static bool ExecQuerySQL(string sql, string ConnectStr, out string err)
        {
            bool isSuccess = false;
            // err stays empty on success, so callers can rely on the bool alone.
            err = "";
            using (MySqlConnection conn = new MySqlConnection(ConnectStr))
            {
                try
                {
                    conn.Open();
                    MySqlCommand comm = new MySqlCommand(sql, conn);
                    // The affected-row count is discarded; success means only that no exception
                    // was raised.
                    comm.ExecuteNonQuery();
                    isSuccess = true;
                }
                catch (Exception ex)
                {
                    // Failures from Open, command creation or execution all end here and are not
                    // rethrown.
                    err = ex.Message;
                }
                finally
                {
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// Returns true even when the query yields no table, leaving dt null, so callers must check
        /// dt as well as the result.
        /// </summary>
        public static bool ExecQueryDataTable(string sql, string ConnectStr, out System.Data.DataTable dt, out string err)
        {
            bool isSuccess = false;
            err = "";
            dt = null;
            using (MySqlConnection conn = new MySqlConnection(ConnectStr))
            {
                try
                {
                    conn.Open();
                    MySqlCommand comm = new MySqlCommand(sql, conn);
                    MySqlDataAdapter ada = new MySqlDataAdapter(comm);
                    DataSet ds = new DataSet();
                    // Fill runs the query and adds one table to the DataSet per result set
                    // returned.
                    ada.Fill(ds);
                    // A statement that returns no result set leaves Tables empty.
                    if (ds.Tables.Count > 0)
                    {
                        // Only the first result set is kept; later tables from multi-statement SQL
                        // are dropped.
                        dt = ds.Tables[0];
                    }
                    isSuccess = true;
                }
                catch (Exception ex)
                {
                    err = ex.Message;
                }
                finally
                {
                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
            }
            return isSuccess;
        }
    }
}
