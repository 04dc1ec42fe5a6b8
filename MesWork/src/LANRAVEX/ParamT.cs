/*
 * Pairs a stored procedure name, empty by default, with its SQL Server parameter array.
 */
using System.Data.SqlClient;

namespace LANRAVEX
{
        public class ParamT
        {
            public System.Data.SqlClient.SqlParameter[] sqlParameter
            { set; get; }

            public string procedureName
            { set; get; } = "";
        }
}
