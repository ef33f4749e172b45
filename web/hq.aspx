<%@ Page language="c#" Inherits="VipMessaging.SearchPage" %>
<html>
<head><title>行业资讯</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>行业资讯</h2>
类别：<select id="runkind" runat="server"></select>
时间：<select id="times" runat="server">
<!-- #include file="times.inc" -->
</select>
关键字：<input id="keys" type="text" runat="server">
<input id="Submit1" type="submit" value="搜索" runat="server" onserverclick="Submit1_ServerClick">
<asp:DataGrid id="ResultGrid" runat="server" AutoGenerateColumns="False" AllowPaging="True" OnPageIndexChanged="ChangePage">
	<Columns>
		<asp:BoundColumn DataField="title" HeaderText="标题"></asp:BoundColumn>
		<asp:BoundColumn DataField="kind" HeaderText="类别"></asp:BoundColumn>
		<asp:BoundColumn DataField="pubtime" HeaderText="发布时间"></asp:BoundColumn>
	</Columns>
</asp:DataGrid>
<p><a href="index.aspx">返回首页</a></p>
</form>
</body>
</html>
