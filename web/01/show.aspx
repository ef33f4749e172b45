<%@ Page language="c#" Inherits="dorteria._01.CompanyDetailPage" %>
<html>
<head><title>信息</title></head>
<body>
<!-- #include file="top.inc" -->
<h3><%: title %></h3>
<p>发布时间：<%: pubtime %></p>
<p><%= content %></p>
</body>
</html>
