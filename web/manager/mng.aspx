<%@ Page language="c#" Inherits="Portal.Admin.ManagerPage" %>
<html>
<head><title>管理员</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>管理员</h2>
<p><a href="index.aspx">后台首页</a></p>
<asp:DataGrid id="dg1" runat="server" AutoGenerateColumns="False" DataKeyField="id"
	OnEditCommand="dl1_Edit" OnUpdateCommand="dl1_Update" OnCancelCommand="dl1_Cancel" OnDeleteCommand="usersoft_Delete">
	<Columns>
		<asp:BoundColumn DataField="name" HeaderText="用户名"></asp:BoundColumn>
		<asp:BoundColumn DataField="pasw" HeaderText="密码"></asp:BoundColumn>
		<asp:BoundColumn DataField="kind" HeaderText="级别"></asp:BoundColumn>
		<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
		<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
	</Columns>
</asp:DataGrid>
<h3>添加管理员</h3>
用户名：<asp:TextBox id="TextBox1" runat="server"></asp:TextBox>
密码：<asp:TextBox id="TextBox2" runat="server"></asp:TextBox>
级别：<asp:DropDownList id="kind" runat="server">
	<asp:ListItem>最高</asp:ListItem>
	<asp:ListItem>中</asp:ListItem>
	<asp:ListItem>低</asp:ListItem>
</asp:DropDownList>
<asp:Button id="Button1" runat="server" Text="添加" OnClick="Button1_Click"></asp:Button>
</form>
</body>
</html>
