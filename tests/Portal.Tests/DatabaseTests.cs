/*
 * Checks two things the site keeps in its database, through its own pages: the home page visitor
 * counter and the seeded admin account's password. The password test puts the password back to its
 * starting value at its end, so later logins with the default credentials keep working.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Portal.Tests;

public class DatabaseTests
{
	/// <summary>
	/// Reads the number out of the visitor sentence; if the page lacks it, the group value is ""
	/// and int.Parse throws FormatException.
	/// </summary>
	static int Visitors(string page) => int.Parse(Regex.Match(page, @"您是第 (\d+) 位访客").Groups[1].Value);

	[Fact]
	public async Task HomePageOpensAndCountsNewVisitorsOnce()
	{
		var first = new Browser();
		int before = Visitors(await first.Get("index.aspx"));
		Assert.Contains("推荐配置", first.Page);
		Assert.Equal(before, Visitors(await first.Get("index.aspx")));
		Assert.Equal(before + 1, Visitors(await new Browser().Get("index.aspx")));
	}

	[Fact]
	public async Task AdminLogsInWithTheSeededAccountAndChangesThePassword()
	{
		var admin = new Browser();
		await admin.Get("manager/index.aspx");
		Assert.Contains("用户名或密码错误", await admin.Submit("Button1", ("TextBox1", "admin"), ("TextBox2", "wrong")));
		Assert.Contains("登陆成功", await admin.Submit("Button1", ("TextBox1", "admin"), ("TextBox2", "admin")));
		Assert.Contains("密码已修改", await admin.Submit("Button2", ("TextBox3", "secret2")));
		Assert.Contains("用户名或密码错误", await admin.Submit("Button1", ("TextBox1", "admin"), ("TextBox2", "admin")));
		Assert.Contains("登陆成功", await admin.Submit("Button1", ("TextBox1", "admin"), ("TextBox2", "secret2")));
		Assert.Contains("密码已修改", await admin.Submit("Button2", ("TextBox3", "admin")));
	}
}
