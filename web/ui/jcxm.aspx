<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="ASP.UI_jcxm" %>
<%@ Register Assembly="DotNetTextBox" Namespace="DotNetTextBox" TagPrefix="DNTB" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>基础项目</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>基础项目</h3>
    <table border="1" cellpadding="4" cellspacing="0">
        <tr><td>标题</td><td><asp:TextBox ID="txbtitle" runat="server" Width="400px"></asp:TextBox></td></tr>
        <tr><td>模板</td><td><asp:DropDownList ID="ddlmb" runat="server"></asp:DropDownList></td></tr>
        <tr><td>内容</td><td><DNTB:WebEditor ID="txbcontent" runat="server"></DNTB:WebEditor></td></tr>
        <tr><td></td><td><asp:Button ID="btnok" runat="server" Text="确定添加" OnClick="btnok_Click" /> <a href="jcxm.aspx">添加新项目</a></td></tr>
    </table>
    <h4>项目列表</h4>
    <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" EmptyDataText="暂无记录"
        OnPageIndexChanging="gvList_PageIndexChanging" OnRowDataBound="gvList_RowDataBound">
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkContentId" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="id" HeaderText="编号" />
            <asp:HyperLinkField DataTextField="title" DataNavigateUrlFields="id" DataNavigateUrlFormatString="jcxm.aspx?action=xiugai&amp;id={0}" HeaderText="标题（点击修改）" />
            <asp:BoundField DataField="muban" HeaderText="模板" />
            <asp:BoundField DataField="sj" HeaderText="时间" />
            <asp:BoundField DataField="hit" HeaderText="点击" />
            <asp:HyperLinkField Text="查看" DataNavigateUrlFields="id" DataNavigateUrlFormatString="../site/show.aspx?type=jcxm&amp;id={0}" HeaderText="预览" Target="_blank" />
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
    </form>
</body>
</html>
