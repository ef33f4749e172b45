<%@ Page language="c#" Inherits="CompanyPortal.Theme2.index" %>
<html>
<head><title>首页</title></head>
<body>
<!-- #include file="top.inc" -->
<h3>公司简介</h3>
<p><%= getintro %></p>
</body>
</html>
