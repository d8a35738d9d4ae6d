<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI_member" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>管理员</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>添加/修改管理员 <a href="member.aspx">添加新管理员</a></h3>
    <p>用户名：<asp:TextBox ID="txbuname" runat="server"></asp:TextBox>
        <asp:Label ID="lblflag" runat="server" Text="（用户名不能修改）"></asp:Label></p>
    <p>登录昵称：<asp:TextBox ID="txbnicheng" runat="server"></asp:TextBox>（登录时使用）</p>
    <asp:Panel ID="panqx" runat="server">
    <p>权　　限：<asp:DropDownList ID="ddluquan" runat="server">
            <asp:ListItem Value="8">超级管理员</asp:ListItem>
            <asp:ListItem Value="6">管理员</asp:ListItem>
            <asp:ListItem Value="1">录入员</asp:ListItem>
        </asp:DropDownList></p>
    </asp:Panel>
    <p>密　　码：<asp:TextBox ID="txbupsw" runat="server" TextMode="Password"></asp:TextBox>（修改时留空则不改密码）</p>
    <p>确认密码：<asp:TextBox ID="txbupsw2" runat="server" TextMode="Password"></asp:TextBox></p>
    <p><asp:Button ID="btnok" runat="server" Text="确定提交" OnClick="btnok_Click" /></p>
    <asp:Panel ID="panlist" runat="server">
    <h3>管理员列表</h3>
    <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" EmptyDataText="暂无记录"
        OnPageIndexChanging="gvList_PageIndexChanging" OnRowDataBound="gvList_RowDataBound">
        <Columns>
            <asp:BoundField DataField="id" HeaderText="编号" />
            <asp:HyperLinkField DataTextField="Master_Name" DataNavigateUrlFields="id" DataNavigateUrlFormatString="member.aspx?id={0}" HeaderText="用户名（点击修改）" />
            <asp:BoundField DataField="nicheng" HeaderText="登录昵称" />
            <asp:BoundField DataField="pname" HeaderText="权限" />
            <asp:BoundField DataField="state" HeaderText="状态" />
            <asp:BoundField DataField="lastime" HeaderText="最后登录" />
            <asp:BoundField DataField="lastip" HeaderText="登录IP" />
        </Columns>
    </asp:GridView>
    <p>
        <asp:Label ID="Label1" runat="server" Text="当前第"></asp:Label><asp:Label ID="LblCurrentIndex" runat="server"></asp:Label><asp:Label ID="Label2" runat="server" Text="页，"></asp:Label>
        <asp:Label ID="Label3" runat="server" Text="共"></asp:Label><asp:Label ID="LblPageCount" runat="server"></asp:Label><asp:Label ID="Label4" runat="server" Text="页，"></asp:Label>
        <asp:Label ID="Label5" runat="server" Text="共"></asp:Label><asp:Label ID="LblRecordCount" runat="server"></asp:Label><asp:Label ID="Label6" runat="server" Text="条记录"></asp:Label>
        <asp:LinkButton ID="btnFirst" runat="server" OnClick="PagerButtonClick">首页</asp:LinkButton>
        <asp:LinkButton ID="btnPrev" runat="server" OnClick="PagerButtonClick">上一页</asp:LinkButton>
        <asp:LinkButton ID="btnNext" runat="server" OnClick="PagerButtonClick">下一页</asp:LinkButton>
        <asp:LinkButton ID="btnLast" runat="server" OnClick="PagerButtonClick">尾页</asp:LinkButton>
    </p>
    </asp:Panel>
    </form>
</body>
</html>
