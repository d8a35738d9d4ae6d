<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="UI_adv" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>广告管理</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>广告管理（填写广告代码，可用HTML）</h3>
    <table border="1" cellpadding="4" cellspacing="0">
        <tr><td>列表页前</td><td><asp:TextBox ID="txbbeforelist" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td></tr>
        <tr><td>列表页后</td><td><asp:TextBox ID="txbafterlist" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td></tr>
        <tr><td>列表页右侧</td><td><asp:TextBox ID="txbsidelist" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td></tr>
        <tr><td>文章内容中</td><td><asp:TextBox ID="txbinnews" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td></tr>
        <tr><td>文章页前</td><td><asp:TextBox ID="txbbeforenews" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td></tr>
        <tr><td>文章页后</td><td><asp:TextBox ID="txbafternews" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td></tr>
        <tr><td>文章页右侧</td><td><asp:TextBox ID="txbsidenews" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td></tr>
        <tr><td></td><td><asp:Button ID="btnok" runat="server" Text="保存广告" OnClick="btnok_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
