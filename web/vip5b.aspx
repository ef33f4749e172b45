<%@ Page language="c#" Inherits="VipMessaging.vip5b" %>
<html>
<head><title>修改产品</title></head>
<body>
<form id="UPLOAD" method="post" enctype="multipart/form-data" runat="server">
<h2>修改产品</h2>
<table>
	<tr><td>名称：</td><td><input id="name" type="text" runat="server">
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="name" ErrorMessage="请填写名称">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>类别：</td><td><select id="warekind" runat="server"></select></td></tr>
	<tr><td>小图片：</td><td><input id="simg" type="file" runat="server">（gif或jpg）</td></tr>
	<tr><td>大图片：</td><td><input id="bimg" type="file" runat="server">（gif或jpg）</td></tr>
	<tr><td>价格：</td><td><input id="price" type="text" runat="server">元
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="price" ErrorMessage="请填写价格">*</asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="price" ErrorMessage="价格只能是整数" ValidationExpression="\d+">*</asp:RegularExpressionValidator></td></tr>
	<tr><td>单位：</td><td><input id="danwei" type="text" runat="server">
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="danwei" ErrorMessage="请填写单位">*</asp:RequiredFieldValidator></td></tr>
	<tr><td>介绍：</td><td><textarea id="intro" runat="server" rows="6" cols="50"></textarea></td></tr>
	<tr><td>有效期：</td><td><input id="valid" type="text" runat="server">天
		<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="valid" ErrorMessage="请填写有效期">*</asp:RequiredFieldValidator>
		<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="valid" ErrorMessage="有效期只能是整数" ValidationExpression="\d+">*</asp:RegularExpressionValidator></td></tr>
</table>
<input id="Submit1" type="submit" value="修改" runat="server" onserverclick="Submit1_ServerClick">
<asp:ValidationSummary id="ValidationSummary2" runat="server"></asp:ValidationSummary>
<p><a href="vip.aspx">返回商户中心</a></p>
</form>
</body>
</html>
