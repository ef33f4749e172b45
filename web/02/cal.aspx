<%@ Page language="c#" Inherits="CompanyPortal.Theme2.CompanyDetailPage" %>
<html>
<head><title>结算及配送</title></head>
<body>
<!-- #include file="top.inc" -->
<h3>结算及配送</h3>
<asp:Label id="Label1" runat="server">暂时没有结算及配送信息</asp:Label>
<asp:DataList id="MessageList" runat="server">
	<ItemTemplate><a href='../zpend1.aspx?id=<%# DataBinder.Eval(Container.DataItem, "id") %>'><%# HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem, "title")) %></a></ItemTemplate>
</asp:DataList>
</body>
</html>
