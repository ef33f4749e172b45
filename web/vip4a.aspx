<%@ Page language="c#" Inherits="VipMessaging.vip4a" %>
<html>
<head><title>发布信息</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>发布信息</h2>
标题：<input id="title" type="text" runat="server" size="50"><br>
类别：<select id="categorySelect" runat="server">
<!-- #include file="msgkinds.inc" -->
</select><br>
内容：<textarea id="content" runat="server" rows="10" cols="60"></textarea><br>
<input id="Submit1" type="submit" value="发布" runat="server" onserverclick="Submit1_ServerClick">
<p><a href="vip.aspx">返回商户中心</a></p>
</form>
</body>
</html>
