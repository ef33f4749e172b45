<%@ Page language="c#" Inherits="VipMessaging.start3" %>
<html>
<head><title>注册成功</title></head>
<body>
<h2>商户注册成功</h2>
<p>用户名：<%= getname %>　公司名称：<%= getcname %>　密码：<%= getpasw %></p>
<p>您的主页：<a href="<%= getname %>/index.aspx"><%= getname %>/index.aspx</a>　请在<a href="index.aspx">首页</a>以商户身份登录。</p>
</body>
</html>
