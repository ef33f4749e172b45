<%@ Page language="c#" Inherits="VipMessaging.ProductDetail" %>
<html>
<head><title>产品</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2><%= name %></h2>
<p><img src="wmg/<%= bimg %>" alt="<%= name %>"></p>
<p>类别：<%= kind %>　价格：￥<%= price %></p>
<p>公司：<%: comp %>　电话：<%: phone %></p>
<p><%= intro %></p>
<p><a href="buy.aspx?id=<%= getwareid %>">放入购物车</a> | <a href="end.aspx">去结算</a></p>
<h3>搜索产品</h3>
类别：<select id="warekind" runat="server"></select>
价格：<select id="pricerange" runat="server">
<!-- #include file="prices.inc" -->
</select>
公司：<input id="compname" type="password" runat="server">
关键字：<input id="keys" type="password" runat="server">
<input id="Submit1" type="submit" value="搜索" runat="server" onserverclick="Submit1_ServerClick">
<p><a href="sp.aspx">产品</a> | <a href="index.aspx">返回首页</a></p>
</form>
</body>
</html>
