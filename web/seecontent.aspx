<%@ Page language="c#" Inherits="VipMessaging.seecontent" %>
<html>
<head><title>修改信息</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>修改信息</h2>
标题：<asp:TextBox id="TextBox1" runat="server" Columns="50"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请填写标题">*</asp:RequiredFieldValidator><br>
类别：<select id="s1" runat="server">
<!-- #include file="msgkinds.inc" -->
</select><br>
内容：<asp:TextBox id="TextBox2" runat="server" TextMode="MultiLine" Rows="10" Columns="60"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="请填写内容">*</asp:RequiredFieldValidator><br>
<asp:Button id="Button1" runat="server" Text="修改" OnClick="Button1_Click"></asp:Button>
<p><a href="vip.aspx">返回商户中心</a></p>
</form>
</body>
</html>
