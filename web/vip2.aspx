<%@ Page language="c#" Inherits="VipMessaging.OrderListPage" %>
<html>
<head><title>订单管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>订单管理</h2>
<asp:DataGrid id="dg1" runat="server" AutoGenerateColumns="False" DataKeyField="orderid" AllowPaging="True" OnDeleteCommand="usersoft_Delete" OnPageIndexChanged="cgpage">
	<Columns>
		<asp:BoundColumn DataField="orderid" HeaderText="订单号"></asp:BoundColumn>
		<asp:BoundColumn DataField="ordertime" HeaderText="时间"></asp:BoundColumn>
		<asp:BoundColumn DataField="price" HeaderText="金额"></asp:BoundColumn>
		<asp:BoundColumn DataField="ifsee" HeaderText="已查看"></asp:BoundColumn>
		<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
	</Columns>
</asp:DataGrid>
<p><a href="vip.aspx">返回商户中心</a></p>
</form>
</body>
</html>
