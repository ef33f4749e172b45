/*
 * Runs the company side end to end through Browser sessions. It covers registration with and
 * without a logo and the cases it refuses, login on the home page, and the member center's
 * messages. It also covers template choice, profile edits, every template page, encoding of
 * company text, the sj.aspx directory search and its paging, and the admin's company and industry
 * pages. Companies come from Site.NewCompany, whose result supplies the Browser, User and Id used
 * here.
 */
using Xunit;

namespace Portal.Tests;

public class CompanyTests
{
	[Fact]
	public async Task CompanyRegistersWithAndWithoutALogoAndGetsItsHomepage()
	{
		var plain = await Site.NewCompany("无标志公司");
		await plain.Browser.Get(plain.User + "/");
		// The company folder's page must lead on to template 02's aboutme.aspx.
		Assert.EndsWith("/02/aboutme.aspx", plain.Browser.Url.AbsolutePath);
		Assert.Contains("无标志公司", plain.Browser.Page);
		// A company with no logo shows cmg/ad.gif instead.
		Assert.Contains("src=\"../cmg/ad.gif\"", plain.Browser.Page);

		var logo = await Site.NewCompany("有标志公司", new[] { ("image", "logo.gif", Site.Gif) });
		await logo.Browser.Get(logo.User + "/index.aspx");
		// The stored logo's name is digits followed by logo.gif, and fetching it must return
		// exactly the uploaded bytes.
		var img = System.Text.RegularExpressions.Regex.Match(logo.Browser.Page, @"src=""\.\./cmg/(\d+logo\.gif)""").Groups[1].Value;
		Assert.NotEqual("", img);
		Assert.Equal(Site.Gif, await new HttpClient().GetByteArrayAsync(new Uri(Browser.Site, "cmg/" + img)));
	}

	[Fact]
	public async Task RegistrationRefusesAWrongCheckCodeATakenNameAndALogoThatIsNoPicture()
	{
		var taken = await Site.NewCompany();
		var b = new Browser();
		await b.Get("start1.aspx");
		// Label1 holds the check code shown to this browser, and a code of 1 must be refused.
		Assert.Contains("你所填的认证码不正确", await b.Submit("Submit1", ("name", Site.Unique("c")), ("cn", "1")));
		Assert.Contains("你所填的用户名已经注册", await b.Submit("Submit1", ("name", taken.User), ("cn", b.Text("Label1"))));
		// A name containing ../ fails the 3-to-20 letters-or-digits rule, and the browser stays on
		// start1.aspx.
		Assert.Contains("用户名为3到20位字母或数字", await b.Submit("Submit1", ("name", "../" + Site.Unique("c")), ("cn", b.Text("Label1"))));
		Assert.EndsWith("/start1.aspx", b.Url.AbsolutePath);
		var user = Site.Unique("c");
		await b.Submit("Submit1", ("name", user), ("cn", b.Text("Label1")));
		// A file named .txt is refused as a logo even though its bytes are the GIF. Nothing is
		// saved, so logging in as that user below reports it as unregistered.
		await b.Upload("Submit1", new[] { ("image", "logo.txt", Site.Gif) }, ("pasw", "secret1"), ("pasw2", "secret1"), ("cname", "坏标志公司"), ("product", "电脑"),
			("addr", "中关村1号"), ("PhonePart2", "87654321"), ("mail", "sales@example.com"), ("link", "王经理"), ("intro", "简介"));
		Assert.Contains("请确认你上传的图片格式(gif,jpg)", b.Page);
		await b.Get("index.aspx");
		Assert.Contains("你所填的用户名未注册", await b.Submit("ImageButton2", ("compid", user), ("compasw", "secret1"), ("compcn", b.Text("Label1"))));
	}

