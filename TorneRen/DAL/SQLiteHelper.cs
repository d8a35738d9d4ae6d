/*
 * Runs SQL against the SQLite database named by the sqlitecms connection string. Each call opens
 * its own connection and closes it before returning, so no connection or transaction is shared
 * between calls. Every call first adds one to CommonContext.Current.QueryExecutions, so the
 * per-request query count also includes statements that then fail.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using Copyright;

namespace TorneRen.DAL
{
    /// <summary>
    /// 数据库访问：连接 App_Data/sqlitecms.db3（web.config 中的连接字符串 sqlitecms），
    /// 每执行一次查询，本次请求的数据库查询次数加一。
    /// </summary>
    public static class SQLiteHelper
    {
        /// <summary>
        /// Read once, when the class is first used. A missing sqlitecms entry makes that first use
        /// throw, and with it every later call.
        /// </summary>
        public static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["sqlitecms"].ConnectionString;

        public static int ExecuteNonQuery(string sql)
        {
            // Counted before the connection opens, so a call that throws while opening or
            // executing still adds one.
            CommonContext.Current.QueryExecutions++;
            using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    // Returns the affected-row count reported by the command. shujuku.ExecuteSql
                    // passes ;-separated batches here in a single call.
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// values 依次绑定到 sql 中的 ? 参数。
        /// </summary>
        public static DataSet ExecuteDataSet(string sql, params object[] values)
        {
            CommonContext.Current.QueryExecutions++;
            DataSet ds = new DataSet();
            using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
            {
                conn.Open();
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(sql, conn))
                {
                    // Each parameter is added with no name and in order, so the nth value fills
                    // the nth ? placeholder. For example, shujuku.ShowForPage passes pageSize and
                    // then the offset for "limit ? offset ?".
                    foreach (object value in values)
                        da.SelectCommand.Parameters.Add(new SQLiteParameter(null, value));
                    da.Fill(ds);
                }
            }
            // A statement that returns no result set, such as an update, leaves the DataSet with
            // no tables. An empty table is added so that callers can always read Tables[0].
            if (ds.Tables.Count == 0)
                ds.Tables.Add(new DataTable());
            return ds;
        }
    }
}
