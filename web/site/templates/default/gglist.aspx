<%@ Page Language="C#" AutoEventWireup="true" Inherits="site_Templates_default_gglist" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%=HtmlTtile%>-<%=TorneRen.basic.GetSiteName()%></title>
<%=RssFeed%>
<%=TorneRen.basic.GetUserMeta()%>
<link href="css/style.css" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="js/menu.js"></script>
</head>
<body>
<div id="header"><%=TorneRen.basic.GetSiteLogo()%><h1><%=TorneRen.basic.GetSiteName()%></h1><%=TorneRen.basic.GetSiteBanner()%></div>
<%=TorneRen.Api.navbar.NavBar(cid.ToString())%>
<script type="text/javascript"><%=TorneRen.Api.navbar.GetMenuChild()%></script>
<%=TorneRen.Api.navbar.NavSub(HtmlTtile, "gglist.aspx")%>
<div class="box"><h3><%=HtmlTtile%></h3>
<asp:DataList ID="dlNews" runat="server" Width="100%">
  <ItemTemplate><a href='show.aspx?type=gonggao&amp;id=<%#Eval("id")%>'><%#Eval("title")%></a> <span class="gray">(<%#Eval("sj", "{0:yyyy-MM-dd}")%> 点击：<%#Eval("hit")%>)</span></ItemTemplate>
</asp:DataList>
</div>
<div id="footer"><%=TorneRen.basic.GetUserBottom()%><br /><%=HtmlBottom%></div>
</body>
</html>
