<%@ Page language="c#" Inherits="dorteria._01.infors" %>
<html>
<head><title>商业信息</title></head>
<body>
<!-- #include file="top.inc" -->
<h3>商业信息</h3>
<asp:Label id="Label1" runat="server">暂时没有商业信息</asp:Label>
<asp:DataList id="BusinessList" runat="server">
	<ItemTemplate><a href='show.aspx?comp=<%# getid %>&id=<%# DataBinder.Eval(Container.DataItem, "id") %>'><%# HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem, "title")) %></a></ItemTemplate>
</asp:DataList>
</body>
</html>
