<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI_tongji" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>网站统计</title>
</head>
<body>
    <h3>网站统计</h3>
    <table border="1" cellpadding="4" cellspacing="0">
        <asp:Literal ID="litfenlei" runat="server"></asp:Literal>
    </table>
</body>
</html>
