<%@ Page language="c#" Inherits="Portal.Admin.AdminCompanyPage" %>
<html>
<head><title>商户管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>商户管理</h2>
<p><a href="index.aspx">后台首页</a></p>
<asp:DropDownList id="KindDropDown" runat="server" Visible="False"></asp:DropDownList>
<asp:Label id="Label1" runat="server" Visible="False"></asp:Label>
<asp:TextBox id="TextBox1" runat="server"></asp:TextBox> <asp:Button id="搜索" runat="server" Text="搜索" OnClick="搜索_Click"></asp:Button>
<asp:DataGrid id="CompanyGrid" runat="server" AutoGenerateColumns="False" DataKeyField="id" AllowPaging="True"
	OnEditCommand="dl1_Edit" OnUpdateCommand="dl1_Update" OnCancelCommand="dl1_Cancel" OnDeleteCommand="usersoft_Delete" OnPageIndexChanged="ChangeCompanyPage">
	<Columns>
		<asp:BoundColumn DataField="compname" HeaderText="公司名称"></asp:BoundColumn>
		<asp:BoundColumn DataField="pro" HeaderText="地区"></asp:BoundColumn>
		<asp:BoundColumn DataField="prodkind" HeaderText="行业"></asp:BoundColumn>
		<asp:BoundColumn DataField="username" HeaderText="用户名"></asp:BoundColumn>
		<asp:BoundColumn DataField="pasw" HeaderText="密码"></asp:BoundColumn>
		<asp:BoundColumn DataField="p1" HeaderText="区号"></asp:BoundColumn>
		<asp:BoundColumn DataField="p2" HeaderText="电话"></asp:BoundColumn>
		<asp:BoundColumn DataField="p3" HeaderText="分机"></asp:BoundColumn>
		<asp:BoundColumn DataField="mail" HeaderText="邮件"></asp:BoundColumn>
		<asp:BoundColumn DataField="linkman" HeaderText="联系人"></asp:BoundColumn>
		<asp:BoundColumn DataField="stime" HeaderText="开通时间"></asp:BoundColumn>
		<asp:BoundColumn DataField="etime" HeaderText="到期时间"></asp:BoundColumn>
		<asp:BoundColumn DataField="sendmoney" HeaderText="发布权限"></asp:BoundColumn>
		<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
		<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
	</Columns>
</asp:DataGrid>
<h3>行业</h3>
<asp:DataGrid id="KindGrid" runat="server" AutoGenerateColumns="False" DataKeyField="id"
	OnEditCommand="dl_Edit" OnUpdateCommand="dl_Update" OnCancelCommand="dl_Cancel" OnDeleteCommand="user_Delete">
	<Columns>
		<asp:BoundColumn DataField="name" HeaderText="行业"></asp:BoundColumn>
		<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
		<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
	</Columns>
</asp:DataGrid>
<asp:TextBox id="kind" runat="server"></asp:TextBox> <asp:Button id="Button1" runat="server" Text="添加行业" OnClick="Button1_Click"></asp:Button>
</form>
</body>
</html>
