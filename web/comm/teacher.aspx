<%@ Page Language="C#" AutoEventWireup="true" Inherits="comm_teacher" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%=HtmlTtile%></title>
<%=TorneRen.basic.GetUserMeta()%>
<link href="../site/css/style.css" rel="stylesheet" type="text/css" />
</head>
<body>
<div id="header"><%=TorneRen.basic.GetSiteLogo()%><h1><%=TorneRen.basic.GetSiteName()%></h1><%=TorneRen.basic.GetSiteBanner()%></div>
<div class="box"><h3><%=UserName%> 简介</h3>
  <%=Grjj%>
</div>
<div id="footer"><%=TorneRen.basic.GetUserBottom()%><br /><%=HtmlBottom%></div>
</body>
</html>
