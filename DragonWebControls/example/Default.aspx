<%@ Page Language="C#" Inherits="DragonExample.DefaultPage" %>
<%@ Register TagPrefix="dragon" Namespace="DragonWebControls" Assembly="DragonWebControls" %>
<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8">
<title>DragonWebControls 示例</title>
</head>
<body>
<form id="form1" runat="server">
<dragon:PageHead id="head" runat="server" Title="DragonWebControls 示例" IsDynamicLoad="false" />
<p>PageHead: <asp:Label id="lblHead" runat="server" /></p>
<p>XPButton + Message: <dragon:XPButton id="btn" runat="server" Text="点我" StyleType="XP_蓝色" />
<asp:Label id="lblButton" runat="server" /></p>
<p>XPCalendar: <dragon:XPCalendar id="cal" runat="server" AutoPostBack="true" />
<asp:Label id="lblDate" runat="server" /></p>
<p>EditDropDownList: <dragon:EditDropDownList id="edl" runat="server" AutoPostBack="true">
<asp:ListItem>北京</asp:ListItem><asp:ListItem>上海</asp:ListItem></dragon:EditDropDownList>
<asp:Label id="lblList" runat="server" /></p>
<p>GridPager: <asp:Label id="lblGrid" runat="server" /></p>
<%-- The pager comes first: it styles the grid in its Init, which then precedes the grid's
     view-state tracking (Mono's DataGrid fails to reload a changed ControlStyle on postback). --%>
<dragon:GridPager id="pager" runat="server" DataGrid="grid" PageSize="5" ButtonCount="3" Width="300"
 Head3DImage="images/DragonControl/Office2003BlueBG.png" />
<asp:DataGrid id="grid" runat="server" AutoGenerateColumns="false" Width="300">
<Columns><asp:BoundColumn DataField="ID" HeaderText="编号" /><asp:BoundColumn DataField="Name" HeaderText="名称" /></Columns>
</asp:DataGrid>
<p>ValidateCode: <dragon:ValidateCode id="vcode" runat="server" />
<asp:TextBox id="txtCode" runat="server" Columns="6" /> <asp:Button id="btnCode" runat="server" Text="验证" />
<asp:Label id="lblCode" runat="server" /></p>
<p>ViewSourceImage: <dragon:ViewSourceImage id="vimg" runat="server" Source="ViewSource.png" /></p>
<p>LunarCalendar: <asp:Label id="lblLunar" runat="server" /></p>
<p>Common: <asp:HyperLink id="lnkCommon" runat="server" Text="Encode 后带在链接上" /> <asp:Label id="lblCommon" runat="server" /></p>
</form>
</body>
</html>
