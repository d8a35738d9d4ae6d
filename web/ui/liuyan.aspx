<%@ Page Language="C#" AutoEventWireup="true" Inherits="ASP.UI_liuyan" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>留言管理</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>留言管理</h3>
    <asp:Panel ID="plhuifu" runat="server" Visible="false">
        <p>回复<asp:Label ID="lblmb" runat="server"></asp:Label>：</p>
        <p><asp:TextBox ID="txbhuifu" runat="server" TextMode="MultiLine" Rows="4" Columns="60"></asp:TextBox></p>
        <p><asp:Button ID="btnok" runat="server" Text="确定回复" OnClick="btnok_Click" /> <a href="liuyan.aspx">返回列表</a></p>
    </asp:Panel>
    <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" EmptyDataText="暂无记录"
        OnPageIndexChanging="gvList_PageIndexChanging" OnRowDataBound="gvList_RowDataBound">
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkContentId" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="id" HeaderText="编号" />
            <asp:BoundField DataField="uname" HeaderText="留言人" />
            <asp:BoundField DataField="zhuti" HeaderText="主题" />
            <asp:BoundField DataField="neirong" HeaderText="内容" />
            <asp:BoundField DataField="ip" HeaderText="IP" />
            <asp:BoundField DataField="time" HeaderText="时间" />
            <asp:BoundField DataField="ispass" HeaderText="状态" />
            <asp:BoundField DataField="huifu" HeaderText="回复" />
            <asp:HyperLinkField Text="回复" DataNavigateUrlFields="id" DataNavigateUrlFormatString="liuyan.aspx?action=huifu&amp;id={0}" HeaderText="操作" />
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
    <p>
        <asp:Button ID="btnall" runat="server" Text="选择全部" OnClick="btnall_Click" />
        <asp:DropDownList ID="ddlOper" runat="server">
            <asp:ListItem Value="pass">审核通过</asp:ListItem>
            <asp:ListItem Value="nopass">取消审核</asp:ListItem>
            <asp:ListItem Value="del">删除</asp:ListItem>
        </asp:DropDownList>
        <asp:Button ID="btnExecute" runat="server" Text="执行" OnClick="btnExecute_Click" OnClientClick="return confirm('确定对选中的记录执行此操作吗？');" />
    </p>
    </form>
</body>
</html>
