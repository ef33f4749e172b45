<%@ Page language="c#" Inherits="CompanyPortal.manager.info" %>
<html>
<head><title>信息管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>信息管理</h2>
<p><a href="index.aspx">后台首页</a></p>
<asp:TextBox id="TextBox1" runat="server"></asp:TextBox> <asp:Button id="Button1" runat="server" Text="搜索" OnClick="Button1_Click"></asp:Button>
<asp:DataGrid id="dl1" runat="server" AutoGenerateColumns="False" DataKeyField="id" AllowPaging="True" OnDeleteCommand="usersoft_Delete" OnPageIndexChanged="cgpage">
	<Columns>
		<asp:BoundColumn DataField="title" HeaderText="标题"></asp:BoundColumn>
		<asp:BoundColumn DataField="compname" HeaderText="公司"></asp:BoundColumn>
		<asp:BoundColumn DataField="pubtime" HeaderText="发布时间"></asp:BoundColumn>
		<asp:BoundColumn DataField="kind" HeaderText="类别"></asp:BoundColumn>
		<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
	</Columns>
</asp:DataGrid>
</form>
</body>
</html>
