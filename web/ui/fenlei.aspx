<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI_fenlei" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>栏目管理</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>栏目管理</h3>
    <table border="1" cellpadding="4" cellspacing="0">
        <tr><th>栏目名称</th><th>排序,评论,投稿</th><th>链接</th><th>操作</th></tr>
        <asp:Literal ID="litlist" runat="server"></asp:Literal>
    </table>
    <asp:Panel ID="plmodi" runat="server" Visible="False">
        <h4>修改栏目</h4>
        <table border="1" cellpadding="4" cellspacing="0">
            <tr><td>栏目名称</td><td><asp:TextBox ID="txbyname" runat="server"></asp:TextBox></td></tr>
            <tr><td>排序</td><td><asp:TextBox ID="txbpx" runat="server" Width="60px"></asp:TextBox>（数字大的在前）</td></tr>
            <tr><td>链接</td><td><asp:TextBox ID="txblink" runat="server" Width="300px"></asp:TextBox>（为空时使用栏目列表页）</td></tr>
            <tr><td>评论</td><td><asp:CheckBox ID="chkpl" runat="server" Text="允许评论" /></td></tr>
            <tr><td>投稿</td><td><asp:DropDownList ID="ddltg" runat="server">
                <asp:ListItem Value="0">不允许投稿</asp:ListItem>
                <asp:ListItem Value="1">允许投稿</asp:ListItem>
            </asp:DropDownList></td></tr>
            <tr><td></td><td><asp:Button ID="btnmodok" runat="server" Text="确定修改" OnClick="btnmodok_Click" /> <a href="fenlei.aspx">返回</a></td></tr>
        </table>
    </asp:Panel>
    <h4>添加栏目</h4>
    <p>顶级栏目：<asp:TextBox ID="txbroot" runat="server"></asp:TextBox>
        <asp:Button ID="btnroot" runat="server" Text="添加顶级栏目" OnClick="btnroot_Click" /></p>
    <p>在<asp:DropDownList ID="ddllm" runat="server"></asp:DropDownList>下添加子栏目：<asp:TextBox ID="txbzifl" runat="server"></asp:TextBox>
        <asp:Button ID="btnziok" runat="server" Text="添加子栏目" OnClick="btnziok_Click" /></p>
    <h4>移动栏目</h4>
    <p>把<asp:DropDownList ID="ddlold" runat="server"></asp:DropDownList>移到<asp:DropDownList ID="ddlnew" runat="server"></asp:DropDownList>下
        <asp:Button ID="btnmove" runat="server" Text="确定移动" OnClick="btnmove_Click" /></p>
    <p><a href="fenlei.aspx">刷新列表</a></p>
    </form>
</body>
</html>
