<%@ Page language="c#" Inherits="CompanyPortal.Theme2.MessageBoardPage" %>
<html>
<head><title>客户留言</title></head>
<body>
<!-- #include file="top.inc" -->
<form id="Form1" method="post" runat="server">
<h3>给我们留言</h3>
标题：<asp:TextBox id="TextBox1" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请填写标题">*</asp:RequiredFieldValidator><br>
姓名：<asp:TextBox id="TextBox2" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="请填写姓名">*</asp:RequiredFieldValidator><br>
电话：<asp:TextBox id="TextBox3" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox3" ErrorMessage="请填写电话">*</asp:RequiredFieldValidator><br>
邮件：<asp:TextBox id="TextBox4" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox4" ErrorMessage="请填写邮件地址">*</asp:RequiredFieldValidator>
<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox4" ErrorMessage="邮件地址格式不正确" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*">*</asp:RegularExpressionValidator><br>
内容：<asp:TextBox id="TextBox5" runat="server" TextMode="MultiLine" Rows="6" Columns="50"></asp:TextBox><br>
<asp:Button id="Button1" runat="server" Text="留言" OnClick="Button1_Click"></asp:Button>
</form>
</body>
</html>
