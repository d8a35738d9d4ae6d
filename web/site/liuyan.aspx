<%@ Page Language="C#" AutoEventWireup="true" Inherits="comm_liuyan" %>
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
<%=TorneRen.Api.navbar.NavSub("网站留言", "liuyan.aspx")%>
<form id="form1" runat="server">
<div class="box"><h3>网友留言</h3>
  <asp:DataList ID="dlNews" runat="server" Width="100%">
    <ItemTemplate><div class="reHead"><span class="reName"><%#Server.HtmlEncode(Eval("uname").ToString())%></span>：<%#Server.HtmlEncode(Eval("zhuti").ToString())%> 发表于<span class="reDate"><%#Eval("time")%></span></div>
    <div class="reBody"><%#Server.HtmlEncode(Eval("neirong").ToString())%><%#Eval("huifu").ToString() == "" ? "" : "<br /><b>管理员回复：</b>" + Eval("huifu")%></div></ItemTemplate>
  </asp:DataList>
  <asp:Literal ID="litpager" runat="server" />
</div>
<div class="box"><h3>发表留言</h3>
  <table>
    <tr><td>姓名：</td><td><asp:TextBox ID="txbname" runat="server" MaxLength="20" /> *</td></tr>
    <tr><td>主题：</td><td><asp:TextBox ID="txbzhuti" runat="server" MaxLength="50" Columns="40" /></td></tr>
    <tr><td>内容：</td><td><asp:TextBox ID="txbneirong" runat="server" TextMode="MultiLine" Rows="5" Columns="50" /> * 200字以内</td></tr>
    <tr><td>主页：</td><td><asp:TextBox ID="txbzhuye" runat="server" Columns="40" /></td></tr>
    <tr><td>邮件：</td><td><asp:TextBox ID="txbmail" runat="server" Columns="40" /></td></tr>
    <tr><td>验证码：</td><td><asp:TextBox ID="txbcode" runat="server" Columns="6" MaxLength="4" /> <img src="yzm.aspx" alt="验证码" /> <asp:LinkButton ID="ChangeCode" runat="server" OnClick="ChangeCode_Click">看不清，换一张</asp:LinkButton></td></tr>
    <tr><td></td><td><asp:Button ID="btnok" runat="server" Text="提交留言" OnClick="btnok_Click" /></td></tr>
  </table>
</div>
</form>
<div id="footer"><%=TorneRen.basic.GetUserBottom()%><br /><%=HtmlBottom%></div>
</body>
</html>
