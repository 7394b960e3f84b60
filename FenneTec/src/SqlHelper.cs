/*
 * Static wrappers over ADO.NET. Each one creates a SqlConnection from the ConnectionString app
 * setting, attaches the given parameters to a command and runs it. ExecuteNonQuery, ExecuteScalar
 * and ExecuteDataTable dispose their connection before they return. ExecuteReader instead leaves
 * the connection open inside the returned reader, and closing that reader closes the connection.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace FenneTec
{
    public static class SqlHelper
    {
        /// <summary>
        /// 连接字符串，安装时写入Web.config的appSettings
        /// </summary>
        public static string ConnectionString
        {
            // The setting is read again on every access, and AppSettings returns null when the key
            // is absent.
            get { return ConfigurationManager.AppSettings["ConnectionString"]; }
        }

        /// <summary>
        /// An explicitly passed null array is tolerated. The given parameter objects are attached
        /// to this one command and cannot be reused on another command while it holds them.
        /// </summary>
        private static SqlCommand Command(SqlConnection conn, string sql, SqlParameter[] parms)
        {
            SqlCommand cmd = new SqlCommand(sql, conn);
            if (parms != null)
            {
                cmd.Parameters.AddRange(parms);
            }
            return cmd;
        }

        /// <summary>
        /// 执行语句，返回受影响的行数
        /// </summary>
        public static int ExecuteNonQuery(string sql, params SqlParameter[] parms)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                // Returning from inside the using block still disposes the connection once the
                // statement has run.
                return Command(conn, sql, parms).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 执行语句，返回第一行第一列
        /// </summary>
        public static object ExecuteScalar(string sql, params SqlParameter[] parms)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                // Returns null when the query yields no rows and DBNull when the first cell is
                // NULL.
                return Command(conn, sql, parms).ExecuteScalar();
            }
        }

        /// <summary>
        /// 执行查询，返回DataTable
        /// </summary>
        public static DataTable ExecuteDataTable(string sql, params SqlParameter[] parms)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                DataTable dt = new DataTable();
                // Open is not called here because Fill opens a closed connection itself and closes
                // it afterwards. The filled table lives in memory, so it stays usable after the
                // connection is disposed.
                new SqlDataAdapter(Command(conn, sql, parms)).Fill(dt);
                return dt;
            }
        }

        /// <summary>
        /// 执行查询，返回SqlDataReader，关闭时同时关闭连接
        /// </summary>
        public static SqlDataReader ExecuteReader(string sql, params SqlParameter[] parms)
        {
            // The connection is not in a using block because the reader needs it open;
            // CommandBehavior.CloseConnection ties its lifetime to the reader.
            SqlConnection conn = new SqlConnection(ConnectionString);
            conn.Open();
            try
            {
                return Command(conn, sql, parms).ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // If the command fails before a reader exists, nothing else would close the
                // connection. The bare throw rethrows the original exception.
                conn.Close();
                throw;
            }
        }
    }
}
