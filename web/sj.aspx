<%@ Page language="c#" Inherits="VipMessaging.SearchPage2" %>
<html>
<head><title>商家</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>商家</h2>
行业：<select id="runkind" runat="server"></select>
地区：<select id="pro" runat="server">
	<option>--- 所有地区 ---</option>
<!-- #include file="provinces.inc" -->
</select>
关键字：<input id="keys" type="text" runat="server">
<input id="Submit1" type="submit" value="搜索" runat="server" onserverclick="Submit1_ServerClick">
<asp:DataGrid id="dg1" runat="server" AutoGenerateColumns="False" AllowPaging="True" OnPageIndexChanged="cgpage">
	<Columns>
		<asp:TemplateColumn HeaderText="公司"><ItemTemplate><a href="<%# DataBinder.Eval(Container.DataItem, "username") %>/index.aspx"><%# HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem, "compname")) %></a></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="prodkind" HeaderText="行业"></asp:BoundColumn>
		<asp:BoundColumn DataField="pro" HeaderText="地区"></asp:BoundColumn>
	</Columns>
</asp:DataGrid>
<p><a href="index.aspx">返回首页</a></p>
</form>
</body>
</html>
