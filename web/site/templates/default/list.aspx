<%@ Page Language="C#" AutoEventWireup="true" Inherits="site_Templates_list" %>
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
<%=TorneRen.Api.navbar.NavSub(cid.ToString())%>
<div class="side">
  <div class="box"><h3>栏目导航</h3><%=TorneRen.Api.navbar.NavBarList(cid.ToString())%></div>
  <%=TorneRen.Api.Advertisement.Getlistside()%>
</div>
<div class="main">
  <%=TorneRen.Api.Advertisement.Getbeforelist()%>
  <div class="box"><h3><%=HtmlTtile%> <a href="rssFeed.aspx?cid=<%=cid%>">RSS</a></h3>
  <asp:DataList ID="dlNews" runat="server" Width="100%">
    <ItemTemplate><a href='<%#(Eval("url").ToString() == "" ? "s" : "r") + Eval("id") + ".aspx"%>' target="_blank"><%#Eval("title")%></a> <span class="gray">(<%#Eval("data", "{0:yyyy-MM-dd}")%> 点击：<%#Eval("hit")%>)</span></ItemTemplate>
  </asp:DataList>
  <asp:Literal ID="litpager" runat="server" />
  </div>
  <%=TorneRen.Api.Advertisement.Getafterlist()%>
</div>
<div id="footer"><%=TorneRen.basic.GetUserBottom()%><br /><%=HtmlBottom%></div>
</body>
</html>
