/*
 * Covers companies publishing messages and products, visitor searches with paging, the member cart
 * and orders, and the admin pages for messages, kinds, products and orders. The helpers Publish,
 * NewKind and AddWare each do one step through the company or admin pages, and Publish and AddWare
 * then read the new record's id back by matching its link text in a listing. Companies made by
 * Site.PublishingCompany also get the admin's publishing right, which Site.NewCompany alone does
 * not give. Names from Site.Unique keep searches and listings from matching rows left by earlier
 * runs.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Portal.Tests;

public class ShopTests
{
	/// <summary>
	/// Publishes a message and returns its id, taken from the company's jobs listing for the job
	/// kind and from its information listing otherwise. The title is matched as it was typed, so a
	/// title shown HTML-escaped yields "", which is why MessageIsShownAsWritten matches again with
	/// the escaped form.
	/// </summary>
	static async Task<string> Publish(Site.Company c, string title, string kind, string content)
	{
		await c.Browser.Get("vip4a.aspx");
		Assert.Contains("消息已成功发布", await c.Browser.Submit("Submit1", ("title", title), ("categorySelect", kind), ("content", content)));
		await c.Browser.Get((kind == "招聘信息" ? "02/zp.aspx?id=" : "02/infors.aspx?id=") + c.Id);
		return Regex.Match(c.Browser.Page, @"zpend1\.aspx\?id=(\d+)'>" + title + "<").Groups[1].Value;
	}

	/// <summary>
	/// Has the admin add a kind with a unique name and returns that name, which later steps pass as
	/// the kind value in forms and as the id of sp.aspx.
	/// </summary>
	static async Task<string> NewKind()
	{
		var kind = Site.Unique("类");
		var admin = await Site.Admin();
		await admin.Get("manager/ware.aspx");
		Assert.Contains("添加成功", await admin.Submit("Button1", ("TextBox1", kind)));
		return kind;
	}

	/// <summary>
	/// Adds a product with both pictures set to the test GIF and returns its id, matched by its
	/// linked name on the company's product listing.
	/// </summary>
	static async Task<string> AddWare(Site.Company c, string name, string kind, string price, string intro = "好用")
	{
		await c.Browser.Get("vip5a.aspx");
		await c.Browser.Upload("Submit1", new[] { ("simg", "s.gif", Site.Gif), ("bimg", "b.jpg", Site.Gif) },
			("name", name), ("kind", kind), ("price", price), ("Unit", "台"), ("intro", intro), ("valid", "30"));
		Assert.Contains("商品已经成功加入数据库", c.Browser.Page);
		await c.Browser.Get("02/product.aspx?id=" + c.Id);
		return Regex.Match(c.Browser.Page, @"ProductDetail\.aspx\?id=(\d+)'>" + name + "<").Groups[1].Value;
	}

	[Fact]
	public async Task PublishedMessageIsEditedAndFoundOnZpAndTheHomepages()
	{
		var c = await Site.PublishingCompany("招聘公司");
		var id = await Publish(c, Site.Unique("招聘会计"), "招聘信息", "要求 熟悉 财务");
		await c.Browser.Get("seecontent.aspx?id=" + id);
		var title = Site.Unique("招聘出纳");
		// Changes the title on the edit page; the checks below expect the new title on the public
		// list, both homepage templates and the detail page.
		Assert.Contains("修改成功", await c.Browser.Submit("Button1", ("TextBox1", title)));
		var visitor = new Browser();
		await visitor.Get("zp.aspx");
		await visitor.PageTo(title);
		Assert.Contains("show.aspx?comp=" + c.Id + "&id=" + id + "'>" + title, await c.Browser.Get("01/zp.aspx?id=" + c.Id));
		Assert.Contains("../zpend1.aspx?id=" + id + "'>" + title, await c.Browser.Get("02/zp.aspx?id=" + c.Id));
		Assert.Contains(title, await c.Browser.Get("01/show.aspx?comp=" + c.Id + "&id=" + id));
		// Spaces in the content come back as &nbsp; on the detail page.
		Assert.Contains("要求&nbsp;熟悉&nbsp;财务", await c.Browser.Get("zpend1.aspx?id=" + id));
	}

	[Fact]
	public async Task MessageIsShownAsWritten()
	{
		var c = await Site.PublishingCompany();
		var title = Site.Unique("<新>信息");
		// The pages are expected to HTML-encode the angle brackets, and written is that encoded
		// form.
		var written = title.Replace("<", "&lt;").Replace(">", "&gt;");
		await Publish(c, title, "招聘信息", "价格 <100元>");
		// Publish returned "" because the listing holds the escaped title, so the id is matched
		// here with written.
		var id = Regex.Match(c.Browser.Page, @"zpend1\.aspx\?id=(\d+)'>" + written + "<").Groups[1].Value;
		var b = new Browser();
		await b.Get("zp.aspx");
		Assert.Contains(">" + written + "</a>", await b.Submit("Submit1", ("keys", title)));
		foreach (var page in new[] { "zpend1.aspx?id=" + id, "01/show.aspx?comp=" + c.Id + "&id=" + id })
		{
			await c.Browser.Get(page);
			// One page puts the title in h3 and the other in h2; the replace lets one assertion
			// cover both.
			Assert.Contains("<h2>&lt;新&gt;信息", c.Browser.Page.Replace("<h3>", "<h2>"));
			Assert.Contains("价格&nbsp;&lt;100元&gt;", c.Browser.Page);
		}
	}

	[Fact]
	public async Task MessageOfTwoLinesIsEditedAndSaved()
	{
		var c = await Site.PublishingCompany();
		var id = await Publish(c, Site.Unique("两行信息"), "商业信息", "第一行\n第二行");
		await c.Browser.Get("seecontent.aspx?id=" + id);
		var title = Site.Unique("改过的两行信息");
		Assert.Contains("修改成功", await c.Browser.Submit("Button1", ("TextBox1", title)));
		Assert.Contains(title, await c.Browser.Get("02/infors.aspx?id=" + c.Id));
		// The newline comes back inside the textarea, so editing the title left the two-line
		// content as it was.
		Assert.Contains("第一行\n第二行</textarea>", await c.Browser.Get("seecontent.aspx?id=" + id));
	}

	[Fact]
	public async Task CompanyOpensOnlyItsOwnMessagesAndProductsForEditing()
	{
		var c = await Site.PublishingCompany();
		var msg = await Publish(c, Site.Unique("本公司信息"), "商业信息", "内容");
		var ware = await AddWare(c, Site.Unique("本公司产品"), await NewKind(), "10");
		var other = await Site.NewCompany();
		// Another company asking for this product is sent back to its own vip page.
		await other.Browser.Get("vip5b.aspx?id=" + ware);
		Assert.EndsWith("/vip.aspx", other.Browser.Url.AbsolutePath);
		foreach (var b in new[] { other.Browser, new Browser() })
		{
			// The message editor sends both the other company and a visitor with no login to
			// index.aspx.
			await b.Get("seecontent.aspx?id=" + msg);
			Assert.EndsWith("/index.aspx", b.Url.AbsolutePath);
		}
		// The owner can still open both for editing.
		Assert.Contains("value=\"10\"", await c.Browser.Get("vip5b.aspx?id=" + ware));
		Assert.Contains("内容", await c.Browser.Get("seecontent.aspx?id=" + msg));
	}

	[Fact]
	public async Task JobsAreSearchedFromZpend1ByWords()
	{
		var c = await Site.PublishingCompany(Site.Unique("搜索公司"));
		var word = Site.Unique("word");
		// Only this job's content holds the unique word, and both jobs belong to the uniquely
		// named company.
		var id = await Publish(c, "招聘司机", "招聘信息", "需要 " + word);
		var other = await Publish(c, "招聘厨师", "招聘信息", "会做菜");
		var b = new Browser();
		// The search form is posted from a job's detail page, and the results come back on
		// zp.aspx.
		await b.Get("zpend1.aspx?id=" + other);
		await b.Submit("Submit1", ("times", "pubtime>=getdate()-7"), ("keys", word));
		Assert.EndsWith("/zp.aspx", b.Url.AbsolutePath);
		Assert.Contains("zpend1.aspx?id=" + id + "\"", b.Page);
		Assert.DoesNotContain("zpend1.aspx?id=" + other + "\"", b.Page);
		await b.Get("zpend1.aspx?id=" + other);
		// Searching by company name instead of the word must list both jobs.
		await b.Submit("Submit1", ("times", "pubtime>=getdate()-7"), ("comp", c.Name));
		Assert.Contains("zpend1.aspx?id=" + id + "\"", b.Page);
		Assert.Contains("zpend1.aspx?id=" + other + "\"", b.Page);
	}

	[Fact]
	public async Task EachVisitorPagesThroughHisOwnJobSearch()
	{
		var c = await Site.PublishingCompany(Site.Unique("翻页公司"));
		var word = Site.Unique("word");
		var ids = new List<string>();
		// Eleven jobs share the word; the check below expects exactly one of them on the second
		// page.
		for (int i = 0; i < 11; i++) ids.Add(await Publish(c, "招聘职员" + i, "招聘信息", word));
		// A second visitor runs a search that matches nothing before the first turns his page, and
		// the first must still see his own results.
		var a = await Site.NextPageAfterAnotherSearch("zp.aspx", new[] { ("keys", word) }, ("keys", "x" + word));
		Assert.Single(ids, id => a.Page.Contains("zpend1.aspx?id=" + id + "\""));
	}

	[Fact]
	public async Task EmptySearchesAskForACondition()
	{
		var b = new Browser();
		await b.Get("zp.aspx");
		// A submit with no fields filled in is refused with a prompt on each of the three search
		// forms.
		Assert.Contains("请至少输入一个查询条件！", await b.Submit("Submit1"));
		await b.Get("sp.aspx");
		Assert.Contains("请至少输入一个查询条件！", await b.Submit("Submit1"));
		var c = await Site.PublishingCompany();
		// The product detail page carries the same search form.
		await b.Get("ProductDetail.aspx?id=" + await AddWare(c, "空搜索", await NewKind(), "10"));
		Assert.Contains("请至少输入一个查询条件！", await b.Submit("Submit1"));
	}

	[Fact]
	public async Task AdminFindsAndDeletesAMessage()
	{
		var c = await Site.PublishingCompany();
		var word = Site.Unique("信息");
		var title = "待删" + word;
		// Two titles share the unique word and one does not, so the admin search below must list
		// only those two.
		await Publish(c, title, "商业信息", "内容");
		await Publish(c, "留下" + word, "商业信息", "内容");
		await Publish(c, "无关信息", "商业信息", "内容");
		var admin = await Site.Admin();
		await admin.Get("manager/info.aspx");
		await admin.Submit("Button1", ("TextBox1", word));
		// Posts back the delete link in the row holding the title.
		await admin.PostBack(admin.Target("<td>" + title + "</td>", "删除"));
		Assert.DoesNotContain("<td>" + title + "</td>", admin.Page);
		Assert.Contains("<td>留下" + word + "</td>", admin.Page);
		Assert.DoesNotContain("无关信息", admin.Page);
		// The deleted message is also gone from the company's homepage.
		Assert.DoesNotContain(title, await c.Browser.Get("02/infors.aspx?id=" + c.Id));
	}

	[Fact]
	public async Task PublishingNeedsTheAdminsPermission()
	{
		// Without the admin's edit that PublishingCompany makes, both publishing pages send the
		// company back to vip.aspx with the permission message.
		var c = await Site.NewCompany();
		foreach (var page in new[] { "vip4a.aspx", "vip5a.aspx" })
		{
			await c.Browser.Get(page);
			Assert.EndsWith("/vip.aspx", c.Browser.Url.AbsolutePath);
			Assert.Contains("对不起，你还没有使用该功能的权限！", c.Browser.Page);
		}
	}

	[Fact]
	public async Task ProductIsAddedWithPicturesEditedFoundAndShown()
	{
		var c = await Site.PublishingCompany("产品公司");
		var kind = await NewKind();
		var word = Site.Unique("word");
		var id = await AddWare(c, "笔记本电脑", kind, "4000", "轻薄 " + word);
		await c.Browser.Get("vip5b.aspx?id=" + id);
		Assert.Contains("value=\"4000\"", c.Browser.Page);
		// Replaces only the small picture and the price, leaving the big picture from the first
		// upload.
		await c.Browser.Upload("Submit1", new[] { ("simg", "s2.gif", Site.Gif) }, ("price", "4500"));
		Assert.Contains("你的注册资料已经成功更改", c.Browser.Page);
		// A 60000-byte big picture is refused, so that upload changes nothing.
		await c.Browser.Upload("Submit1", new[] { ("simg", "s3.gif", Site.Gif), ("bimg", "b3.gif", new byte[60000]) });
		Assert.Contains("请确认你上传的大图片小于50K", c.Browser.Page);
		// The stored small picture is named with digits before the uploaded file name, and
		// fetching it without any login must return the bytes that were uploaded.
		var small = Regex.Match(await c.Browser.Get("02/product.aspx?id=" + c.Id), @"wmg/(\d+s2\.gif)").Groups[1].Value;
		Assert.Equal(Site.Gif, await new HttpClient().GetByteArrayAsync(new Uri(Browser.Site, "wmg/" + small)));

		var b = new Browser();
		// sp.aspx given the kind name lists the products of that kind.
		Assert.Contains("ProductDetail.aspx?id=" + id + "'", await b.Get("sp.aspx?id=" + kind));
		await b.Get("sp.aspx");
		// The price range contains the edited price of 4500, and the unique word narrows the
		// search to this product.
		await b.Submit("Submit1", ("runkind", kind), ("price", "price between 1000 and 5000"), ("keys", word));
		Assert.EndsWith("/spend.aspx", b.Url.AbsolutePath);
		Assert.Contains("ProductDetail.aspx?id=" + id + "\"", b.Page);
		Assert.Matches(@"wmg/\d+s2\.gif", b.Page);
		// This search is posted from the results page; the asserted search is then posted again
		// from sp.aspx, and a price above 5000 must leave the product out.
		await b.Submit("Submit1", ("runkind", kind), ("price", "price>5000"), ("keys", word));
		await b.Get("sp.aspx");
		Assert.DoesNotContain("ProductDetail.aspx?id=" + id + "\"", await b.Submit("Submit1", ("runkind", kind), ("price", "price>5000"), ("keys", word)));
		await b.Get("ProductDetail.aspx?id=" + id);
		// The detail page shows the edited price, the company, a buy link and the big picture kept
		// from the first upload.
		Assert.Contains("￥4500", b.Page);
		Assert.Contains("产品公司", b.Page);
		Assert.Contains("href=\"buy.aspx?id=" + id + "\"", b.Page);
		Assert.Matches(@"src=""wmg/\d+b\.jpg""", b.Page);
		// The product is expected in these results although its price of 4500 is not below 0, so
		// this price value does not narrow the results the way its text reads.
		Assert.Contains("ProductDetail.aspx?id=" + id + "\"", await b.Get("spend.aspx?kind=" + kind + "&price=price<0 and name<>'x'&comp=&keys="));
	}

	[Fact]
	public async Task PicturesMustBeSmallGifsOrJpgs()
	{
		var c = await Site.PublishingCompany();
		var kind = await NewKind();
		await c.Browser.Get("vip5a.aspx");
		// A .png name is refused even though the bytes are a GIF.
		await c.Browser.Upload("Submit1", new[] { ("simg", "s.png", Site.Gif) }, ("name", "坏图"), ("kind", kind), ("price", "1"), ("Unit", "个"), ("valid", "1"));
		Assert.Contains("请确认你上传的图片格式(gif,jpg)！", c.Browser.Page);
		// A 25000-byte small picture is refused with the size message.
		await c.Browser.Upload("Submit1", new[] { ("simg", "s.gif", new byte[25000]) }, ("name", "大图"), ("kind", kind), ("price", "1"), ("Unit", "个"), ("valid", "1"));
		Assert.Contains("请确认你上传的小图片小于50K！", c.Browser.Page);
		// Neither refused product was saved.
		Assert.DoesNotContain("坏图", await c.Browser.Get("02/product.aspx?id=" + c.Id));
		Assert.DoesNotContain("大图", c.Browser.Page);
	}

	[Fact]
	public async Task SmallAndBigPicturesOfOneFileNameAreKeptApart()
	{
		var c = await Site.PublishingCompany();
		// The big picture is the GIF with 100 zero bytes added, so the two stored files can be
		// told apart by their content.
		var big = Site.Gif.Concat(new byte[100]).ToArray();
		await c.Browser.Get("vip5a.aspx");
		await c.Browser.Upload("Submit1", new[] { ("simg", "pc.gif", Site.Gif), ("bimg", "pc.gif", big) },
			("name", "同名图片"), ("kind", await NewKind()), ("price", "1"), ("Unit", "个"), ("valid", "1"));
		var small = Regex.Match(await c.Browser.Get("02/product.aspx?id=" + c.Id), @"wmg/(\d+pc\.gif)").Groups[1].Value;
		var id = Regex.Match(c.Browser.Page, @"ProductDetail\.aspx\?id=(\d+)'>同名图片<").Groups[1].Value;
		// The detail page links the big picture, and each stored file must hold its own upload, so
		// one did not overwrite the other.
		var large = Regex.Match(await c.Browser.Get("ProductDetail.aspx?id=" + id), @"wmg/(\d+pc\.gif)").Groups[1].Value;
		Assert.Equal(Site.Gif, await new HttpClient().GetByteArrayAsync(new Uri(Browser.Site, "wmg/" + small)));
		Assert.Equal(big, await new HttpClient().GetByteArrayAsync(new Uri(Browser.Site, "wmg/" + large)));
	}

	[Fact]
	public async Task CartNeedsAMemberAndSomethingInIt()
	{
		var b = new Browser();
		// Buying without a login sends the visitor to index.aspx with a message, whatever the
		// product id.
		await b.Get("buy.aspx?id=1");
		Assert.EndsWith("/index.aspx", b.Url.AbsolutePath);
		Assert.Contains("你还未登陆，不能选购商品！", b.Page);
		var member = await Site.Member();
		// A member with an empty cart is sent away from the checkout page.
		await member.Get("end.aspx");
		Assert.EndsWith("/index.aspx", member.Url.AbsolutePath);
	}

	[Fact]
	public async Task MemberOrdersTwoProductsThatTheCompanyAndTheAdminSee()
	{
		var c = await Site.PublishingCompany("订单公司");
		var kind = await NewKind();
		var a = await AddWare(c, "打印机", kind, "800");
		var z = await AddWare(c, "扫描仪", kind, "300");
		var member = await Site.Member("钱八");
		await member.Get("buy.aspx?id=" + a);
		await member.Get("buy.aspx?id=" + z);
		Assert.EndsWith("/end.aspx", member.Url.AbsolutePath);
		Assert.Contains("打印机", member.Page);
		Assert.Contains("扫描仪", member.Page);
		// The total is the two prices added: 800 + 300 = 1100.
		Assert.Contains("总计：￥1100", member.Page);
		// Button4 places the order, and the page then shows its number.
		await member.Submit("Button4");
		var order = Regex.Match(member.Page, @"您的订单号：(\d+)").Groups[1].Value;
		Assert.NotEqual("", order);

		// The company sees both items as new orders.
		Assert.Contains("订单：2 项（新订单 2 项）", await c.Browser.Get("vip.aspx"));
		await c.Browser.Get("vip2.aspx");
		Assert.Contains("<td>" + order + "</td><td>", c.Browser.Page);
		Assert.Contains("<td>1100</td><td>no</td>", c.Browser.Page);

		var admin = await Site.Admin();
		await admin.Get("manager/orders.aspx");
		Assert.Contains("orders.aspx?id=" + order + "\"", admin.Page);
		Assert.Contains("钱八", admin.Page);
		await admin.Get("manager/orders.aspx?id=" + order);
		Assert.Contains("<td>打印机</td><td>1</td><td>订单公司</td>", admin.Page);
		Assert.Contains("<td>扫描仪</td><td>1</td><td>订单公司</td>", admin.Page);

		// All the items belong to this company, so deleting the order from its list also takes it
		// off the admin's list, unlike the shared order in the test further down.
		await c.Browser.PostBack(c.Browser.Target(order, "删除"));
		Assert.DoesNotContain(order, c.Browser.Page);
		Assert.DoesNotContain("orders.aspx?id=" + order + "\"", await admin.Get("manager/orders.aspx"));
	}

	[Fact]
	public async Task NextPageOfAProductSearchStaysInTheSearch()
	{
		var c = await Site.PublishingCompany(Site.Unique("显示器公司"));
		var kind = await NewKind();
		var ours = Enumerable.Range(0, 11).Select(i => "显示器" + i).ToList();
		foreach (var name in ours) await AddWare(c, name, kind, "900");
		await AddWare(await Site.PublishingCompany(), "显示器", kind, "900");
		var b = new Browser();
		await b.Get("sp.aspx");
		await b.Submit("Submit1", ("runkind", kind), ("comp", c.Name));
		// Collects the names of the listed products; the pattern accepts either quote because the
		// pages differ.
		List<string> Names() => Regex.Matches(b.Page, @"ProductDetail\.aspx\?id=\d+[""']>([^<]*)<").Select(m => m.Groups[1].Value).ToList();
		var first = Names();
		// The search by kind and company name matches this company's eleven products, of which ten
		// fit on the first page.
		Assert.Equal(10, first.Count);
		// Posting back the next-page link keeps the search, so the second page holds only the
		// remaining product and not the other company's.
		await b.PostBack(b.Target("", "&gt;"));
		Assert.Equal(ours.Except(first), Names());
		// Browsing the kind without a search lists all twelve products; the next-page link is a
		// plain href and is HTML-decoded before it is followed.
		await b.Get("sp.aspx?id=" + kind);
		await b.Get(System.Net.WebUtility.HtmlDecode(Regex.Match(b.Page, @"id=""NextPageLink"" href=""([^""]*)""").Groups[1].Value));
		// The four oldest come last and in reverse order, so the kind listing shows the newest
		// first.
		Assert.Equal(new[] { "显示器3", "显示器2", "显示器1", "显示器0" }, Names());
	}

	[Fact]
	public async Task CompanyDeletingItsPartOfASharedOrderLeavesTheOrderToTheOther()
	{
		var a = await Site.PublishingCompany();
		var z = await Site.PublishingCompany();
		var kind = await NewKind();
		var member = await Site.Member();
		await member.Get("buy.aspx?id=" + await AddWare(a, "键盘", kind, "50"));
		// One order holds items from two companies.
		await member.Get("buy.aspx?id=" + await AddWare(z, "鼠标", kind, "30"));
		await member.Submit("Button4");
		var order = Regex.Match(member.Page, @"您的订单号：(\d+)").Groups[1].Value;
		await a.Browser.Get("vip2.aspx");
		// The first company deletes its part, yet the other company and the admin still see the
		// order.
		await a.Browser.PostBack(a.Browser.Target(order, "删除"));
		Assert.DoesNotContain(order, a.Browser.Page);
		Assert.Contains("<td>" + order + "</td><td>", await z.Browser.Get("vip2.aspx"));
		Assert.Contains("orders.aspx?id=" + order + "\"", await (await Site.Admin()).Get("manager/orders.aspx"));
	}

	[Fact]
	public async Task AdminManagesProductKindsAndProducts()
	{
		var kind = await NewKind();
		var admin = await Site.Admin();
		await admin.Get("manager/ware.aspx");
		await admin.PostBack(admin.Target("<td>" + kind + "</td>", "编辑"));
		// Sets the first input of the row being edited, the one holding the kind name, to the new
		// name.
		await admin.PostBack(admin.Target("value=\"" + kind + "\"", "更新"), (admin.Inputs("value=\"" + kind + "\"")[0], kind + "改"));
		Assert.Contains("<td>" + kind + "改</td>", admin.Page);
		await admin.PostBack(admin.Target("<td>" + kind + "改</td>", "删除"));
		Assert.DoesNotContain(kind + "改", admin.Page);

		var c = await Site.PublishingCompany();
		var word = Site.Unique("产品");
		var name = "待删" + word;
		kind = await NewKind();
		await AddWare(c, name, kind, "5");
		await AddWare(c, "留下" + word, kind, "5");
		await AddWare(c, "无关产品", kind, "5");
		// A product with no pictures is added by a plain submit, and the admin must be able to
		// delete it as well.
		var bare = "无图" + word;
		await c.Browser.Get("vip5a.aspx");
		Assert.Contains("商品已经成功加入数据库", await c.Browser.Submit("Submit1",
			("name", bare), ("kind", kind), ("price", "5"), ("Unit", "台"), ("intro", "好用"), ("valid", "30")));
		await admin.Get("manager/ware.aspx");
		// Button3 searches the products by the unique word, so only the two products that share it
		// are listed.
		await admin.Submit("Button3", ("TextBox2", word));
		await admin.PostBack(admin.Target("<td>" + name + "</td>", "删除"));
		Assert.Contains("<td>留下" + word + "</td>", admin.Page);
		Assert.DoesNotContain("无关产品", admin.Page);
		// The deleted product is also gone from the public product page.
		Assert.DoesNotContain(name, await new Browser().Get("sp.aspx"));
		await admin.PostBack(admin.Target("<td>" + bare + "</td>", "删除"));
		Assert.DoesNotContain(bare, admin.Page);
		Assert.Contains("<td>留下" + word + "</td>", admin.Page);
	}
}
