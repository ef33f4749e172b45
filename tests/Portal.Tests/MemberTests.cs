/*
 * Exercises member accounts from end to end: registration with its check code, logins from several
 * pages, the mailed password reminder, profile editing, login guards and deletion by the admin.
 * Most tests register a fresh address built with Site.Unique, so earlier runs' rows cannot
 * collide. A new Browser is treated as a new visitor, and a reused one keeps its login between
 * requests.
 */
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Portal.Tests;

public class MemberTests
{
	[Fact]
	public async Task RegisteredMemberSeesTheDataAndLogsInFromRegok()
	{
		var b = new Browser();
		var mail = Site.Unique("m") + "@example.com";
		await Site.RegisterMember(b, mail, "secret1", "王小明");
		Assert.EndsWith("/regok.aspx", b.Url.AbsolutePath);
		Assert.Contains("您的邮件地址：" + mail + "　您的密码：secret1", b.Page);
		await b.Submit("ImageButton1", ("mail", mail), ("pasw", "secret1"));
		Assert.EndsWith("/index.aspx", b.Url.AbsolutePath);
		Assert.Contains("欢迎您，王小明", b.Page);
	}

	[Fact]
	public async Task MemberLogsInOnTheHomePage()
	{
		var mail = Site.Unique("m") + "@example.com";
		await Site.RegisterMember(new Browser(), mail, "secret1", "赵六");
		var b = new Browser();
		await b.Get("index.aspx");
		await b.Submit("ImageButton1", ("mail", mail), ("pasw", "secret1"));
		Assert.Contains("欢迎您，赵六", b.Page);
		Assert.Contains("href=\"Registration.aspx\"", b.Page);
	}

	[Fact]
	public async Task LoginRefusesAnUnregisteredMailAndAWrongPassword()
	{
		var mail = Site.Unique("m") + "@example.com";
		await Site.RegisterMember(new Browser(), mail);
		var b = new Browser();
		await b.Get("LoginPage.aspx");
		Assert.Contains("你所填的邮件地址未注册", await b.Submit("ImageButton1", ("mail", "nobody" + mail), ("pasw", "secret1")));
		Assert.Contains("密码错误", await b.Submit("ImageButton1", ("mail", mail), ("pasw", "wrong99")));
		Assert.DoesNotContain("欢迎您", await b.Get("index.aspx"));
	}

	[Fact]
	public async Task RegistrationRefusesAWrongCheckCodeAndATakenMail()
	{
		var mail = Site.Unique("m") + "@example.com";
		var b = new Browser();
		await b.Get("reg.aspx");
		// The check code "1" is expected not to match the one shown in Label1, so the form is
		// refused and the address stays free for the submit below.
		Assert.Contains("你所填的认证码不正确", await b.Submit("Submit1", ("mail", mail), ("pasw", "secret1"), ("pasw2", "secret1"), ("name", "张三"),
			("mail2", "second@example.com"), ("p2", "12345678"), ("addr", "长安街1号"), ("post", "100000"), ("cn", "1")));
		// Reloading gives b a new code, and a second visitor loads the form in between; b's own
		// Label1 value must still pass, so each visitor's code is kept apart.
		await b.Get("reg.aspx");
		await new Browser().Get("reg.aspx");
		Assert.DoesNotContain("你所填的认证码不正确", await b.Submit("Submit1", ("mail", mail), ("pasw", "secret1"), ("pasw2", "secret1"), ("name", "张三"),
			("mail2", "second@example.com"), ("p2", "12345678"), ("addr", "长安街1号"), ("post", "100000"), ("cn", b.Text("Label1"))));
		// The submit above registered the address, so a second registration is refused.
		Assert.Contains("你所填的邮件地址已经注册", await Site.RegisterMember(new Browser(), mail));
	}

