<%@ Page language="c#" Inherits="Portal.Admin.CategoryManager" %>
<html>
<head><title>行业资讯</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>行业资讯</h2>
<p><a href="index.aspx">后台首页</a></p>
<h3>资讯类别</h3>
<asp:DataGrid id="CategoryGrid" runat="server" AutoGenerateColumns="False" DataKeyField="id"
	OnEditCommand="dl1_Edit" OnUpdateCommand="dl1_Update" OnCancelCommand="dl1_Cancel" OnDeleteCommand="usersoft_Delete">
	<Columns>
		<asp:BoundColumn DataField="kind" HeaderText="类别"></asp:BoundColumn>
		<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
		<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
	</Columns>
</asp:DataGrid>
<asp:TextBox id="TextBox1" runat="server"></asp:TextBox> <asp:Button id="Button1" runat="server" Text="添加类别" OnClick="Button1_Click"></asp:Button>
<h3>资讯</h3>
<asp:DataGrid id="ArticleGrid" runat="server" AutoGenerateColumns="False" DataKeyField="id" OnDeleteCommand="user_Delete">
	<Columns>
		<asp:HyperLinkColumn DataTextField="title" DataNavigateUrlField="id" DataNavigateUrlFormatString="hqmod.aspx?id={0}" HeaderText="标题"></asp:HyperLinkColumn>
		<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
	</Columns>
</asp:DataGrid>
<h3>添加资讯</h3>
标题：<asp:TextBox id="TextBox2" runat="server" Columns="50"></asp:TextBox><br>
类别：<asp:DropDownList id="kind" runat="server"></asp:DropDownList><br>
内容：<asp:TextBox id="TextBox3" runat="server" TextMode="MultiLine" Rows="10" Columns="60"></asp:TextBox><br>
<asp:Button id="Button2" runat="server" Text="添加资讯" OnClick="Button2_Click"></asp:Button>
</form>
</body>
</html>
