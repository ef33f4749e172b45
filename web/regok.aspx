<%@ Page language="c#" Inherits="VipMessaging.regok" %>
<html>
<head><title>注册成功</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>注册成功</h2>
<p>您的邮件地址：<%= getmail %>　您的密码：<%= getpasw %>　请妥善保管。</p>
<h3>会员登录</h3>
邮件地址：<input id="mail" type="text" runat="server">
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="mail" ErrorMessage="请填写邮件地址">*</asp:RequiredFieldValidator>
<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="mail" ErrorMessage="邮件地址格式不正确" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*">*</asp:RegularExpressionValidator>
密码：<input id="pasw" type="text" runat="server">
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="pasw" ErrorMessage="请填写密码">*</asp:RequiredFieldValidator>
<asp:ImageButton id="ImageButton1" runat="server" ImageUrl="images/button.gif" Width="60" Height="22" AlternateText="登录"></asp:ImageButton>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
<p><a href="index.aspx">返回首页</a></p>
</form>
</body>
</html>
