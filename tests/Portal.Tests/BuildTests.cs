/*
 * Fetches start.aspx and checks that it is a rendered WebForms page with view state, the
 * start1.aspx link and the registration text, served with a utf-8 charset.
 */
using Xunit;

namespace Portal.Tests;

public class BuildTests
{
	[Fact]
	public async Task StartPageIsServedThroughTheWholeChainAsUtf8()
	{
		var page = await new Browser().Get("start.aspx");
		Assert.Contains("__VIEWSTATE", page);
		Assert.Contains("href=\"start1.aspx\"", page);
		Assert.Contains("商户注册", page);
		var response = await new HttpClient().GetAsync(new Uri(Browser.Site, "start.aspx"));
		Assert.Equal("utf-8", response.Content.Headers.ContentType.CharSet);
	}
}
