using Xunit;

namespace Portal.Tests;

public class BuildTests
{
	[Fact]
	public async Task StartPageIsServedThroughTheWholeChain()
	{
		var page = await new Browser().Get("start.aspx");
		Assert.Contains("__VIEWSTATE", page);
		Assert.Contains("href=\"start1.aspx\"", page);
	}
}
