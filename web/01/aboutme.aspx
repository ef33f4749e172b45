<%@ Page language="c#" Inherits="dorteria._01.aboutme" %>
<html>
<head><title>公司介绍</title></head>
<body>
<!-- #include file="top.inc" -->
<h3>公司介绍</h3>
<p><%= getintro %></p>
<p>主营产品：<%: getproduce %></p>
<p>联系人：<%: getlinkman %>　电话：<%: getphone %>　地址：<%: getaddr %></p>
</body>
</html>
