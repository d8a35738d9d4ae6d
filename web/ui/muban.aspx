<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="UI_muban" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>模板管理</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>模板管理</h3>
    <p>选择模板：<asp:Literal ID="litlinkes" runat="server"></asp:Literal></p>
    <table border="1" cellpadding="4" cellspacing="0">
        <tr><td>模板名称</td><td><asp:TextBox ID="txbtitle" runat="server"></asp:TextBox></td></tr>
        <tr><td>模板类型</td><td><asp:DropDownList ID="ddlxl" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddlxl_SelectedIndexChanged">
            <asp:ListItem Value="home">首页模板</asp:ListItem>
            <asp:ListItem Value="list">列表页模板</asp:ListItem>
            <asp:ListItem Value="imglist">图片列表模板</asp:ListItem>
            <asp:ListItem Value="show">内容页模板</asp:ListItem>
            <asp:ListItem Value="gglist">通告列表模板</asp:ListItem>
            <asp:ListItem Value="sitemap">网站地图模板</asp:ListItem>
        </asp:DropDownList> <asp:Label ID="lblleibie" runat="server"></asp:Label></td></tr>
        <tr><td>模板路径</td><td><asp:TextBox ID="txbcontent" runat="server" Width="400px"></asp:TextBox>（如 templates/default/show.htm）</td></tr>
        <tr><td></td><td><asp:Button ID="btnok" runat="server" Text="保存修改" OnClick="btnok_Click" />
            <asp:Button ID="btndel" runat="server" Text="删除此模板" OnClick="btndel_Click" OnClientClick="return confirm('确定删除此模板吗？');" /></td></tr>
    </table>
    <h4>添加模板</h4>
    <p>模板名称：<asp:TextBox ID="txbaddname" runat="server"></asp:TextBox>
        <asp:Button ID="btnaddok" runat="server" Text="添加模板" OnClick="btnaddok_Click" /></p>
    </form>
</body>
</html>
