<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI_links" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>友情链接</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>链接分类</h3>
    <table border="1" cellpadding="4" cellspacing="0">
        <tr><th>分类名称</th><th>编号</th><th>操作</th></tr>
        <asp:Literal ID="litlist" runat="server"></asp:Literal>
    </table>
    <p>分类名称：<asp:TextBox ID="txbroot" runat="server"></asp:TextBox>
        <asp:Button ID="btnroot" runat="server" Text="添加分类" OnClick="btnroot_Click" /></p>
    <h3>链接</h3>
    <p>查看分类：<asp:DropDownList ID="ddllm" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddllm_SelectedIndexChanged"></asp:DropDownList></p>
    <table border="1" cellpadding="4" cellspacing="0">
        <tr><th>排序</th><th>名称</th><th>地址</th><th>LOGO</th><th>操作</th></tr>
        <asp:Literal ID="litlink" runat="server"></asp:Literal>
    </table>
    <h4>添加/修改链接</h4>
    <table border="1" cellpadding="4" cellspacing="0">
        <tr><td>分类</td><td><asp:DropDownList ID="ddllinkfl" runat="server"></asp:DropDownList></td></tr>
        <tr><td>名称</td><td><asp:TextBox ID="txbtitle" runat="server"></asp:TextBox></td></tr>
        <tr><td>地址</td><td><asp:TextBox ID="txblink" runat="server" Width="300px" Text="http://"></asp:TextBox></td></tr>
        <tr><td>LOGO</td><td><asp:TextBox ID="txblogo" runat="server" Width="300px"></asp:TextBox>（图片地址，可为空）</td></tr>
        <tr><td>排序</td><td><asp:TextBox ID="txbpaixu" runat="server" Width="60px" Text="0"></asp:TextBox>（数字大的在前）</td></tr>
        <tr><td></td><td><asp:Button ID="btnlinkok" runat="server" Text="添加链接" OnClick="btnlinkok_Click" /> <a href="links.aspx">返回</a></td></tr>
    </table>
    </form>
</body>
</html>
