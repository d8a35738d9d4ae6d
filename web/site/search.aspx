<%@ Page Language="C#" AutoEventWireup="true" Inherits="site_sousuo" %>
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
<%=TorneRen.Api.navbar.NavSub("网站搜索", "search.aspx")%>
<form id="form1" runat="server">
<div class="box"><h3>网站搜索</h3>
  关键字：<asp:TextBox ID="txbkeys" runat="server" CssClass="inputbg" /> <asp:Button ID="btnok" runat="server" Text="搜索" OnClick="btnok_Click" />
  <asp:DataList ID="dlNews" runat="server" Width="100%">
    <ItemTemplate><a href='<%#(Eval("url").ToString() == "" ? "s" : "r") + Eval("id") + ".aspx"%>' target="_blank"><%#Eval("title")%></a> <span class="gray">[<%#Eval("lanmuname")%>] <%#Eval("data", "{0:yyyy-MM-dd}")%></span></ItemTemplate>
  </asp:DataList>
</div>
</form>
<div id="footer"><%=TorneRen.basic.GetUserBottom()%><br /><%=HtmlBottom%></div>
</body>
</html>
