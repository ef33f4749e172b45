<%@ Page language="c#" Inherits="dorteria._01.direct" %>
<html>
<head><title>网站导航</title></head>
<body>
<h2>网站导航</h2>
<p>本站位于：<asp:Label id="Label1" runat="server"></asp:Label></p>
<p><a href="javascript:history.back()">返回</a> | <a href="../index.aspx">平台首页</a> | <a href="../sj.aspx">商家</a> | <a href="../sp.aspx">产品</a></p>
</body>
</html>
