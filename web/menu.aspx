<%@ Page Language="C#" AutoEventWireup="true" Inherits="menu" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>管理菜单</title>
</head>
<body>
    <form id="form1" runat="server">
    <ul>
        <li><b>内容管理</b>
            <ul>
                <li><a href="ui/news.aspx" target="main">发布文章</a></li>
                <li><a href="ui/list.aspx?type=zhengchang" target="main">文章管理</a></li>
                <li><a href="ui/list.aspx?type=shenhe" target="main">待审文章</a></li>
                <li><a href="ui/list.aspx?type=huishou" target="main">回收站</a></li>
                <li><a href="ui/tougao.aspx" target="main">投稿管理</a></li>
                <li><a href="ui/pinglun.aspx" target="main">评论管理</a></li>
                <li><a href="ui/liuyan.aspx" target="main">留言管理</a></li>
                <li><a href="ui/fenlei.aspx" target="main">栏目管理</a></li>
            </ul>
        </li>
        <li><b>网站管理</b>
            <ul>
                <li><a href="ui/fbtg.aspx" target="main">发布通告</a></li>
                <li><a href="ui/jcxm.aspx" target="main">基础项目</a></li>
                <li><a href="ui/muban.aspx" target="main">模板管理</a></li>
                <li><a href="ui/links.aspx" target="main">友情链接</a></li>
                <li><a href="ui/adv.aspx" target="main">广告管理</a></li>
                <li><a href="ui/siteconfig.aspx" target="main">网站设置</a></li>
            </ul>
        </li>
        <li><b>用户管理</b>
            <ul>
                <li><a href="ui/member.aspx" target="main">管理员</a></li>
                <li><a href="ui/grjj.aspx" target="main">个人简介</a></li>
                <li><a href="ui/notes.aspx" target="main">我的记事</a></li>
            </ul>
        </li>
        <li><b>系统维护</b>
            <ul>
                <li><a href="ui/blog.aspx" target="main">安全日志</a></li>
                <li><a href="ui/ipchk.aspx" target="main">IP限制</a></li>
                <li><a href="ui/Cache.aspx" target="main">缓存管理</a></li>
                <li><a href="ui/dbyasuo.aspx" target="main">数据库维护</a></li>
                <li><a href="ui/tongji.aspx" target="main">网站统计</a></li>
                <li><a href="ui/UploadSettingsPage.aspx" target="main">上传设置</a></li>
                <li><a href="ui/logout.aspx" target="_top">安全退出</a></li>
            </ul>
        </li>
    </ul>
    </form>
</body>
</html>
