<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="UI_grjj" %>
<%@ Register Assembly="DotNetTextBox" Namespace="DotNetTextBox" TagPrefix="DNTB" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>个人简介</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>个人简介</h3>
    <p><asp:Literal ID="litdz" runat="server"></asp:Literal></p>
    <DNTB:WebEditor ID="txbcontent" runat="server"></DNTB:WebEditor>
    <p><asp:Button ID="btnok" runat="server" Text="保存简介" OnClick="btnok_Click" /></p>
    </form>
</body>
</html>
