<%@ Page language="c#" Inherits="VipMessaging.Registration" %>
<html>
<head><title>修改资料</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2><%= getname %>，修改您的资料</h2>
<table>
	<tr><td>邮件地址：</td><td><asp:Label id="Label1" runat="server"></asp:Label></td></tr>
	<tr><td>密码：</td><td><input id="pasw" type="password" runat="server">
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="pasw" ErrorMessage="请填写密码">*</asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="pasw" ErrorMessage="密码为6到16位字母或数字" ValidationExpression="\w{6,16}">*</asp:RegularExpressionValidator></td></tr>
	<tr><td>确认密码：</td><td><input id="pasw2" type="password" runat="server">
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="pasw2" ErrorMessage="请确认密码">*</asp:RequiredFieldValidator>
		<asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="pasw2" ControlToCompare="pasw" ErrorMessage="两次填写的密码不一致">*</asp:CompareValidator></td></tr>
	<tr><td>真实姓名：</td><td><input id="name" type="text" runat="server">
		<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="name" ErrorMessage="请填写真实姓名">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>性别：</td><td><asp:RadioButton id="MaleOption" runat="server" GroupName="sex" Text="男" Checked="True"></asp:RadioButton><asp:RadioButton id="FemaleOption" runat="server" GroupName="sex" Text="女"></asp:RadioButton></td></tr>
	<tr><td>备用邮件：</td><td><input id="smail" type="text" runat="server">
		<asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="smail" ErrorMessage="请填写备用邮件">*</asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="smail" ErrorMessage="备用邮件格式不正确" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*">*</asp:RegularExpressionValidator></td></tr>
	<tr><td>电话：</td><td><input id="PhonePart1" type="text" runat="server" size="4">-<input id="PhonePart2" type="text" runat="server" size="10">-<input id="PhonePart3" type="text" runat="server" size="4">
		<asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="PhonePart2" ErrorMessage="请填写电话">*</asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator4" runat="server" ControlToValidate="PhonePart2" ErrorMessage="电话号码只能是数字" ValidationExpression="\d+">*</asp:RegularExpressionValidator></td></tr>
	<tr><td>传真：</td><td><input id="FaxPart1" type="text" runat="server" size="4">-<input id="FaxPart2" type="text" runat="server" size="10">-<input id="FaxPart3" type="text" runat="server" size="4"></td></tr>
	<tr><td>省份：</td><td><select id="ProvinceSelect" runat="server">
<!-- #include file="provinces.inc" -->
	</select></td></tr>
	<tr><td>地址：</td><td><input id="addr" type="text" runat="server">
		<asp:RequiredFieldValidator id="RequiredFieldValidator7" runat="server" ControlToValidate="addr" ErrorMessage="请填写地址">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>邮编：</td><td><input id="post" type="text" runat="server">
		<asp:RequiredFieldValidator id="RequiredFieldValidator8" runat="server" ControlToValidate="post" ErrorMessage="请填写邮编">*</asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator5" runat="server" ControlToValidate="post" ErrorMessage="邮编为6位数字" ValidationExpression="\d{6}">*</asp:RegularExpressionValidator></td></tr>
	<tr><td>手机：</td><td><input id="mobile" type="text" runat="server"></td></tr>
	<tr><td>职业：</td><td><select id="job" runat="server">
<!-- #include file="jobs.inc" -->
	</select></td></tr>
	<tr><td>QQ：</td><td><input id="QqInput" type="text" runat="server"></td></tr>
</table>
<input id="Submit1" type="submit" value="修改" runat="server" onserverclick="Submit1_ServerClick">
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
<p><a href="index.aspx">返回首页</a> | <a href="end.aspx">我的购物车</a></p>
</form>
</body>
</html>
