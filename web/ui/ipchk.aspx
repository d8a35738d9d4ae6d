<%@ Page Language="C#" AutoEventWireup="true" Inherits="ASP.UI_ipchk" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>IP限制</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>IP限制（范围内的IP不能访问网站）</h3>
    <table border="1" cellpadding="4" cellspacing="0">
        <tr><th>起始IP</th><th>结束IP</th><th>操作</th></tr>
        <asp:Literal ID="litiplist" runat="server"></asp:Literal>
    </table>
    <p>起始IP：<asp:TextBox ID="txbbip" runat="server" AutoPostBack="True" OnTextChanged="txbbip_TextChanged"></asp:TextBox>
        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txbbip" Display="Dynamic"
            ValidationExpression="^((25[0-5]|2[0-4]\d|1?\d?\d)\.){3}(25[0-5]|2[0-4]\d|1?\d?\d)$" ErrorMessage="IP格式不正确"></asp:RegularExpressionValidator></p>
    <p>结束IP：<asp:TextBox ID="txbeip" runat="server"></asp:TextBox>
        <asp:RegularExpressionValidator ID="rxv" runat="server" ControlToValidate="txbeip" Display="Dynamic"
            ValidationExpression="^((25[0-5]|2[0-4]\d|1?\d?\d)\.){3}(25[0-5]|2[0-4]\d|1?\d?\d)$" ErrorMessage="IP格式不正确"></asp:RegularExpressionValidator></p>
    <p><asp:Button ID="btnok" runat="server" Text="添加限制" OnClick="btnok_Click" /></p>
    </form>
</body>
</html>
