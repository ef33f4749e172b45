<%@ Page language="c#" Inherits="VipMessaging.start2" %>
<html>
<head><title>商户注册</title></head>
<body>
<form id="UPLOAD" method="post" enctype="multipart/form-data" runat="server">
<h2>商户注册：第二步</h2>
<table>
	<tr><td>密码：</td><td><input id="pasw" type="password" runat="server">
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="pasw" ErrorMessage="请填写密码">*</asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="pasw" ErrorMessage="密码为6到16位字母或数字" ValidationExpression="\w{6,16}">*</asp:RegularExpressionValidator></td></tr>
	<tr><td>确认密码：</td><td><input id="pasw2" type="password" runat="server">
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="pasw2" ErrorMessage="请确认密码">*</asp:RequiredFieldValidator>
		<asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="pasw2" ControlToCompare="pasw" ErrorMessage="两次填写的密码不一致">*</asp:CompareValidator></td></tr>
	<tr><td>公司名称：</td><td><input id="cname" type="text" runat="server">
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="cname" ErrorMessage="请填写公司名称">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>公司类型：</td><td><select id="ckind" runat="server">
<!-- #include file="compkinds.inc" -->
	</select></td></tr>
	<tr><td>省份：</td><td><select id="ProvinceSelect" runat="server">
<!-- #include file="provinces.inc" -->
	</select></td></tr>
	<tr><td>主营产品：</td><td><input id="product" type="text" runat="server">
		<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="product" ErrorMessage="请填写主营产品">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>所属行业：</td><td><select id="runkind" runat="server"></select></td></tr>
	<tr><td>地址：</td><td><input id="addr" type="text" runat="server">
		<asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="addr" ErrorMessage="请填写地址">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>电话：</td><td><input id="PhonePart1" type="text" runat="server" size="4">-<input id="PhonePart2" type="text" runat="server" size="10">-<input id="PhonePart3" type="text" runat="server" size="4">
		<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="PhonePart2" ErrorMessage="电话号码只能是数字" ValidationExpression="\d+">*</asp:RegularExpressionValidator>
		<asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="PhonePart2" ErrorMessage="请填写电话">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>传真：</td><td><input id="FaxPart1" type="text" runat="server" size="4">-<input id="FaxPart2" type="text" runat="server" size="10">-<input id="FaxPart3" type="text" runat="server" size="4">
		<asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="FaxPart2" ErrorMessage="传真号码只能是数字" ValidationExpression="\d+">*</asp:RegularExpressionValidator></td></tr>
	<tr><td>邮件地址：</td><td><input id="mail" type="text" runat="server">
		<asp:RequiredFieldValidator id="RequiredFieldValidator7" runat="server" ControlToValidate="mail" ErrorMessage="请填写邮件地址">*</asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator4" runat="server" ControlToValidate="mail" ErrorMessage="邮件地址格式不正确" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*">*</asp:RegularExpressionValidator></td></tr>
	<tr><td>联系人：</td><td><input id="link" type="text" runat="server">
		<asp:RequiredFieldValidator id="RequiredFieldValidator8" runat="server" ControlToValidate="link" ErrorMessage="请填写联系人">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>公司简介：</td><td><textarea id="intro" runat="server" rows="6" cols="50"></textarea>
		<asp:RequiredFieldValidator id="RequiredFieldValidator9" runat="server" ControlToValidate="intro" ErrorMessage="请填写公司简介">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>公司标志：</td><td><input id="image" type="file" runat="server">（gif或jpg，小于50K）</td></tr>
</table>
<input id="Submit1" type="submit" value="注册" runat="server" onserverclick="Submit1_ServerClick">
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
</form>
</body>
</html>
