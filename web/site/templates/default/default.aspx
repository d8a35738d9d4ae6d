<%@ Page Language="C#" AutoEventWireup="true" Inherits="Templates_default_Default" %>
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
<div id="header"><%=TorneRen.basic.GetSiteLogo()%><h1><%=HtmlTtile%></h1><%=TorneRen.basic.GetSiteBanner()%></div>
<%=TorneRen.Api.navbar.NavBar(cid.ToString())%>
<script type="text/javascript"><%=TorneRen.Api.navbar.GetMenuChild()%></script>
<div class="side">
  <div class="box"><h3>网站公告</h3><%=TorneRen.Api.tonggao.GetList(5, 20, "…")%><a href="gglist.aspx">更多公告…</a></div>
  <div class="box"><h3>站内搜索</h3><%=TorneRen.Api.search.show()%></div>
  <div class="box"><h3>最新评论</h3><%=TorneRen.Api.pinglun.GetList(5, 16, "…")%></div>
  <div class="box"><h3>最新留言</h3><%=TorneRen.Api.Guestbook.GetList(5, 16, "…")%><a href="liuyan.aspx">我要留言</a></div>
  <div class="box"><h3>网站统计</h3>文章：<%=TorneRen.Api.state.ArtCount%> 篇<br />点击：<%=TorneRen.Api.state.HitCount%> 次<br />留言：<%=TorneRen.Api.state.LiuyanCount%> 条</div>
</div>
<div class="main">
<% ShowAllColuNews(); %>
<asp:DataList ID="dlAll" runat="server" RepeatColumns="2" RepeatDirection="Horizontal" Width="100%" ItemStyle-VerticalAlign="Top" ItemStyle-Width="50%">
  <ItemTemplate><div class="box"><h3><a href="list<%#Eval("id")%>.aspx"><%#Eval("context")%></a></h3><%#TorneRen.Api.NewsList.GetList(Convert.ToInt32(Eval("id")), 8, 2, 24, "_blank", 3, 0, 0, 0, 1, 1)%></div></ItemTemplate>
</asp:DataList>
</div>
<div class="clear links">友情链接：<%=TorneRen.Api.FirendLink.TextLink(0)%></div>
<div id="footer"><a href="sitemap.aspx">网站地图</a> | <a href="imglist.aspx">图片新闻</a> | <a href="tougao.aspx">我要投稿</a> | <a href="Friendlink.aspx">友情链接</a> | <a href="rssFeed.aspx">RSS</a><br /><%=TorneRen.basic.GetUserBottom()%><br /><%=HtmlBottom%></div>
</body>
</html>
