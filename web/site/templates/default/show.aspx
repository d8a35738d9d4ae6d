<%@ Page Language="C#" AutoEventWireup="true" Inherits="site_Templates_default_show" %>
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
<div class="main">
  <%=TorneRen.Api.Advertisement.Getbeforenews()%>
  <h2 style="text-align:center"><%=NewsTitle%></h2>
  <div class="gray" style="text-align:center">日期：<%=NewsDate%> 作者：<%=NewsAuthor%> 点击：<%=NewsHit%></div>
  <%=NewsJianjie%>
  <div id="content">
    <%=TorneRen.Api.Advertisement.Getinnews()%>
    <%=type == "gonggao" || type == "jcxm" ? NewsContent : ""%>
    <asp:DataList ID="dlPages" runat="server" Width="100%">
      <ItemTemplate><%#Eval("content")%></ItemTemplate>
    </asp:DataList>
  </div>
  <asp:Literal ID="litpager" runat="server" />
  <%=TorneRen.Api.Advertisement.Getafternews()%>
<% if (type != "gonggao" && type != "jcxm") { %>
  <ul>
    <li>上一篇：<asp:Literal ID="PreviousLink" runat="server" /></li>
    <li>下一篇：<asp:Literal ID="NextLink" runat="server" /></li>
  </ul>
  <div class="box"><h3>相关文章</h3><%=TorneRen.Api.NewsList.GetReleaseList(id, 10, 30)%></div>
  <div class="box"><h3>网友评论（<%=TorneRen.Api.state.GetCountPinglun(id)%>）</h3><%=TorneRen.Api.pinglun.GetPinglun(id)%>
<% if (TorneRen.Api.state.ChkCanPinglun(id)) { %>
  <form method="post" action="pinglun.aspx?id=<%=id%>&amp;cid=<%=cid%>">
    <input type="hidden" name="__VIEWSTATE" value="" />
    <textarea name="txbpl" rows="5" cols="60"></textarea><br />
    验证码：<input type="text" name="txbcode" size="6" /> <img src="yzm.aspx" alt="验证码" />
    <input type="submit" name="btnplok" value="发表评论" />
  </form>
<% } %>
  </div>
<% } %>
</div>
<div class="side"><%=TorneRen.Api.Advertisement.Getnewsside()%></div>
<div id="footer"><%=TorneRen.basic.GetUserBottom()%><br /><%=HtmlBottom%></div>
</body>
</html>
