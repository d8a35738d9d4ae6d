<%@ Page Language="C#" AutoEventWireup="true" Inherits="site_limit" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>访问受限</title>
</head>
<body>
<div style="margin:80px auto;width:400px;border:1px solid #ccc;padding:20px;text-align:center">
<h3>访问受限</h3>
<p>您的IP地址已被本站限制访问，如有疑问请与网站管理员联系。</p>
</div>
</body>
</html>
