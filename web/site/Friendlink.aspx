<%@ Page Language="C#" AutoEventWireup="true" Inherits="site_Friendlink" %>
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
<%=TorneRen.Api.navbar.NavSub("友情链接", "Friendlink.aspx")%>
<div class="box"><h3>友情链接</h3>
  <%=TorneRen.Api.FirendLink.TextLink(0)%>
  <%=TorneRen.Api.FirendLink.PicLink(0, "88", "31")%>
</div>
<div id="footer"><%=TorneRen.basic.GetUserBottom()%><br /><%=HtmlBottom%></div>
</body>
</html>
