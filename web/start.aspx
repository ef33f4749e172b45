<%@ Page language="c#" Inherits="VipMessaging.start" %>
<html>
<head><title>商户注册</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>商户注册</h2>
<p>成为本站商户后，您可以：</p>
<ul>
	<li>拥有自己的商户主页，并从十二个模板中选择</li>
	<li>发布商业信息、公司新闻、招聘信息和结算及配送信息</li>
	<li>发布产品，接收会员的订单</li>
	<li>查看和管理客户留言</li>
</ul>
<p><a href="start1.aspx">同意并开始注册</a> | <a href="index.aspx">返回首页</a></p>
</form>
</body>
</html>
