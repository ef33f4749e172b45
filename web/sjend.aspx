<%@ Page language="c#" Inherits="VipMessaging.sjend" %>
<html>
<head><title>商家搜索</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>商家搜索结果</h2>
行业：<select id="runkind" runat="server"></select>
地区：<select id="pro" runat="server">
	<option>--- 所有地区 ---</option>
<!-- #include file="provinces.inc" -->
</select>
关键字：<input id="keys" type="text" runat="server">
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="keys" ErrorMessage="请填写关键字">*</asp:RequiredFieldValidator>
<input id="Submit1" type="submit" value="搜索" runat="server" onserverclick="Submit1_ServerClick">
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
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