	[Fact]
	public async Task CompanyLoginOnTheHomePageChecksTheCodeAndThePassword()
	{
		var c = await Site.NewCompany("登录公司");
		var b = new Browser();
		await b.Get("index.aspx");
		Assert.Contains("你所填的认证码不正确", await b.Submit("ImageButton2", ("compid", c.User), ("compasw", "secret1"), ("compcn", "1")));
		Assert.Contains("密码错误", await b.Submit("ImageButton2", ("compid", c.User), ("compasw", "wrong99"), ("compcn", b.Text("Label1"))));
		Assert.Contains("你所填的用户名未注册", await b.Submit("ImageButton2", ("compid", "x" + c.User), ("compasw", "secret1"), ("compcn", b.Text("Label1"))));
		// Another visitor loads index.aspx in between. b's login must still succeed with the code
		// from b's own page.
		await new Browser().Get("index.aspx");
		await b.Submit("ImageButton2", ("compid", c.User), ("compasw", "secret1"), ("compcn", b.Text("Label1")));
		Assert.Contains("登录公司 的商户中心", b.Page);
	}

	[Fact]
	public async Task CenterNeedsALogin()
	{
		var b = new Browser();
		await b.Get("vip.aspx");
		Assert.EndsWith("/index.aspx", b.Url.AbsolutePath);
		await b.Get("start3.aspx");
		Assert.EndsWith("/index.aspx", b.Url.AbsolutePath);
	}

	[Fact]
	public async Task GuestLeavesAMessageThatTheCompanySeesAndDeletes()
	{
		var c = await Site.NewCompany("留言公司");
		// A new company's center shows zero counts and no messages.
		Assert.Contains("产品：0 种　信息：0 条　订单：0 项（新订单 0 项）", c.Browser.Page);
		Assert.Contains("暂时没有留言", c.Browser.Page);
		var guest = new Browser();
		await guest.Get("02/msg.aspx?id=" + c.Id);
		Assert.Contains("留言成功", await guest.Submit("Button1", ("TextBox1", "询价单"), ("TextBox2", "客户甲"), ("TextBox3", "123456"), ("TextBox4", "buyer@example.com"), ("TextBox5", "请报价")));
		await c.Browser.Get("vip.aspx");
		Assert.Contains("询价单", c.Browser.Page);
		Assert.Contains("客户甲", c.Browser.Page);
		// Delete posts back the link in the message's row. The message must be gone both from that
		// response and from a fresh load of vip.aspx.
		await c.Browser.PostBack(c.Browser.Target("询价单", "删除"));
		Assert.DoesNotContain("询价单", c.Browser.Page);
		Assert.Contains("暂时没有留言", c.Browser.Page);
		await c.Browser.Get("vip.aspx");
		Assert.DoesNotContain("询价单", c.Browser.Page);
	}

	[Fact]
	public async Task ChosenTemplateIsWhereTheHomepageLeads()
	{
		var c = await Site.NewCompany("模板公司");
		await c.Browser.Get("vip1.aspx");
		// Saving template r1 must make the company folder lead to /01/aboutme.aspx.
		Assert.Contains("你网站的模板已经成功更改", await c.Browser.Submit("Button1", ("page", "r1")));
		await c.Browser.Get(c.User + "/index.aspx");
		Assert.Equal("/01/aboutme.aspx", c.Browser.Url.AbsolutePath);
		Assert.Contains("模板公司", c.Browser.Page);
	}

