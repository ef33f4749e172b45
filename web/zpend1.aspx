<%@ Page language="c#" Inherits="VipMessaging.zpend" %>
<html>
<head><title>信息</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2><%: gettitle %></h2>
<p>公司：<%: getcompname %>　电话：<%: getphone %>　发布时间：<%: getpubtime %></p>
<p><%= getcontent %></p>
<h3>搜索招聘信息</h3>
时间：<select id="times" runat="server">
<!-- #include file="times.inc" -->
</select>
公司：<input id="comp" type="password" runat="server">
关键字：<input id="keys" type="text" runat="server">
<input id="Submit1" type="submit" value="搜索" runat="server" onserverclick="Submit1_ServerClick">
<p><a href="zp.aspx">招聘信息</a> | <a href="index.aspx">返回首页</a></p>
</form>
</body>
</html>
