<%@ Page Language="C#" AutoEventWireup="true" Inherits="chushihua" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>网站初始化</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>网站初始化</h3>
    <p>网站地址：<asp:TextBox ID="txbsiteurl" runat="server" Width="300px"></asp:TextBox>
        <asp:Button ID="btnok" runat="server" Text="确定并登录" OnClick="btnok_Click" /></p>
    <p><asp:Label ID="lblsiteurl" runat="server"></asp:Label>（以 / 结尾）</p>
    </form>
</body>
</html>
