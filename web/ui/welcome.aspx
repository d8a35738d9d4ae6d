<%@ Page Language="C#" AutoEventWireup="true" Inherits="UI_welcome" %>
<%@ Register Assembly="TorneRen" Namespace="Copyright" TagPrefix="cr" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>后台首页</title>
</head>
<body>
    <h3>欢迎使用网站管理系统</h3>
    <p>您的身份：<%=flagsf%>（<%=Session["master_name"]%>）</p>
    <table border="1" cellpadding="4" cellspacing="0">
        <tr><th colspan="2">网站概况</th></tr>
        <tr><td>文章总数</td><td><%=TorneRen.Api.state.ArtCount%> 条</td></tr>
        <tr><td>待审文章</td><td><%=TorneRen.Api.state.NopassArtCount%> 条</td></tr>
        <tr><td>图片文章</td><td><%=TorneRen.Api.state.ImgArtCount%> 条</td></tr>
        <tr><td>回收站</td><td><%=TorneRen.Api.state.DelArtCount%> 条</td></tr>
        <tr><td>总点击</td><td><%=TorneRen.Api.state.HitCount%> 次</td></tr>
        <tr><td>栏目数量</td><td><%=TorneRen.Api.state.ColumnCount%> 个</td></tr>
        <tr><td>留言数量</td><td><%=TorneRen.Api.state.LiuyanCount%> 条</td></tr>
        <tr><td>评论数量</td><td><%=TorneRen.Api.state.CommentCount%> 条</td></tr>
        <tr><td>在线人数</td><td><%=Application["online"]%> 人</td></tr>
    </table>
    <p><a href="tongji.aspx">详细统计</a></p>
    <hr />
    <div align="center"><cr:Copyright ID="Copyright1" runat="server" /></div>
</body>
</html>
