<%@ Page language="c#" Inherits="CompanyPortal.Theme2.news" %>
<html>
<head><title>公司新闻</title></head>
<body>
<!-- #include file="top.inc" -->
<h3>公司新闻</h3>
<asp:Label id="Label1" runat="server">暂时没有公司新闻</asp:Label>
<asp:DataList id="dl1" runat="server">
	<ItemTemplate><a href='../zpend1.aspx?id=<%# DataBinder.Eval(Container.DataItem, "id") %>'><%# HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem, "title")) %></a></ItemTemplate>
</asp:DataList>
</body>
</html>
