<%@ Page language="c#" Inherits="VipMessaging.vip" %>
<html>
<head><title>商户中心</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2><%= getcompname %> 的商户中心</h2>
<p>开通日期：<%= getstime %>　产品：<%= getwares %> 种　信息：<%= getinfors %> 条　订单：<%= getorders %> 项（新订单 <%= getneworders %> 项）</p>
<p>
	<a href="vip1.aspx">选择主页模板</a> | <a href="vip2.aspx">订单管理</a> | <a href="CompanyProfileEdit.aspx">修改资料</a> |
	<a href="vip4a.aspx">发布信息</a> | <a href="vip5a.aspx">发布产品</a> |
	我的主页：<a href="01/aboutme.aspx?id=<%= getid %>">模板01</a> <a href="02/index.aspx?id=<%= getid %>">模板02</a> | <a href="index.aspx">网站首页</a>
</p>
<h3>客户留言</h3>
<asp:Label id="Label1" runat="server">暂时没有留言</asp:Label>
<asp:DataGrid id="dl1" runat="server" AutoGenerateColumns="False" DataKeyField="id" AllowPaging="True"
	OnDeleteCommand="usersoft_Delete" OnPageIndexChanged="cgpage">
	<Columns>
		<asp:BoundColumn DataField="title" HeaderText="标题"></asp:BoundColumn>
		<asp:BoundColumn DataField="name" HeaderText="留言人"></asp:BoundColumn>
		<asp:BoundColumn DataField="pubtime" HeaderText="时间"></asp:BoundColumn>
		<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
	</Columns>
</asp:DataGrid>
</form>
</body>
</html>
