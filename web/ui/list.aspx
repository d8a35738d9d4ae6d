<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI_list" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>文章管理</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>文章管理 <%=QTTitle%></h3>
    <p>
        <a href="list.aspx?type=zhengchang">已审文章</a> | <a href="list.aspx?type=shenhe">待审文章</a> | <a href="list.aspx?type=huishou">回收站</a>
    </p>
    <p>
        栏目：<asp:DropDownList ID="ddllm" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddllm_SelectedIndexChanged"></asp:DropDownList>
        标题关键字：<asp:TextBox ID="txtKeyWord" runat="server"></asp:TextBox>
        <asp:Button ID="btnSearch" runat="server" Text="搜索" OnClick="btnSearch_Click" />
        <asp:Button ID="btnpicok" runat="server" Text="图片文章" OnClick="btnpicok_Click" />
    </p>
    <asp:GridView ID="gvList" runat="server" AutoGenerateColumns="False" AllowPaging="True" Width="100%" EmptyDataText="暂无记录"
        OnPageIndexChanging="gvList_PageIndexChanging" OnRowDataBound="gvList_RowDataBound">
        <Columns>
            <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkContentId" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="id" HeaderText="编号" />
            <asp:HyperLinkField DataTextField="title" DataNavigateUrlFields="id" DataNavigateUrlFormatString="news.aspx?action=xiugai&amp;id={0}" HeaderText="标题（点击修改）" />
            <asp:BoundField DataField="lanmuname" HeaderText="栏目" />
            <asp:BoundField DataField="author" HeaderText="作者" />
            <asp:BoundField DataField="data" HeaderText="时间" />
            <asp:BoundField DataField="hit" HeaderText="点击" />
            <asp:BoundField DataField="istop" HeaderText="置顶" />
            <asp:BoundField DataField="tj" HeaderText="推荐" />
            <asp:BoundField DataField="isimg" HeaderText="图片" />
            <asp:HyperLinkField Text="预览" DataNavigateUrlFields="id" DataNavigateUrlFormatString="../site/s{0}.aspx" HeaderText="预览" Target="_blank" />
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
        转到<asp:DropDownList ID="ddlpage" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddlpage_SelectedIndexChanged"></asp:DropDownList>页
    </p>
    <p>
        <asp:Button ID="btnall" runat="server" Text="选择全部" OnClick="btnall_Click" />
        <asp:DropDownList ID="ddlOper" runat="server">
            <asp:ListItem Value="pass">审核通过</asp:ListItem>
            <asp:ListItem Value="nopass">取消审核</asp:ListItem>
            <asp:ListItem Value="huishou">放入回收站</asp:ListItem>
            <asp:ListItem Value="rpass">从回收站还原</asp:ListItem>
            <asp:ListItem Value="del">彻底删除</asp:ListItem>
        </asp:DropDownList>
        <asp:Button ID="btnExecute" runat="server" Text="执行" OnClick="btnExecute_Click" OnClientClick="return confirm('确定对选中的文章执行此操作吗？');" />
    </p>
    <p>查询语句：<asp:TextBox ID="txbsql" runat="server" ReadOnly="True" Width="600px"></asp:TextBox></p>
    </form>
</body>
</html>
