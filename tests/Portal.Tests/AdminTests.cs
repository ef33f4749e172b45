/*
 * Drives the manager pages through Browser sessions and checks the rendered HTML. It covers
 * adding, editing and deleting admins, and the pages a low admin or an anonymous visitor is
 * refused. It also covers the featured PC configuration, industry news and help articles, each
 * checked again on the public pages that show them. Names come from Site.Unique, and the
 * assertions depend on those names not appearing elsewhere on the page.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Portal.Tests;

public class AdminTests
{
	/// <summary>
	/// Adds an admin through mng.aspx with the given kind and password and returns the new name.
	/// The test fails unless the page reports 添加成功. Every test here passes 低 as the kind.
	/// </summary>
	static async Task<string> AddAdmin(Browser admin, string kind, string pasw = "lowpass")
	{
		var name = Site.Unique("admin");
		await admin.Get("manager/mng.aspx");
		Assert.Contains("添加成功", await admin.Submit("Button1", ("TextBox1", name), ("TextBox2", pasw), ("kind", kind)));
		return name;
	}

	[Fact]
	public async Task TopAdminAddsEditsAndDeletesAdmins()
	{
		var admin = await Site.Admin();
		var name = await AddAdmin(admin, "低");
		await admin.Get("manager/mng.aspx");
		// The grid row lists name, password and kind in that order, so this also checks the stored
		// password.
		Assert.Contains("<td>" + name + "</td><td>lowpass</td><td>低</td>", admin.Page);
		await admin.PostBack(admin.Target("<td>" + name + "</td>", "编辑"));
		// In edit mode the row's text boxes are the name and then the password, so index 1 is the
		// password box. Only that box is overwritten; every other field posts back as rendered.
		await admin.PostBack(admin.Target("value=\"" + name + "\"", "更新"), (admin.Inputs("value=\"" + name + "\"")[1], "newpass"));
		Assert.Contains("<td>" + name + "</td><td>newpass</td><td>低</td>", admin.Page);
		// Logging in with newpass must succeed before the row is deleted from a new top-admin
		// session.
		await Site.Admin(name, "newpass");
		admin = await Site.Admin();
		await admin.Get("manager/mng.aspx");
		await admin.PostBack(admin.Target("<td>" + name + "</td>", "删除"));
		// The bare name is checked against the whole page, not just the grid.
		Assert.DoesNotContain(name, admin.Page);
	}

	[Fact]
	public async Task AdminChangesHisOwnPasswordWhileAnotherIsLoggedIn()
	{
		var top = await Site.Admin();
		string first = await AddAdmin(top, "低", "firstpass"), second = await AddAdmin(top, "低", "secondpass");
		var b = await Site.Admin(first, "firstpass");
		// The second admin logs in between. Afterwards both passwords are tried, so the change
		// made in b's session must reach only the first admin's row.
		await Site.Admin(second, "secondpass");
		Assert.Contains("密码已修改", await b.Submit("Button2", ("TextBox3", "changedpass")));
		await Site.Admin(first, "changedpass");
		await Site.Admin(second, "secondpass");
	}

	[Fact]
	public async Task LowAdminIsRefusedMngAndCannotEditAGrid()
	{
		var top = await Site.Admin();
		var name = await AddAdmin(top, "低");
		var category = Site.Unique("类别");
		await top.Get("manager/CategoryManager.aspx");
		await top.Submit("Button1", ("TextBox1", category));
		var low = await Site.Admin(name, "lowpass");
		// Each of these pages, opened by the low admin, must end at /manager/index.aspx once
		// redirects are followed.
		foreach (var page in new[] { "mng", "comp", "UserManager" })
		{
			await low.Get("manager/" + page + ".aspx");
			Assert.Equal("/manager/index.aspx", low.Url.AbsolutePath);
		}
		await low.Get("manager/CategoryManager.aspx");
		// The edit link still posts back, but the row must not become a text box holding the
		// category, nor offer an 更新 link.
		await low.PostBack(low.Target("<td>" + category + "</td>", "编辑"));
		Assert.DoesNotContain("type=\"text\" value=\"" + category + "\"", low.Page);
		Assert.DoesNotContain(">更新<", low.Page);
	}

	[Fact]
	public async Task AdminPagesNeedALogin()
	{
		var b = new Browser();
		// A new Browser has no cookies, so every manager page must send it to the login page.
		foreach (var page in new[] { "cpt", "info", "comp", "CategoryManager", "mng", "server", "orders", "ware", "UserManager" })
		{
			await b.Get("manager/" + page + ".aspx");
			Assert.Equal("/manager/index.aspx", b.Url.AbsolutePath);
		}
	}

	[Fact]
	public async Task FeaturedPcSavedInCptIsOnTheHomePage()
	{
		var admin = await Site.Admin();
		await admin.Get("manager/cpt.aspx");
		// cpt.aspx must open already filled, with 华硕 B660 in one of its boxes.
		Assert.Contains("value=\"华硕 B660\"", admin.Page);
		var cpu = Site.Unique("AMD 锐龙 ");
		// Only the CPU, price and merchant boxes change. The other boxes post back what cpt.aspx
		// rendered, and the home page must then show the new values.
		Assert.Contains("配置成功", await admin.Submit("提交", ("TextBox1", cpu), ("TextBox13", "3999"), ("TextBox14", "新电脑城")));
		var home = await new Browser().Get("index.aspx");
		Assert.Contains("<td>CPU</td><td>" + cpu + "</td>", home);
		Assert.Contains("<td>3999</td><td>商家</td><td>新电脑城", home);
	}

	[Fact]
	public async Task IndustryNewsIsAddedFoundAndEdited()
	{
		var admin = await Site.Admin();
		string category = Site.Unique("资讯"), other = Site.Unique("资讯");
		var word = Site.Unique("word");
		await admin.Get("manager/CategoryManager.aspx");
		// A second category, so the article can later be moved into it.
		await admin.Submit("Button1", ("TextBox1", other));
		Assert.Contains("添加成功", await admin.Submit("Button1", ("TextBox1", category)));
		Assert.Contains("添加成功", await admin.Submit("Button2", ("TextBox2", "电脑降价"), ("kind", category), ("TextBox3", "内存 " + word)));
		// The new article's id is read from its hqmod.aspx link on the admin page.
		var id = Regex.Match(admin.Page, @"hqmod\.aspx\?id=(\d+)"">电脑降价<").Groups[1].Value;

		var b = new Browser();
		await b.Get("hq.aspx");
		// A search must find the article by category plus keyword and also under all categories.
		// Putting x before the keyword must find nothing, so the keyword itself is being matched.
		Assert.Contains("<td>电脑降价</td>", await b.Submit("Submit1", ("runkind", category), ("keys", word)));
		Assert.DoesNotContain("<td>电脑降价</td>", await b.Submit("Submit1", ("runkind", category), ("keys", "x" + word)));
		Assert.Contains("<td>电脑降价</td>", await b.Submit("Submit1", ("runkind", "--- 所有分类 ---"), ("keys", word)));
		Assert.DoesNotContain("<td>电脑降价</td>", await b.Submit("Submit1", ("runkind", "--- 所有分类 ---"), ("keys", "x" + word)));

		Assert.Contains("内存 " + word + "</textarea>", await admin.Get("manager/hqmod.aspx?id=" + id));
		// The kind list on hqmod.aspx must hold the category exactly once, with it selected.
		Assert.Single(Regex.Matches(admin.Page, ">" + category + "</option>"));
		Assert.Contains("selected=\"selected\" value=\"" + category + "\"", admin.Page);
		Assert.Contains("修改成功", await admin.Submit("Button1", ("TextBox1", "电脑涨价")));
		Assert.Contains("<td>电脑涨价</td>", await b.Submit("Submit1", ("runkind", category), ("keys", word)));
		// Saving with only the kind changed moves the article into the other category, and the
		// title changed above stays.
		Assert.Contains("修改成功", await admin.Submit("Button1", ("kind", other)));
		Assert.Contains("<td>电脑涨价</td>", await b.Submit("Submit1", ("runkind", other), ("keys", word)));
	}

	[Fact]
	public async Task EachVisitorPagesThroughHisOwnNewsSearch()
	{
		var admin = await Site.Admin();
		var category = Site.Unique("资讯");
		await admin.Get("manager/CategoryManager.aspx");
		await admin.Submit("Button1", ("TextBox1", category));
		// Eleven articles share one new category. No article contains 没有这条, so the second search
		// finds none of them.
		for (int i = 0; i < 11; i++) Assert.Contains("添加成功", await admin.Submit("Button2", ("TextBox2", category + "新闻" + i), ("kind", category), ("TextBox3", "内容")));
		var a = await Site.NextPageAfterAnotherSearch("hq.aspx", new[] { ("runkind", category) }, ("runkind", category), ("keys", "没有这条"));
		// Exactly one of the eleven must appear on the page that a ends on.
		Assert.Single(Regex.Matches(a.Page, "<td>" + category + "新闻"));
	}

	[Fact]
	public async Task HelpArticlesAreAddedBrowsedAndChanged()
	{
		var admin = await Site.Admin();
		var category = Site.Unique("帮助");
		await admin.Get("manager/server.aspx");
		Assert.Contains("添加成功", await admin.Submit("Button1", ("TextBox1", category)));
		// The help category's numeric id is read from its option in the kind list.
		var fid = Regex.Match(admin.Page, @"<option value=""(\d+)"">" + category + "<").Groups[1].Value;
		Assert.Contains("添加成功", await admin.Submit("Button2", ("kind", fid), ("TextBox2", "如何注册"), ("TextBox3", "先填写 资料")));

		var b = new Browser();
		Assert.Contains("href=\"server.aspx?id=" + fid + "\">" + category + "<", await b.Get("server.aspx"));
		await b.Get("server.aspx?id=" + fid);
		var id = Regex.Match(b.Page, @"server\.aspx\?id=" + fid + @"&title=(\d+)'>如何注册<").Groups[1].Value;
		// The public article page renders the space in the body as &nbsp;.
		Assert.Contains("先填写&nbsp;资料", await b.Get("server.aspx?id=" + fid + "&title=" + id));

		Assert.Contains("先填写 资料</textarea>", await admin.Get("manager/modserver.aspx?id=" + id));
		// TextBox2 is the body here, and after saving the article page must show 再登录 as a
		// paragraph.
		Assert.Contains("修改成功", await admin.Submit("Button1", ("TextBox2", "再登录"), ("kind", fid)));
		Assert.Contains("<p>再登录</p>", await b.Get("server.aspx?id=" + fid + "&title=" + id));
	}

	[Fact]
	public async Task HelpArticleSavedWithItsCategoryUnchangedStaysInIt()
	{
		var admin = await Site.Admin();
		await admin.Get("manager/server.aspx");
		// An extra category is added first, so the tested one is not the first option. Saving
		// without touching kind then keeps the article in place only if modserver.aspx marks its
		// own category as selected.
		Assert.Contains("添加成功", await admin.Submit("Button1", ("TextBox1", Site.Unique("帮助"))));
		var category = Site.Unique("帮助");
		Assert.Contains("添加成功", await admin.Submit("Button1", ("TextBox1", category)));
		var fid = Regex.Match(admin.Page, @"<option value=""(\d+)"">" + category + "<").Groups[1].Value;
		Assert.Contains("添加成功", await admin.Submit("Button2", ("kind", fid), ("TextBox2", "如何付款"), ("TextBox3", "网上银行")));
		var b = new Browser();
		var id = Regex.Match(await b.Get("server.aspx?id=" + fid), @"&title=(\d+)'>如何付款<").Groups[1].Value;

		await admin.Get("manager/modserver.aspx?id=" + id);
		Assert.Contains("修改成功", await admin.Submit("Button1", ("TextBox1", "如何退款")));
		Assert.Contains("&title=" + id + "'>如何退款<", await b.Get("server.aspx?id=" + fid));
	}
}
