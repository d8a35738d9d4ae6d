<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI_dbyasuo" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>数据库维护</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>数据库维护</h3>
    <p>当前数据库大小：<%=GetFileSize(Server.MapPath("../App_Data/sqlitecms.db3"))%></p>
    <p><asp:Button ID="btnok" runat="server" Text="压缩数据库" OnClick="btnok_Click" />
        <asp:Button ID="btnbackup" runat="server" Text="备份数据库" OnClick="btnbackup_Click" /></p>
    <p><asp:Label ID="MsgLabel" runat="server" ForeColor="Red"></asp:Label></p>
    <p>备份文件保存在网站的 App_Data 目录中。</p>
    </form>
</body>
</html>
