<%@ Page language="c#" Inherits="CompanyPortal.manager.cpt" %>
<html>
<head><title>推荐配置</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>推荐配置</h2>
<p><a href="index.aspx">后台首页</a></p>
<table>
	<tr><td>CPU：</td><td><asp:TextBox id="TextBox1" runat="server"></asp:TextBox></td></tr>
	<tr><td>主板：</td><td><asp:TextBox id="TextBox2" runat="server"></asp:TextBox></td></tr>
	<tr><td>内存：</td><td><asp:TextBox id="TextBox3" runat="server"></asp:TextBox></td></tr>
	<tr><td>硬盘：</td><td><asp:TextBox id="TextBox4" runat="server"></asp:TextBox></td></tr>
	<tr><td>显卡：</td><td><asp:TextBox id="TextBox5" runat="server"></asp:TextBox></td></tr>
	<tr><td>显示器：</td><td><asp:TextBox id="TextBox6" runat="server"></asp:TextBox></td></tr>
	<tr><td>软驱：</td><td><asp:TextBox id="TextBox7" runat="server"></asp:TextBox></td></tr>
	<tr><td>光驱：</td><td><asp:TextBox id="TextBox8" runat="server"></asp:TextBox></td></tr>
	<tr><td>键盘：</td><td><asp:TextBox id="TextBox9" runat="server"></asp:TextBox></td></tr>
	<tr><td>机箱：</td><td><asp:TextBox id="TextBox10" runat="server"></asp:TextBox></td></tr>
	<tr><td>音箱：</td><td><asp:TextBox id="TextBox11" runat="server"></asp:TextBox></td></tr>
	<tr><td>其它：</td><td><asp:TextBox id="TextBox12" runat="server"></asp:TextBox></td></tr>
	<tr><td>价格：</td><td><asp:TextBox id="TextBox13" runat="server"></asp:TextBox></td></tr>
	<tr><td>商家：</td><td><asp:TextBox id="TextBox14" runat="server"></asp:TextBox></td></tr>
	<tr><td>电话：</td><td><asp:TextBox id="TextBox15" runat="server"></asp:TextBox></td></tr>
</table>
<asp:Button id="提交" runat="server" Text="提交" OnClick="提交_Click"></asp:Button>
</form>
</body>
</html>
