<%@ Page Language="C#" AutoEventWireup="true" Inherits="main" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>网站管理中心</title>
</head>
<body style="margin:0">
    <table width="100%" cellpadding="0" cellspacing="0" border="0" style="height:100%">
        <tr>
            <td colspan="2" style="height:30px; background:#d6e4f5; padding-left:10px">
                <b>网站管理中心</b>　当前身份：<%=flagsf%>　<a href="ui/welcome.aspx" target="main">后台首页</a>　<a href="ui/logout.aspx" target="_top">安全退出</a>
            </td>
        </tr>
        <tr>
            <td width="180" valign="top"><iframe name="menu" src="menu.aspx" width="180" height="600" frameborder="0"></iframe></td>
            <td valign="top"><iframe name="main" src="ui/welcome.aspx" width="100%" height="600" frameborder="0"></iframe></td>
        </tr>
    </table>
</body>
</html>
