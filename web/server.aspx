<%@ Page language="c#" Inherits="VipMessaging.server" %>
<html>
<head><title>帮助中心</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>帮助中心</h2>
<asp:DataGrid id="dg1" runat="server" AutoGenerateColumns="False" ShowHeader="False">
	<Columns>
		<asp:HyperLinkColumn DataTextField="title" DataNavigateUrlField="id" DataNavigateUrlFormatString="server.aspx?id={0}"></asp:HyperLinkColumn>
	</Columns>
</asp:DataGrid>
<asp:DataGrid id="dg2" runat="server" AutoGenerateColumns="False" ShowHeader="False">
	<Columns>
		<asp:TemplateColumn><ItemTemplate><a href='server.aspx?id=<%# Request["id"] %>&title=<%# DataBinder.Eval(Container.DataItem, "id") %>'><%# DataBinder.Eval(Container.DataItem, "title") %></a></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<p><%= msg %></p>
<p><a href="index.aspx">返回首页</a></p>
</form>
</body>
</html>
