<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI_blog" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>安全日志</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>安全日志</h3>
    <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" EmptyDataText="暂无记录"
        OnPageIndexChanging="gvList_PageIndexChanging" OnRowDataBound="gvList_RowDataBound">
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkContentId" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="id" HeaderText="编号" />
            <asp:BoundField DataField="time" HeaderText="时间" />
            <asp:BoundField DataField="ip" HeaderText="IP" />
            <asp:BoundField DataField="content" HeaderText="内容" />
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
            <asp:ListItem Value="del">删除</asp:ListItem>
        </asp:DropDownList>
        <asp:Button ID="btnExecute" runat="server" Text="执行" OnClick="btnExecute_Click" OnClientClick="return confirm('确定对选中的记录执行此操作吗？');" />
    </p>
    <p><asp:Button ID="btnDelAll" runat="server" Text="清空全部日志" OnClick="btnDelAll_Click" OnClientClick="return confirm('确定清空全部日志吗？');" /></p>
    </form>
</body>
</html>
