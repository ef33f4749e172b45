<%@ Page language="c#" Inherits="VipMessaging.endok" %>
<html>
<head><title>订单已提交</title></head>
<body>
<h2>订单已提交</h2>
<p>您的订单号：<%= getorder %></p>
<p><a href="index.aspx">返回首页</a></p>
</body>
</html>
