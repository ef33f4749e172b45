<%@ Page language="c#" Inherits="VipMessaging.LoginPage" %>
<html>
<head><title>会员登录</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>会员登录</h2>
<asp:Label id="Label1" runat="server"></asp:Label>
邮件地址：<input id="mail" type="text" runat="server">
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="mail" ErrorMessage="请填写邮件地址" ValidationGroup="login">*</asp:RequiredFieldValidator>
<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="mail" ErrorMessage="邮件地址格式不正确" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ValidationGroup="login">*</asp:RegularExpressionValidator>
密码：<input id="pasw" type="text" runat="server">
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="pasw" ErrorMessage="请填写密码" ValidationGroup="login">*</asp:RequiredFieldValidator>
<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="images/button.gif" Width="60" Height="22" AlternateText="登录" ValidationGroup="login"></asp:ImageButton>
<asp:ValidationSummary id="ValidationSummary1" runat="server" ValidationGroup="login"></asp:ValidationSummary>
<h3>忘记密码</h3>
邮件地址：<input id="getmail" type="text" runat="server">
真实姓名：<input id="getname" type="text" runat="server">
<asp:Button id="Button1" runat="server" Text="取回密码" OnClick="Button1_Click"></asp:Button>
<p><a href="reg.aspx">注册</a> | <a href="index.aspx">返回首页</a></p>
</form>
</body>
</html>
