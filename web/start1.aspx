<%@ Page language="c#" Inherits="VipMessaging.start1" %>
<html>
<head><title>商户注册</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>商户注册：第一步</h2>
用户名：<input id="name" type="text" runat="server">
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="name" ErrorMessage="请填写用户名">*</asp:RequiredFieldValidator>
<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="name" ErrorMessage="用户名为3到20位字母或数字" ValidationExpression="\w{3,20}">*</asp:RegularExpressionValidator>
（也是您的主页地址）<br>
认证码：<input id="cn" type="text" runat="server"> <asp:Label id="Label1" runat="server"></asp:Label>
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="cn" ErrorMessage="请填写认证码">*</asp:RequiredFieldValidator><br>
<input id="Submit1" type="submit" value="下一步" runat="server" onserverclick="Submit1_ServerClick">
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
</form>
</body>
</html>
