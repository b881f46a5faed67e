/*
 * Fetches the running site's home page anonymously and checks it answers OK with the expected
 * template text.
 */
using System.Net;

namespace CYMETIX.Tests;

public class PublicSiteTests
{
    [Fact]
    public async Task HomePageShowsTheTemplate()
    {
        // A fresh Site has no cookies and follows no redirects, so a redirect fails the OK check.
        var res = await new Site().Get("/");
        Assert.Equal(HttpStatusCode.OK, res.StatusCode);
        Assert.Contains("首页模版2", await res.Content.ReadAsStringAsync());
    }
}