	[Fact]
	public async Task ChangedProfileAndLogoAreStoredAndShown()
	{
		var c = await Site.NewCompany("旧名公司");
		var b = c.Browser;
		await b.Get("CompanyProfileEdit.aspx");
		Assert.Contains("value=\"旧名公司\"", b.Page);
		Assert.Contains("我们生产电脑", b.Page);
		await b.Upload("Submit1", new[] { ("img", "new.jpg", Site.Gif) }, ("name", "新名公司"), ("addr", "人民路8号"), ("pasw", "secret1"), ("pasw2", "secret1"));
		Assert.Contains("你的注册资料已经成功更改", b.Page);
		await b.Get("CompanyProfileEdit.aspx");
		Assert.Contains("value=\"新名公司\"", b.Page);
		var noFile = Array.Empty<(string, string, byte[])>();
		// A save with no file must succeed. An empty name must then be refused and nothing saved,
		// so the address stays 人民路8号, as checked below.
		Assert.Contains("你的注册资料已经成功更改", await b.Upload("Submit1", noFile, ("addr", "人民路8号"), ("pasw", "secret1"), ("pasw2", "secret1")));
		Assert.Contains("请填写公司名称", await b.Upload("Submit1", noFile, ("name", ""), ("addr", "人民路9号"), ("pasw", "secret1"), ("pasw2", "secret1")));
		Assert.DoesNotContain("你的注册资料已经成功更改", b.Page);
		await b.Get("02/index.aspx?id=" + c.Id);
		Assert.Contains("新名公司", b.Page);
		Assert.Contains("人民路8号", b.Page);
		// The uploaded new.jpg is shown under cmg/ with digits in front of its name.
		Assert.Matches(@"src=""\.\./cmg/\d+new\.jpg""", b.Page);
	}

	[Fact]
	public async Task EveryHomepagePageOfBothTemplatesOpens()
	{
		var c = await Site.NewCompany("主页公司");
		// Every page of both templates must show the company name and link to its aboutme.aspx.
		foreach (var page in new[] { "01/aboutme", "01/infors", "01/news", "01/product", "01/zp", "02/index", "02/aboutme", "02/cal", "02/infors", "02/msg", "02/news", "02/product", "02/zp" })
		{
			await c.Browser.Get(page + ".aspx?id=" + c.Id);
			Assert.Contains("主页公司", c.Browser.Page);
			Assert.Contains("aboutme.aspx?id=" + c.Id, c.Browser.Page);
		}
		Assert.Contains("暂时没有产品", await c.Browser.Get("02/product.aspx?id=" + c.Id));
		await c.Browser.Get("01/direct.aspx?id=" + c.Id);
		Assert.Contains("本站位于：<span id=\"Label1\">/</span>", c.Browser.Page);
	}

	[Fact]
	public async Task HomepagesShowTheCompanysTextAsWritten()
	{
		var word = Site.Unique("word");
		// The name and intro contain angle brackets. The pages must show them as &lt; and &gt; and
		// the space as &nbsp;, and the directory link must encode the name the same way.
		var c = await Site.NewCompany("<大>电脑公司", null, ("intro", "尺寸 <15寸> " + word));
		foreach (var page in new[] { "01/aboutme", "02/index" })
		{
			await c.Browser.Get(page + ".aspx?id=" + c.Id);
			Assert.Contains("<h2>&lt;大&gt;电脑公司</h2>", c.Browser.Page);
			Assert.Contains("尺寸&nbsp;&lt;15寸&gt;", c.Browser.Page);
		}
		await c.Browser.Get("sj.aspx");
		Assert.Contains("/index.aspx\">&lt;大&gt;电脑公司</a>", await c.Browser.Submit("Submit1", ("runkind", "--- 所有分类 ---"), ("pro", "--- 所有地区 ---"), ("keys", word)));
	}

