<%@ Page Language="C#" AutoEventWireup="true" Inherits="comm_pinglun" EnableEventValidation="false" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%=HtmlTtile%></title>
<%=TorneRen.basic.GetUserMeta()%>
<link href="css/style.css" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="js/menu.js"></script>
</head>
<body>
<div id="header"><%=TorneRen.basic.GetSiteLogo()%><h1><%=TorneRen.basic.GetSiteName()%></h1><%=TorneRen.basic.GetSiteBanner()%></div>
<%=TorneRen.Api.navbar.NavBar(cid.ToString())%>
<script type="text/javascript"><%=TorneRen.Api.navbar.GetMenuChild()%></script>
<%=TorneRen.Api.navbar.NavSub("文章评论", "s" + HttpUtility.HtmlEncode(id) + ".aspx")%>
<form id="form1" runat="server">
<div class="box"><h3>网友评论 <a href="s<%=HttpUtility.HtmlEncode(id)%>.aspx">返回文章</a></h3>
  <%=TorneRen.Api.pinglun.GetPinglun(id)%>
</div>
<div class="box"><h3>发表评论</h3>
  <asp:TextBox ID="txbpl" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /><br />
  验证码：<asp:TextBox ID="txbcode" runat="server" Columns="6" MaxLength="4" /> <img src="yzm.aspx" alt="验证码" /> <asp:LinkButton ID="ChangeCode" runat="server" OnClick="ChangeCode_Click">看不清，换一张</asp:LinkButton>
  <asp:Button ID="btnplok" runat="server" Text="发表评论" OnClick="btnplok_Click" />
</div>
</form>
<div id="footer"><%=TorneRen.basic.GetUserBottom()%><br /><%=HtmlBottom%></div>
</body>
</html>
