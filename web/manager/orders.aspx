<%@ Page language="c#" Inherits="Portal.Admin.orders" %>
<html>
<head><title>订单管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>订单管理</h2>
<p><a href="index.aspx">后台首页</a></p>
<asp:DataGrid id="OrderGrid" runat="server" AutoGenerateColumns="False" DataKeyField="orderid" OnDeleteCommand="usersoft_Delete">
	<Columns>
		<asp:HyperLinkColumn DataTextField="orderid" DataNavigateUrlField="orderid" DataNavigateUrlFormatString="orders.aspx?id={0}" HeaderText="订单号"></asp:HyperLinkColumn>
		<asp:BoundColumn DataField="name" HeaderText="会员"></asp:BoundColumn>
		<asp:BoundColumn DataField="price" HeaderText="金额"></asp:BoundColumn>
		<asp:BoundColumn DataField="mail" HeaderText="邮件"></asp:BoundColumn>
		<asp:BoundColumn DataField="phone1" HeaderText="区号"></asp:BoundColumn>
		<asp:BoundColumn DataField="phone2" HeaderText="电话"></asp:BoundColumn>
		<asp:BoundColumn DataField="ordertime" HeaderText="时间"></asp:BoundColumn>
		<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
	</Columns>
</asp:DataGrid>
<h3>订单明细</h3>
<asp:DataGrid id="OrderItemGrid" runat="server" AutoGenerateColumns="False" DataKeyField="id" OnDeleteCommand="user_Delete">
	<Columns>
		<asp:TemplateColumn HeaderText="图片"><ItemTemplate><img src='../wmg/<%# DataBinder.Eval(Container.DataItem, "simg") %>' width="40" height="40"></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="name" HeaderText="商品"></asp:BoundColumn>
		<asp:BoundColumn DataField="warenum" HeaderText="数量"></asp:BoundColumn>
		<asp:BoundColumn DataField="compname" HeaderText="公司"></asp:BoundColumn>
		<asp:BoundColumn DataField="linkman" HeaderText="联系人"></asp:BoundColumn>
		<asp:BoundColumn DataField="p1" HeaderText="区号"></asp:BoundColumn>
		<asp:BoundColumn DataField="p2" HeaderText="电话"></asp:BoundColumn>
		<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
	</Columns>
</asp:DataGrid>
</form>
</body>
</html>
