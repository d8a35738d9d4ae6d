<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="ASP.UI_siteconfig" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>网站设置</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>网站设置</h3>
    <table border="1" cellpadding="4" cellspacing="0">
        <tr><td>网站名称</td><td><asp:TextBox ID="txbsitename" runat="server" Width="300px"></asp:TextBox></td></tr>
        <tr><td>网站地址</td><td><asp:TextBox ID="txbsiteurl" runat="server" Width="300px"></asp:TextBox>
            <asp:Label ID="lblsiteurl" runat="server"></asp:Label></td></tr>
        <tr><td>首页地址</td><td><asp:TextBox ID="txbindex" runat="server" Width="300px"></asp:TextBox>（如 site/default.aspx）</td></tr>
        <tr><td>缓存时间</td><td><asp:TextBox ID="txbcachesj" runat="server" Width="60px"></asp:TextBox>秒</td></tr>
        <tr><td>栏目前导航</td><td><asp:TextBox ID="txbqdh" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td></tr>
        <tr><td>栏目后导航</td><td><asp:TextBox ID="txbhdh" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td></tr>
        <tr><td>网站LOGO</td><td><asp:TextBox ID="txblogo" runat="server" TextMode="MultiLine" Rows="2" Columns="70"></asp:TextBox></td></tr>
        <tr><td>网站BANNER</td><td><asp:TextBox ID="txbbanner" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td></tr>
        <tr><td>META标签</td><td><asp:TextBox ID="txbmeta" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td></tr>
        <tr><td>网站底部</td><td><asp:TextBox ID="txbbottom" runat="server" TextMode="MultiLine" Rows="5" Columns="70"></asp:TextBox></td></tr>
        <tr><td></td><td><asp:Button ID="btnok" runat="server" Text="保存设置" OnClick="btnok_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
