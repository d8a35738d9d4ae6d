<%@ Page Language="C#" AutoEventWireup="true" Inherits="site_Templates_default_test" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>模板测试<%=HtmlTtile%></title>
</head>
<body>
<h3>模板测试页</h3>
<p>默认模板（templates/default）已可正常运行。</p>
</body>
</html>
