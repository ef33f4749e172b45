<%@ Page language="c#" Inherits="VipMessaging.vip1" %>
<html>
<head><title>选择主页模板</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>选择主页模板</h2>
<asp:RadioButton id="r1" runat="server" GroupName="page" Text="模板01"></asp:RadioButton><br>
<asp:RadioButton id="r2" runat="server" GroupName="page" Text="模板02"></asp:RadioButton><br>
<asp:RadioButton id="r3" runat="server" GroupName="page" Text="模板03"></asp:RadioButton><br>
<asp:RadioButton id="r4" runat="server" GroupName="page" Text="模板04"></asp:RadioButton><br>
<asp:RadioButton id="r5" runat="server" GroupName="page" Text="模板05"></asp:RadioButton><br>
<asp:RadioButton id="r6" runat="server" GroupName="page" Text="模板06"></asp:RadioButton><br>
<asp:RadioButton id="r7" runat="server" GroupName="page" Text="模板07"></asp:RadioButton><br>
<asp:RadioButton id="r8" runat="server" GroupName="page" Text="模板08"></asp:RadioButton><br>
<asp:RadioButton id="r9" runat="server" GroupName="page" Text="模板09"></asp:RadioButton><br>
<asp:RadioButton id="r10" runat="server" GroupName="page" Text="模板10"></asp:RadioButton><br>
<asp:RadioButton id="r11" runat="server" GroupName="page" Text="模板11"></asp:RadioButton><br>
<asp:RadioButton id="r12" runat="server" GroupName="page" Text="模板12"></asp:RadioButton><br>
<asp:Button id="Button1" runat="server" Text="确定" OnClick="Button1_Click"></asp:Button>
<p><a href="vip.aspx">返回商户中心</a></p>
</form>
</body>
</html>
