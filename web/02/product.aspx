<%@ Page language="c#" Inherits="CompanyPortal.Theme2.product" %>
<html>
<head><title>产品展示</title></head>
<body>
<!-- #include file="top.inc" -->
<h3>产品展示</h3>
<asp:Label id="Label1" runat="server">暂时没有产品</asp:Label>
<asp:DataList id="WareList" runat="server" RepeatColumns="3">
	<ItemTemplate>
		<img src='../wmg/<%# DataBinder.Eval(Container.DataItem, "simg") %>' width="80" height="80"><br>
		<a href='../ProductDetail.aspx?id=<%# DataBinder.Eval(Container.DataItem, "id") %>'><%# DataBinder.Eval(Container.DataItem, "name") %></a><br>
		￥<%# DataBinder.Eval(Container.DataItem, "price") %>
	</ItemTemplate>
</asp:DataList>
</body>
</html>