	static string MailTo(string to)
	{
		// Without MAILDIR the folder falls back to a path relative to the working directory, and
		// new messages are read from its "new" subfolder.
		var dir = Path.Combine(Environment.GetEnvironmentVariable("MAILDIR") ?? "../../../../../.data/mail", "new");
		// Polls up to 100 times at 100 ms apart, about ten seconds, because the mail can land
		// after the page has answered; returns "" if no message to that address shows up.
		for (int i = 0; i < 100; i++, Thread.Sleep(100))
			foreach (var file in Directory.Exists(dir) ? Directory.GetFiles(dir) : Array.Empty<string>())
			{
				var text = File.ReadAllText(file);
				if (!Regex.IsMatch(text, @"^To: .*" + Regex.Escape(to), RegexOptions.Multiline)) continue;
				// The body starts after the first blank line, and its line breaks are dropped so
				// that wrapped base64 lines join into one string before decoding.
				var body = text.Substring(text.IndexOf("\n\n") + 2).Replace("\n", "");
				return text.Contains("base64") ? Encoding.UTF8.GetString(Convert.FromBase64String(body)) : body;
			}
		return "";
	}

	[Fact]
	public async Task ForgottenPasswordIsMailedToTheMember()
	{
		var mail = Site.Unique("m") + "@example.com";
		await Site.RegisterMember(new Browser(), mail, "secret7", "孙七");
		var b = new Browser();
		await b.Get("LoginPage.aspx");
		Assert.Contains("邮件地址或真实姓名出错", await b.Submit("Button1", ("getmail", mail), ("getname", "别人")));
		Assert.Contains("密码已成功发送到你的邮箱", await b.Submit("Button1", ("getmail", mail), ("getname", "孙七")));
		Assert.DoesNotContain("服务器出错", b.Page);
		Assert.Contains("您的密码：secret7", MailTo(mail));
	}

	[Fact]
	public async Task ChangedProfileIsWhatThePageShowsNext()
	{
		var b = await Site.Member();
		await b.Get("Registration.aspx");
		Assert.Contains("长安街1号", b.Page);
		Assert.Contains("资料已经成功修改", await b.Submit("Submit1", ("name", "李四"), ("sex", "FemaleOption"), ("addr", "人民路8号"), ("QqInput", "123456")));
		await b.Get("Registration.aspx");
		Assert.Contains("李四，修改您的资料", b.Page);
		Assert.Contains("value=\"人民路8号\"", b.Page);
		Assert.Contains("value=\"123456\"", b.Page);
		// The radio button must come back checked on a fresh load, so the stored value was read
		// back rather than kept in the form.
		Assert.Matches("value=\"FemaleOption\"[^>]*checked", b.Page);
	}

	[Fact]
	public async Task ProfilePageAndMemberAdminNeedTheirLogins()
	{
		var b = new Browser();
		await b.Get("Registration.aspx");
		// Without a login, each page redirects to the login page of its own area.
		Assert.EndsWith("/index.aspx", b.Url.AbsolutePath);
		await b.Get("manager/UserManager.aspx");
		Assert.EndsWith("/manager/index.aspx", b.Url.AbsolutePath);
	}

	[Fact]
	public async Task AdminDeletesAMemberWhoCanNoLongerLogIn()
	{
		var mail = Site.Unique("m") + "@example.com";
		await Site.RegisterMember(new Browser(), mail);
		var admin = await Site.Admin();
		await admin.Get("manager/UserManager.aspx");
		// The member list is paged, so it is turned to the page holding the address before that
		// row's delete link is posted back.
		await admin.PageTo(mail);
		await admin.PostBack(admin.Target(mail, "删除"));
		Assert.DoesNotContain(mail, admin.Page);
		var b = new Browser();
		await b.Get("LoginPage.aspx");
		// A deleted member is reported as unregistered, not as having a wrong password.
		Assert.Contains("你所填的邮件地址未注册", await b.Submit("ImageButton1", ("mail", mail), ("pasw", "secret1")));
	}
}
