<%@ Page Language="C#" AutoEventWireup="true" Inherits="site_Templates_sitemap" %>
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
<%=TorneRen.Api.navbar.NavSub("网站地图", "sitemap.aspx")%>
<div class="box"><h3>栏目</h3><%=TorneRen.Api.navbar.NavBarList(cid.ToString())%></div>
<div class="box"><h3>其他页面</h3>
  <ul class="sList">
    <li><a href="default.aspx">网站首页</a></li>
    <li><a href="gglist.aspx">网站公告</a></li>
    <li><a href="imglist.aspx">图片新闻</a></li>
    <li><a href="search.aspx">站内搜索</a></li>
    <li><a href="liuyan.aspx">网站留言</a></li>
    <li><a href="tougao.aspx">我要投稿</a></li>
    <li><a href="Friendlink.aspx">友情链接</a></li>
    <li><a href="rssFeed.aspx">RSS 订阅</a></li>
  </ul>
</div>
<div id="footer"><%=TorneRen.basic.GetUserBottom()%><br /><%=HtmlBottom%></div>
</body>
</html>
