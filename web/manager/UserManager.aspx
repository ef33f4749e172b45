<%@ Page language="c#" Inherits="Portal.Admin.UserManager" %>
<html>
<head><title>会员管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>会员管理</h2>
<p><a href="index.aspx">后台首页</a></p>
<asp:TextBox id="TextBox1" runat="server"></asp:TextBox> <asp:Button id="Button1" runat="server" Text="搜索"></asp:Button>
<asp:DataGrid id="UserGrid" runat="server" AutoGenerateColumns="False" DataKeyField="id" AllowPaging="True" PageSize="20"
	OnDeleteCommand="usersoft_Delete" OnPageIndexChanged="UserPageChanged">
	<Columns>
		<asp:BoundColumn DataField="mail" HeaderText="邮件地址"></asp:BoundColumn>
		<asp:BoundColumn DataField="name" HeaderText="姓名"></asp:BoundColumn>
		<asp:BoundColumn DataField="pasw" HeaderText="密码"></asp:BoundColumn>
		<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
	</Columns>
</asp:DataGrid>
</form>
</body>
</html>
