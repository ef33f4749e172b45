<%@ Page language="c#" Inherits="CompanyPortal.Theme2.aboutme" %>
<html>
<head><title>关于我们</title></head>
<body>
<!-- #include file="top.inc" -->
<h3>商业信息</h3>
<asp:Label id="Label1" runat="server">暂时没有商业信息</asp:Label>
<asp:DataList id="MessageList" runat="server">
	<ItemTemplate><a href='../zpend1.aspx?id=<%# DataBinder.Eval(Container.DataItem, "id") %>'><%# HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem, "title")) %></a></ItemTemplate>
</asp:DataList>
<h3>产品展示</h3>
<asp:Label id="Label2" runat="server">暂时没有产品</asp:Label>
<asp:DataList id="WareList" runat="server" RepeatColumns="3">
	<ItemTemplate>
		<img src='../wmg/<%# DataBinder.Eval(Container.DataItem, "simg") %>' width="80" height="80"><br>
		<a href='../ProductDetail.aspx?id=<%# DataBinder.Eval(Container.DataItem, "id") %>'><%# DataBinder.Eval(Container.DataItem, "name") %></a><br>
		￥<%# DataBinder.Eval(Container.DataItem, "price") %>
	</ItemTemplate>
</asp:DataList>
</body>
</html>
