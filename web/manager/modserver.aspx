<%@ Page language="c#" Inherits="Portal.Admin.modserver" %>
<html>
<head><title>修改帮助</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>修改帮助</h2>
<p><a href="server.aspx">帮助中心</a></p>
标题：<asp:TextBox id="TextBox1" runat="server" Columns="50"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请填写标题">*</asp:RequiredFieldValidator><br>
类别：<asp:DropDownList id="kind" runat="server"></asp:DropDownList><br>
内容：<asp:TextBox id="TextBox2" runat="server" TextMode="MultiLine" Rows="10" Columns="60"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="请填写内容">*</asp:RequiredFieldValidator><br>
<asp:Button id="Button1" runat="server" Text="修改" OnClick="Button1_Click"></asp:Button>
</form>
</body>
</html>
