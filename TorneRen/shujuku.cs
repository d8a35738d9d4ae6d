/*
 * A thin query layer over SQLiteHelper used by the pages. It offers statements that report success
 * as a bool, queries that return a DataSet, a DataTable or a single value, and a page of rows
 * ordered by id descending. Because SQLiteHelper always leaves at least one table, every reader
 * here takes Tables[0] without checking.
 */
using System;
using System.Data;
using TorneRen.DAL;

namespace TorneRen
{
    /// <summary>
    /// 数据库操作（SQLite）。带 key 参数的重载中，key 只是调用处的名称：不同的查询共用同一个 key，所以不按它缓存。
    /// </summary>
    public static class shujuku
    {
        /// <summary>
        /// 执行一条或多条（以;分隔）SQL 语句，不加事务（VACUUM 不能在事务中运行）。出错时返回 false。
        /// </summary>
        public static bool ExecuteSql(string sql)
        {
            // Any exception, whether from opening the database or from the SQL, becomes false, so
            // the caller never sees the cause. A batch that fails partway has already applied its
            // earlier statements, since there is no transaction.
            try
            {
                SQLiteHelper.ExecuteNonQuery(sql);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// values 依次绑定到 sql 中的 ? 参数。
        /// </summary>
        public static DataSet GetDataSet(string sql, params object[] values)
        {
            return SQLiteHelper.ExecuteDataSet(sql, values);
        }

        public static DataTable GetDataTable(string sql)
        {
            // Tables[0] always exists, because SQLiteHelper adds an empty table when the statement
            // returns none.
            return GetDataSet(sql).Tables[0];
        }

        public static DataTable GetDataTable(string sql, string key)
        {
            return GetDataTable(sql);
        }

        /// <summary>
        /// 取 select fields from table where where 第一行的第一列，没有记录或为空时返回 ""。
        /// </summary>
        public static string GetValueByKey(string fields, string table, string where)
        {
            // fields, table and where are placed into the SQL text as given. For example,
            // ("sitename", "config", "id=1") runs select sitename from config where id=1 limit 1.
            DataTable dt = GetDataTable("select " + fields + " from " + table + " where " + where + " limit 1");
            // A NULL column reads as "", exactly like a missing row, so callers cannot tell the
            // two apart.
            if (dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value)
                return "";
            return dt.Rows[0][0].ToString();
        }

        public static string GetValueByKey(string fields, string table, string where, string key)
        {
            return GetValueByKey(fields, table, where);
        }

        /// <summary>
        /// 分页：返回第 page 页（从1开始）的记录，每页 pageSize 条，按 id 倒序。
        /// </summary>
        public static DataSet ShowForPage(string table, string where, int page, int pageSize)
        {
            // Page numbers below 1, including 0 and negatives, are treated as the first page.
            if (page < 1)
                page = 1;
            string sql = "select * from " + table + " where " + where + " order by id desc limit ? offset ?";
            // Example: page 3 with pageSize 10 binds limit 10 offset 20, which gives rows 21-30 in
            // id-descending order. A page past the end gives an empty table.
            return GetDataSet(sql, pageSize, (page - 1) * pageSize);
        }

        /// <summary>
        /// 查询是否有记录。
        /// </summary>
        public static bool testread(string sql)
        {
            // Only whether at least one row comes back is checked; the columns are not read.
            return GetDataTable(sql).Rows.Count > 0;
        }
    }
}
