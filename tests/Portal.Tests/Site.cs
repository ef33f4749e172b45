using Xunit;

namespace Portal.Tests;

// The steps that many jobs begin with, done through the site's own pages.
public static class Site
{
	static int serial = Environment.TickCount & 0xFFFFF;

	public static string Unique(string prefix) => prefix + serial++;

	public static async Task<string> RegisterMember(Browser b, string mail, string pasw = "secret1", string name = "张三")
	{
		await b.Get("reg.aspx");
		return await b.Submit("Submit1", ("mail", mail), ("pasw", pasw), ("pasw2", pasw), ("name", name), ("mail2", "second@example.com"),
			("p1", "010"), ("p2", "12345678"), ("addr", "长安街1号"), ("post", "100000"), ("cn", b.Text("Label1")));
	}

	public static async Task<Browser> Member(string name = "张三")
	{
		var b = new Browser();
		var mail = Unique("m") + "@example.com";
		await RegisterMember(b, mail, "secret1", name);
		await b.Submit("ImageButton1", ("mail", mail), ("pasw", "secret1"));
		Assert.Contains("欢迎您", b.Page);
		return b;
	}

	public static async Task<Browser> Admin(string name = "admin", string pasw = "admin")
	{
		var b = new Browser();
		await b.Get("manager/index.aspx");
		Assert.Contains("登陆成功", await b.Submit("Button1", ("TextBox1", name), ("TextBox2", pasw)));
		return b;
	}
}
