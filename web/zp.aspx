<%@ Page language="c#" Inherits="VipMessaging.JobSearch" %>
<html>
<head><title>招聘信息</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>招聘信息</h2>
时间：<select id="times" runat="server">
<!-- #include file="times.inc" -->
</select>
公司：<input id="comp" type="text" runat="server">
关键字：<input id="keys" type="text" runat="server">
<input id="Submit1" type="submit" value="搜索" runat="server" onserverclick="Submit1_ServerClick">
<asp:DataGrid id="JobGrid" runat="server" AutoGenerateColumns="False" AllowPaging="True" OnPageIndexChanged="JobPageChanged">
	<Columns>
		<asp:TemplateColumn HeaderText="职位"><ItemTemplate><a href="zpend1.aspx?id=<%# DataBinder.Eval(Container.DataItem, "id") %>"><%# HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem, "title")) %></a></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="pubtime" HeaderText="发布时间"></asp:BoundColumn>
		<asp:TemplateColumn HeaderText="公司"><ItemTemplate><%# HttpUtility.HtmlEncode(DataBinder.Eval(Container.DataItem, "compname")) %></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<p><a href="index.aspx">返回首页</a></p>
</form>
</body>
</html>