	[Fact]
	public async Task DirectoryFindsTheCompanyByRegionIndustryAndWords()
	{
		var admin = await Site.Admin();
		var industry = Site.Unique("行业");
		await admin.Get("manager/comp.aspx");
		await admin.Submit("Button1", ("kind", industry));
		var word = Site.Unique("word");
		// Province, industry and intro words are set at registration, so each search below can
		// narrow by one of them.
		var c = await Site.NewCompany("目录公司", null, ("ProvinceSelect", "浙江"), ("runkind", industry), ("intro", "专营 " + word));
		var b = new Browser();
		await b.Get("sj.aspx");
		Assert.Contains("目录公司", await b.Submit("Submit1", ("runkind", "--- 所有分类 ---"), ("pro", "浙江"), ("keys", word)));
		Assert.EndsWith("/sjend.aspx", b.Url.AbsolutePath);
		Assert.Contains("href=\"" + c.User + "/index.aspx\"", b.Page);
		// The right industry with the wrong province must miss, while all regions finds the
		// company. An empty keyword with industry and province still finds it.
		Assert.DoesNotContain("目录公司", await b.Submit("Submit1", ("runkind", industry), ("pro", "江苏"), ("keys", word)));
		Assert.Contains("目录公司", await b.Submit("Submit1", ("runkind", industry), ("pro", "--- 所有地区 ---"), ("keys", word)));
		await b.Get("sj.aspx");
		Assert.Contains("目录公司", await b.Submit("Submit1", ("runkind", industry), ("pro", "浙江"), ("keys", "")));
	}

	[Fact]
	public async Task EachVisitorPagesThroughHisOwnDirectorySearch()
	{
		var admin = await Site.Admin();
		var industry = Site.Unique("行业");
		await admin.Get("manager/comp.aspx");
		await admin.Submit("Button1", ("kind", industry));
		var users = new List<string>();
		// Eleven companies share one new industry. No company has 没有这家, so the second search finds
		// none of them.
		for (int i = 0; i < 11; i++) users.Add((await Site.NewCompany("翻页公司", null, ("runkind", industry))).User);
		var a = await Site.NextPageAfterAnotherSearch("sj.aspx", new[] { ("runkind", industry), ("pro", "--- 所有地区 ---"), ("keys", "") },
			("runkind", industry), ("pro", "--- 所有地区 ---"), ("keys", "没有这家"));
		// Exactly one of the eleven must be linked on the page a ends on.
		Assert.Single(users, user => a.Page.Contains("href=\"" + user + "/index.aspx\""));
	}

	[Fact]
	public async Task AdminManagesCompaniesAndIndustries()
	{
		var c = await Site.NewCompany("管理公司");
		var admin = await Site.Admin();
		await Site.EditCompany(admin, c.User, 12, "1");
		// The company's row must show 1 in a later cell after the edit.
		Assert.Matches("<td>" + c.User + "</td>(.|\\n)*?<td>1</td>", admin.Page);

		var industry = Site.Unique("行业");
		await admin.Submit("Button1", ("kind", industry));
		Assert.Contains("添加成功", admin.Page);
		await admin.PostBack(admin.Target("<td>" + industry + "</td>", "编辑"));
		// In edit mode the industry row's first text box is the name. The renamed industry must
		// then appear in the registration form's options.
		await admin.PostBack(admin.Target("value=\"" + industry + "\"", "更新"), (admin.Inputs("value=\"" + industry + "\"")[0], industry + "新"));
		var b = new Browser();
		await b.Get("start1.aspx");
		// A fresh name with the right code moves registration on to the step that lists the
		// industries.
		await b.Submit("Submit1", ("name", Site.Unique("c")), ("cn", b.Text("Label1")));
		Assert.Contains("<option value=\"" + industry + "新\">", b.Page);

		await admin.Get("manager/comp.aspx");
		await admin.Submit("搜索", ("TextBox1", c.User));
		await admin.PostBack(admin.Target(c.User, "编辑"));
		// Target throws unless the searched company's row is in edit mode and has an 更新 link.
		admin.Target("value=\"" + c.User + "\"", "更新");
		await admin.Get("manager/comp.aspx");
		await admin.Submit("搜索", ("TextBox1", c.User));
		Assert.Contains(c.User, admin.Page);
		await admin.PostBack(admin.Target(c.User, "删除"));
		await admin.Submit("搜索", ("TextBox1", c.User));
		// After the delete, searching must no longer list the company in a cell.
		Assert.DoesNotContain("<td>" + c.User + "</td>", admin.Page);
	}
}
