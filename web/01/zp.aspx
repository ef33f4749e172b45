<%@ Page language="c#" Inherits="dorteria._01.Recruitment" %>
<html>
<head><title>招聘信息</title></head>
<body>
<!-- #include file="top.inc" -->
<h3>招聘信息</h3>
<asp:Label id="Label1" runat="server">暂时没有招聘信息</asp:Label>
<asp:DataList id="JobList" runat="server">
	<ItemTemplate><a href='show.aspx?comp=<%# getid %>&id=<%# DataBinder.Eval(Container.DataItem, "id") %>'><%# HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem, "title")) %></a></ItemTemplate>
</asp:DataList>
</body>
</html>
