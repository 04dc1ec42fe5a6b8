using System;
using System.Data;
using System.Data.SqlClient;

namespace DataLinkMesWork
{
    public class SQLCommon
    {
        /// <summary>
        /// Runs a stored procedure on SQL Server; true only when it completed, otherwise err holds
        /// the exception message.
        /// </summary>
        public static bool ExecuteStoredProcedure(string procedureName, string ConnectStr, ref SqlParameter[] sqlParameters, out string err)
        {
            bool isSuccess = false;
            err = "";
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectStr))
                using (SqlCommand comm = new SqlCommand(procedureName, conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.AddRange(sqlParameters);
                    try
                    {
                        conn.Open();
                        comm.ExecuteNonQuery();
                        isSuccess = true;
                    }
                    finally
                    {
                        // A parameter belongs to one command at a time.
                        comm.Parameters.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            return isSuccess;
        }

        /// <summary>
        /// Runs a query and keeps its first result set in dt; true only when it completed,
        /// otherwise err holds the exception message.
        /// </summary>
        public static bool ExecuteDataTable(string sql, string ConnectStr, out DataTable dt, out string err)
        {
            bool isSuccess = false;
            err = "";
            dt = null;
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectStr))
                {
                    DataSet ds = new DataSet();
                    new SqlDataAdapter(new SqlCommand(sql, conn)).Fill(ds);
                    if (ds.Tables.Count > 0)
                    {
                        dt = ds.Tables[0];
                    }
                    isSuccess = true;
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
            }
            return isSuccess;
        }
    }
}
