<%@ Page Language="C#" AutoEventWireup="true" Inherits="site_Templates_default_test" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
<base href="../../" />
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>模板测试<%=HtmlTtile%></title>
<link href="css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
<h3>模板测试页</h3>
<%=TorneRen.Api.navbar.NavSub()%>
<div class="box"><h3>头条及列表</h3><%=TorneRen.Api.NewsList.GetFirstHeadFrame(0, 24, 60, 5, 2, 24, "_blank", 3, 0, 0, 0, 0, 1)%></div>
<div class="box"><h3>焦点图片</h3><%=TorneRen.Api.NewsList.GetFalshlist(300, 200, 5)%></div>
<div class="box"><h3>图片滚动新闻</h3><%=TorneRen.Api.NewsList.GetLeftRightPics(6)%></div>
<div class="box"><h3>友情链接（下拉）</h3><%=TorneRen.Api.FirendLink.JumpLink(0)%></div>
<div class="box"><h3>友情链接（滚动）</h3><%=TorneRen.Api.FirendLink.TextLinkRoll(0)%></div>
<div class="box"><h3>友情链接（多行多列）</h3><%=TorneRen.Api.FirendLink.multipleLink(0, 1, 2)%></div>
</body>
</html>
