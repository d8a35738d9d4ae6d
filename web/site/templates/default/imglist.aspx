<%@ Page Language="C#" AutoEventWireup="true" Inherits="site_Templates_default_imglist" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%=HtmlTtile%>-<%=TorneRen.basic.GetSiteName()%></title>
<%=TorneRen.basic.GetUserMeta()%>
<link href="css/style.css" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="js/menu.js"></script>
</head>
<body>
<div id="header"><%=TorneRen.basic.GetSiteLogo()%><h1><%=TorneRen.basic.GetSiteName()%></h1><%=TorneRen.basic.GetSiteBanner()%></div>
<%=TorneRen.Api.navbar.NavBar(cid.ToString())%>
<script type="text/javascript"><%=TorneRen.Api.navbar.GetMenuChild()%></script>
<%=TorneRen.Api.navbar.NavSub(cid.ToString())%>
<div class="box"><h3><%=HtmlTtile%></h3>
<asp:DataList ID="dlNews" runat="server" RepeatColumns="5" RepeatDirection="Horizontal" Width="100%" ItemStyle-HorizontalAlign="Center" ItemStyle-VerticalAlign="Top">
  <ItemTemplate><a href='<%#(Eval("url").ToString() == "" ? "s" : "r") + Eval("id") + ".aspx"%>' target="_blank"><img src='<%#Eval("img")%>' width="160" height="120" border="0" alt="" /><br /><%#Eval("title")%></a><br /><span class="gray">[<%#GetColuname(Convert.ToInt32(Eval("lanmuid")))%>]</span></ItemTemplate>
</asp:DataList>
<asp:Literal ID="litpager" runat="server" />
</div>
<div id="footer"><%=TorneRen.basic.GetUserBottom()%><br /><%=HtmlBottom%></div>
</body>
</html>
