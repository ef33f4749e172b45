<%@ Page language="c#" Inherits="Portal.Admin.ware" %>
<html>
<head><title>产品管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>产品管理</h2>
<p><a href="index.aspx">后台首页</a></p>
<h3>产品类别 <asp:Button id="Button2" runat="server" Text="隐藏该列表" OnClick="Button2_Click"></asp:Button></h3>
<asp:DataGrid id="KindGrid" runat="server" AutoGenerateColumns="False" DataKeyField="id"
	OnEditCommand="dl1_Edit" OnUpdateCommand="dl1_Update" OnCancelCommand="dl1_Cancel" OnDeleteCommand="usersoft_Delete">
	<Columns>
		<asp:BoundColumn DataField="name" HeaderText="类别"></asp:BoundColumn>
		<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
		<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
	</Columns>
</asp:DataGrid>
<asp:TextBox id="TextBox1" runat="server"></asp:TextBox> <asp:Button id="Button1" runat="server" Text="添加类别" OnClick="Button1_Click"></asp:Button>
<h3>产品</h3>
<asp:TextBox id="TextBox2" runat="server"></asp:TextBox> <asp:Button id="Button3" runat="server" Text="搜索" OnClick="Button3_Click"></asp:Button>
<asp:DataGrid id="WareGrid" runat="server" AutoGenerateColumns="False" DataKeyField="id" AllowPaging="True" OnDeleteCommand="user_Delete" OnPageIndexChanged="ChangeWarePage">
	<Columns>
		<asp:BoundColumn DataField="name" HeaderText="名称"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="图片"><ItemTemplate><img src='../wmg/<%# DataBinder.Eval(Container.DataItem, "simg") %>' width="40" height="40"></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="price" HeaderText="价格"></asp:BoundColumn>
		<asp:BoundColumn DataField="compname" HeaderText="公司"></asp:BoundColumn>
		<asp:BoundColumn DataField="pubtime" HeaderText="发布时间"></asp:BoundColumn>
		<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
	</Columns>
</asp:DataGrid>
</form>
</body>
</html>
