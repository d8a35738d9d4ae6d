<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="UI_news" %>
<%@ Register Assembly="DotNetTextBox" Namespace="DotNetTextBox" TagPrefix="DNTB" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>发布文章</title>
    <script type="text/javascript">
    function selectit(url) {
        document.getElementById('<%=txbImg.ClientID%>').value = url;
        return false;
    }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <h3>发布/修改文章</h3>
    <table border="1" cellpadding="4" cellspacing="0" width="100%">
        <tr><td width="80">标题</td><td><asp:TextBox ID="txbTitle" runat="server" Width="400px"></asp:TextBox>
            颜色<asp:DropDownList ID="ddltitleColor" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddltitleColor_OnSelectedIndexChanged"></asp:DropDownList></td></tr>
        <tr><td>栏目</td><td><asp:DropDownList ID="ddllm" runat="server"></asp:DropDownList></td></tr>
        <tr><td>属性</td><td>
            <asp:CheckBox ID="chkIsEdit" runat="server" Text="已审核" Checked="True" />
            <asp:CheckBox ID="ispicnews" runat="server" Text="图片文章" />
            <asp:CheckBox ID="chktj" runat="server" Text="推荐" />
            <asp:CheckBox ID="chktop" runat="server" Text="置顶" /></td></tr>
        <tr><td>标题图片</td><td><asp:TextBox ID="txbImg" runat="server" Width="400px"></asp:TextBox>
            <asp:Button ID="btngetimg" runat="server" Text="从内容中选取" OnClick="btngetimg_Click" /></td></tr>
        <tr><td>转向链接</td><td><asp:TextBox ID="txbUrl" runat="server" Width="400px"></asp:TextBox>（填写后文章直接转到此地址）</td></tr>
        <tr><td>关键字</td><td><asp:TextBox ID="txbkeys" runat="server" Width="400px"></asp:TextBox></td></tr>
        <tr><td>来源</td><td><asp:TextBox ID="txbsource" runat="server"></asp:TextBox>
            点击数<asp:TextBox ID="txbhit" runat="server" Width="60px" Text="0"></asp:TextBox>
            时间<asp:TextBox ID="txbdata" runat="server"></asp:TextBox></td></tr>
        <tr><td>简介</td><td><asp:TextBox ID="txbjianjie" runat="server" TextMode="MultiLine" Rows="3" Columns="70"></asp:TextBox></td></tr>
        <tr><td>内容</td><td>
            <asp:Button ID="btneditor" runat="server" Text="编辑内容" OnClick="btneditor_Click" />
            <asp:Button ID="btnupload" runat="server" Text="上传附件" OnClick="btnupload_Click" />
            <asp:Panel ID="pleditor" runat="server">
                <p>第<asp:Label ID="lblpagecurrent" runat="server" Text="1"></asp:Label>页
                    本页标题<asp:TextBox ID="txbpagetitle" runat="server" Width="300px"></asp:TextBox></p>
                <DNTB:WebEditor ID="txbcontent" runat="server"></DNTB:WebEditor>
                <p>
                    <asp:Button ID="btnsyy" runat="server" Text="上一页" OnClick="btnsyy_Click" />
                    <asp:Button ID="btnxyy" runat="server" Text="下一页" OnClick="btnxyy_Click" />
                    转到<asp:DropDownList ID="ddlpage" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddlpage_SelectedIndexChanged"></asp:DropDownList>页
                    <asp:Button ID="btninsert" runat="server" Text="增加一页" OnClick="btninsert_Click" />
                    <asp:Button ID="btndel" runat="server" Text="删除本页" OnClick="btndel_Click" />
                </p>
            </asp:Panel>
            <asp:Panel ID="plzjdy" runat="server" Visible="False">
                <p><asp:FileUpload ID="fudoc" runat="server" /> <asp:Button ID="btnupok" runat="server" Text="上传" OnClick="btnupok_Click" />
                    （doc、xls、ppt、rar、zip、jpg、bmp、gif，上传后地址填入转向链接）</p>
            </asp:Panel>
            <asp:Panel ID="plpiclist" runat="server" Visible="False">
                <table border="0"><asp:Literal ID="litpiclist" runat="server"></asp:Literal></table>
            </asp:Panel>
        </td></tr>
        <tr><td></td><td><asp:Button ID="btnSaveContent" runat="server" Text="保存文章" OnClick="btnSaveContent_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
