/*
 * Writes log rows into the blog table through shujuku.ExecuteSql and returns its result. Single
 * quotes in text are doubled before the text is placed inside SQL literals.
 */
using System;
using TorneRen;
using System.Web.UI;

public static class log
{

    public static bool log2DB(Page thispage,string content)
    {
        string now = TorneRen.basic.GetSqliteDate();
        string ip = EscapeSql(TorneRen.basic.GetUserIp(thispage));
        // The client IP fills the ip column and is also appended to the content after ",IP是:".
        string sql = "insert into blog (time,ip,content) values ('" + now + "','" + ip + "','" + EscapeSql(content) + ",IP是:" + ip + "')";
       return shujuku.ExecuteSql(sql);
    }
    public static bool log2DB(string content)
    {
        string now = TorneRen.basic.GetSqliteDate();
        // This overload leaves the ip column out of the insert.
        string sql = "insert into blog (time,content) values ('" + now + "','" + EscapeSql(content) + "')";
        return shujuku.ExecuteSql(sql);
    }

    private static string EscapeSql(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }
}
