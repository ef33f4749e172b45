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

	public static readonly byte[] Gif = Convert.FromHexString("47494638396101000100800000ffffff00000021f90401000000002c00000000010001000002024401003b");

	public class Company
	{
		public Browser Browser;
		public string User, Id, Name;
	}

	// start1, start2 (fields override the defaults), start3, the homepage's id, then the company login on index
	public static async Task<Company> NewCompany(string name = "示例电脑公司", (string, string, byte[])[] logo = null, params (string, string)[] fields)
	{
		var c = new Company { Browser = new Browser(), User = Unique("c"), Name = name };
		var b = c.Browser;
		await b.Get("start1.aspx");
		await b.Submit("Submit1", ("name", c.User), ("cn", b.Text("Label1")));
		await b.Upload("Submit1", logo ?? Array.Empty<(string, string, byte[])>(), new[] { ("pasw", "secret1"), ("pasw2", "secret1"), ("cname", name), ("product", "电脑"),
			("addr", "中关村1号"), ("PhonePart1", "010"), ("PhonePart2", "87654321"), ("mail", "sales@example.com"), ("link", "王经理"), ("intro", "我们生产电脑") }.Concat(fields).ToArray());
		Assert.Contains("用户名：" + c.User, b.Page);
		await b.Get(c.User + "/index.aspx");
		c.Id = b.Url.Query.Split('=')[1];
		await b.Get("index.aspx");
		await b.Submit("ImageButton2", ("compid", c.User), ("compasw", "secret1"), ("compcn", b.Text("Label1")));
		Assert.EndsWith("/vip.aspx", b.Url.AbsolutePath);
		return c;
	}

	// the admin pages to the company in comp.aspx, edits its row and sets the column at index to value
	public static async Task EditCompany(Browser admin, string user, int index, string value)
	{
		await admin.Get("manager/comp.aspx");
		await admin.PageTo("<td>" + user + "</td>");
		await admin.PostBack(admin.Target(user, "编辑"));
		await admin.PostBack(admin.Target("value=\"" + user + "\"", "更新"), (admin.Inputs("value=\"" + user + "\"")[index], value));
	}

	public static async Task<Company> PublishingCompany(string name = "示例电脑公司")
	{
		var c = await NewCompany(name);
		await EditCompany(await Admin(), c.User, 12, "1");
		return c;
	}

	// one visitor searches on page, another visitor then searches there too, and the first turns to his next page
	public static async Task<Browser> NextPageAfterAnotherSearch(string page, (string, string)[] mine, params (string, string)[] theirs)
	{
		var a = new Browser();
		await a.Get(page);
		await a.Submit("Submit1", mine);
		var b = new Browser();
		await b.Get(page);
		await b.Submit("Submit1", theirs);
		await a.PostBack(a.Target("", "&gt;"));
		return a;
	}

	public static async Task<Browser> Admin(string name = "admin", string pasw = "admin")
	{
		var b = new Browser();
		await b.Get("manager/index.aspx");
		Assert.Contains("登陆成功", await b.Submit("Button1", ("TextBox1", name), ("TextBox2", pasw)));
		return b;
	}
}
