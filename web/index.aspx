<%@ Page language="c#" Inherits="VipMessaging.index" %>
<html>
<head><title>首页</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p>
	<a href="index.aspx">首页</a> | <a href="hq.aspx">行业资讯</a> | <a href="sj.aspx">商家</a> | <a href="sp.aspx">产品</a> |
	<a href="zp.aspx">招聘</a> | <a href="server.aspx">帮助中心</a> | <a href="reg.aspx">会员注册</a> | <a href="LoginPage.aspx">会员登录</a> |
	<a href="start.aspx">商户注册</a> | <a href="end.aspx">购物车</a>
</p>
<p>商户：<%= countcomp %> 家　会员：<%= countuser %> 名　信息：<%= countmsg %> 条　产品：<%= countware %> 种　您是第 <%= visitor %> 位访客</p>

<asp:Panel id="GuestPanel" runat="server">
	<h3>会员登录</h3>
	邮件地址：<input id="mail" type="text" runat="server">
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="mail" ErrorMessage="请填写邮件地址" ValidationGroup="member">*</asp:RequiredFieldValidator>
	<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="mail" ErrorMessage="邮件地址格式不正确" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ValidationGroup="member">*</asp:RegularExpressionValidator>
	密码：<input id="pasw" type="password" runat="server">
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="pasw" ErrorMessage="请填写密码" ValidationGroup="member">*</asp:RequiredFieldValidator>
	<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="images/button.gif" Width="60" Height="22" AlternateText="会员登录" ValidationGroup="member"></asp:ImageButton>
	<asp:ValidationSummary id="ValidationSummary1" runat="server" ShowMessageBox="True" ShowSummary="False" ValidationGroup="member"></asp:ValidationSummary>
	<a href="reg.aspx">注册</a> <a href="LoginPage.aspx">忘记密码</a>
</asp:Panel>
<asp:Panel id="MemberPanel" runat="server" Visible="False">
	<h3>欢迎您，<%= Session["user"] %></h3>
	<a href="Registration.aspx">修改资料</a> | <a href="end.aspx">我的购物车</a>
</asp:Panel>

<h3>商户登录</h3>
用户名：<input id="compid" type="text" runat="server">
密码：<input id="compasw" type="password" runat="server">
认证码：<input id="compcn" type="text" runat="server"> <asp:Label id="Label1" runat="server"></asp:Label>
<asp:ImageButton id="ImageButton2" runat="server" ImageUrl="images/button.gif" Width="60" Height="22" AlternateText="商户登录" ValidationGroup="company"></asp:ImageButton>
<a href="start.aspx">商户注册</a>

<h3>推荐配置</h3>
<table border="1">
	<tr><td>CPU</td><td><%= cpu %></td><td>主板</td><td><%= mainboard %></td></tr>
	<tr><td>内存</td><td><%= neicun %></td><td>硬盘</td><td><%= yingpan %></td></tr>
	<tr><td>显卡</td><td><%= xianka %></td><td>显示器</td><td><%= Monitor %></td></tr>
	<tr><td>软驱</td><td><%= ruanqu %></td><td>光驱</td><td><%= guangqu %></td></tr>
	<tr><td>键盘</td><td><%= jianpan %></td><td>机箱</td><td><%= jixiang %></td></tr>
	<tr><td>音箱</td><td><%= yinxiang %></td><td>其它</td><td><%= qita %></td></tr>
	<tr><td>价格</td><td><%= price %></td><td>商家</td><td><%= comp %> <%= phone %></td></tr>
</table>

<h3>商业信息</h3>
<asp:DataList id="MessageList" runat="server">
	<ItemTemplate><a href='zpend1.aspx?id=<%# DataBinder.Eval(Container.DataItem, "id") %>'><%# HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem, "title")) %></a></ItemTemplate>
</asp:DataList>

<h3>最新产品</h3>
<asp:DataList id="WareList" runat="server" RepeatColumns="5">
	<ItemTemplate>
		<img src='wmg/<%# DataBinder.Eval(Container.DataItem, "simg") %>' width="80" height="80"><br>
		<a href='ProductDetail.aspx?id=<%# DataBinder.Eval(Container.DataItem, "id") %>'><%# DataBinder.Eval(Container.DataItem, "name") %></a><br>
		￥<%# DataBinder.Eval(Container.DataItem, "price") %>
	</ItemTemplate>
</asp:DataList>

<h3>最新商户</h3>
<asp:DataGrid id="CompanyGrid" runat="server" AutoGenerateColumns="False" ShowHeader="False">
	<Columns>
		<asp:TemplateColumn><ItemTemplate><a href="<%# DataBinder.Eval(Container.DataItem, "username") %>/index.aspx"><%# HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem, "compname")) %></a></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
</form>
</body>
</html>
