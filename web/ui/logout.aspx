<%@ Page Language="C#" AutoEventWireup="true" Inherits="ASP.UI_logout" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>安全注销</title>
</head>
<body>
    <form id="form1" runat="server">
    <p>您已经安全注销，<a href="login.aspx">重新登录</a></p>
    </form>
</body>
</html>
