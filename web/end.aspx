<%@ Page language="c#" Inherits="VipMessaging.Checkout" %>
<html>
<head><title>购物车</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2>购物车</h2>
<asp:DataList id="CartList" runat="server">
	<HeaderTemplate>商品　单价　数量　小计</HeaderTemplate>
	<ItemTemplate>
		<img src='wmg/<%# DataBinder.Eval(Container.DataItem, "simg") %>' width="40" height="40">
		<%# DataBinder.Eval(Container.DataItem, "name") %>　￥<%# DataBinder.Eval(Container.DataItem, "price") %>　<%# DataBinder.Eval(Container.DataItem, "mount") %><%# DataBinder.Eval(Container.DataItem, "danwei") %>　￥<%# DataBinder.Eval(Container.DataItem, "sumprice") %>
	</ItemTemplate>
</asp:DataList>
<p>总计：￥<%= getsum %></p>
<asp:Button id="Button1" runat="server" Text="继续购物"></asp:Button>
<asp:Button id="Button2" runat="server" Text="修改数量"></asp:Button>
<asp:Button id="Button3" runat="server" Text="清空购物车"></asp:Button>
<asp:Button id="Button4" runat="server" Text="提交订单" OnClick="Button4_Click"></asp:Button>
<p><a href="sp.aspx">产品</a> | <a href="index.aspx">返回首页</a></p>
</form>
</body>
</html>
