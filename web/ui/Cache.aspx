<%@ Page Language="C#" AutoEventWireup="true" Inherits="ASP.UI_Cache" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>缓存管理</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>缓存管理</h3>
    <p>缓存数目：<asp:Label ID="lblcachecount" runat="server"></asp:Label>条，程序占用内存：<asp:Label ID="lblnc" runat="server"></asp:Label>MB</p>
    <p><asp:Button ID="btnClear" runat="server" Text="清除全部缓存" OnClick="btnClear_Click" />
        <asp:Button ID="btnresetiis" runat="server" Text="重启网站程序" OnClick="btnresetiis_Click" OnClientClick="return confirm('确定重启网站程序吗？');" /></p>
    <table border="1" cellpadding="4" cellspacing="0">
        <tr><th>缓存名称</th><th>缓存内容</th></tr>
        <asp:Literal ID="litlist" runat="server"></asp:Literal>
    </table>
    </form>
</body>
</html>
