<%@ Page language="c#" Inherits="VipMessaging.spend" %>
<html>
<head><title>产品搜索</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>产品搜索结果</h2>
<asp:DataGrid id="CategoryGrid" runat="server" AutoGenerateColumns="False" ShowHeader="False">
	<Columns>
		<asp:HyperLinkColumn DataTextField="name" DataNavigateUrlField="name" DataNavigateUrlFormatString="sp.aspx?id={0}"></asp:HyperLinkColumn>
	</Columns>
</asp:DataGrid>
<asp:DataGrid id="WareGrid" runat="server" AutoGenerateColumns="False" AllowPaging="True" OnPageIndexChanged="ChangeWarePage">
	<Columns>
		<asp:BoundColumn DataField="id" HeaderText="编号"></asp:BoundColumn>
		<asp:HyperLinkColumn DataTextField="name" DataNavigateUrlField="id" DataNavigateUrlFormatString="ProductDetail.aspx?id={0}" HeaderText="名称"></asp:HyperLinkColumn>
		<asp:TemplateColumn HeaderText="图片"><ItemTemplate><img src='wmg/<%# DataBinder.Eval(Container.DataItem, "simg") %>' width="60" height="60"></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="price" HeaderText="价格"></asp:BoundColumn>
	</Columns>
</asp:DataGrid>
<p><a href="sp.aspx">产品</a> | <a href="index.aspx">返回首页</a></p>
</form>
</body>
</html>
