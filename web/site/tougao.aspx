<%@ Page Language="C#" AutoEventWireup="true" Inherits="site_tougao" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%=HtmlTtile%></title>
<%=TorneRen.basic.GetUserMeta()%>
<link href="css/style.css" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="js/menu.js"></script>
</head>
<body>
<div id="header"><%=TorneRen.basic.GetSiteLogo()%><h1><%=TorneRen.basic.GetSiteName()%></h1><%=TorneRen.basic.GetSiteBanner()%></div>
<%=TorneRen.Api.navbar.NavBar(cid.ToString())%>
<script type="text/javascript"><%=TorneRen.Api.navbar.GetMenuChild()%></script>
<%=TorneRen.Api.navbar.NavSub("我要投稿", "tougao.aspx")%>
<form id="form1" runat="server">
<div class="box"><h3>推荐信息</h3>
  <table>
    <tr><td>栏目：</td><td><asp:DropDownList ID="ddllm" runat="server" /></td></tr>
    <tr><td>标题：</td><td><asp:TextBox ID="txbtitle" runat="server" Columns="50" /></td></tr>
    <tr><td>作者：</td><td><asp:TextBox ID="txbauthor" runat="server" /></td></tr>
    <tr><td>来源：</td><td><asp:TextBox ID="txbsource" runat="server" /></td></tr>
    <tr><td>简介：</td><td><asp:TextBox ID="txbjianjie" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
    <tr><td>内容：</td><td><asp:TextBox ID="txbcontent" runat="server" TextMode="MultiLine" Rows="12" Columns="60" /></td></tr>
    <tr><td>验证码：</td><td><asp:TextBox ID="txbcode" runat="server" Columns="6" MaxLength="4" /> <img src="yzm.aspx" alt="验证码" /> <asp:LinkButton ID="ChangeCode" runat="server" OnClick="ChangeCode_Click">看不清，换一张</asp:LinkButton></td></tr>
    <tr><td></td><td><asp:Button ID="btnplok" runat="server" Text="提交" OnClick="btnplok_Click" /></td></tr>
  </table>
</div>
</form>
<div id="footer"><%=TorneRen.basic.GetUserBottom()%><br /><%=HtmlBottom%></div>
</body>
</html>
