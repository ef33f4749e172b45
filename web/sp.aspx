<%@ Page language="c#" Inherits="Portal.Products.ProductList" %>
<html>
<head><title>产品</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>产品</h2>
类别：<select id="runkind" runat="server"></select>
价格：<select id="price" runat="server">
<!-- #include file="prices.inc" -->
</select>
公司：<input id="comp" type="text" runat="server">
关键字：<input id="keys" type="text" runat="server">
<input id="Submit1" type="submit" value="搜索" runat="server" onserverclick="Submit1_ServerClick">
<asp:DataList id="KindList" runat="server" RepeatDirection="Horizontal">
	<ItemTemplate><a href='sp.aspx?id=<%# DataBinder.Eval(Container.DataItem, "name") %>'><%# DataBinder.Eval(Container.DataItem, "name") %></a></ItemTemplate>
</asp:DataList>
<asp:DataList id="ProductRepeater" runat="server" RepeatColumns="4">
	<ItemTemplate>
		<img src='wmg/<%# DataBinder.Eval(Container.DataItem, "simg") %>' width="80" height="80"><br>
		<a href='ProductDetail.aspx?id=<%# DataBinder.Eval(Container.DataItem, "id") %>'><%# DataBinder.Eval(Container.DataItem, "name") %></a><br>
		￥<%# DataBinder.Eval(Container.DataItem, "price") %>
	</ItemTemplate>
</asp:DataList>
<p><a id="p_back" runat="server">上一页</a> <a id="NextPageLink" runat="server">下一页</a> | <a href="index.aspx">返回首页</a></p>
</form>
</body>
</html>
