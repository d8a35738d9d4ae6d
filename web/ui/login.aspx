<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI_login" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>登录系统</title>
</head>
<body>
    <form id="form1" runat="server">
    <table align="center" border="1" cellpadding="4" cellspacing="0" style="margin-top:80px">
        <tr><th colspan="2">后台管理登录</th></tr>
        <tr><td>用户名</td><td><asp:TextBox ID="txbusername" runat="server"></asp:TextBox></td></tr>
        <tr><td>密　码</td><td><asp:TextBox ID="txbpassword" runat="server" TextMode="Password"></asp:TextBox></td></tr>
        <tr><td>验证码</td><td><asp:TextBox ID="txbcode" runat="server" Width="60px" MaxLength="6"></asp:TextBox>
            <img src="../site/yzm.aspx" alt="看不清？点击换一张" style="cursor:pointer" onclick="this.src='../site/yzm.aspx?'+Math.random()" /></td></tr>
        <tr><td colspan="2" align="center">
            <asp:Button ID="btnok" runat="server" Text="登录" OnClick="btnok_Click" />
            <asp:Button ID="btnexit" runat="server" Text="清除" OnClick="btnexit_Click" />
        </td></tr>
    </table>
    </form>
</body>
</html>
