<%@ Page language="c#" Inherits="CompanyPortal.manager.index" %>
<html>
<head><title>后台管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>后台管理</h2>
<p>
	<a href="cpt.aspx">推荐配置</a> | <a href="info.aspx">信息管理</a> | <a href="comp.aspx">商户管理</a> | <a href="CategoryManager.aspx">行业资讯</a> |
	<a href="server.aspx">帮助中心</a> | <a href="orders.aspx">订单管理</a> | <a href="ware.aspx">产品管理</a> | <a href="UserManager.aspx">会员管理</a> |
	<a href="mng.aspx">管理员</a> | <a href="../index.aspx">网站首页</a>
</p>
<h3>管理员登录</h3>
用户名：<asp:TextBox id="TextBox1" runat="server"></asp:TextBox>
密码：<asp:TextBox id="TextBox2" runat="server" TextMode="Password"></asp:TextBox>
<asp:Button id="Button1" runat="server" Text="登录" OnClick="Button1_Click"></asp:Button>
<h3>修改密码</h3>
新密码：<asp:TextBox id="TextBox3" runat="server" TextMode="Password"></asp:TextBox>
<asp:Button id="Button2" runat="server" Text="修改" OnClick="Button2_Click"></asp:Button>
</form>
</body>
</html>
