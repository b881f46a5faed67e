/*
 * Exercises the GalbeNor administration area through the Site helper. SignIn posts the login form,
 * keeps the reply's cookies and returns a Site that carries that session, with the admin account
 * as default and the locked and viewer accounts used for refusals and menu rights. Data fetches a
 * JSON reply, requires code 0 and hands back its data member. The other tests check counters,
 * chart series, news lists, redirects and the licence page.
 */
using System.Net;
using System.Text.Json;

namespace CYMETIX.Tests;

/// <summary>The administrators' area GalbeNor, signed in as the seed's administrators (sql/seed.sql).</summary>
public class AdminTests
{
    /// <summary>
    /// The "unauthorised" text the site shows in place of its pages for a domain that has no
    /// licence.
    /// </summary>
    const string Licence = "未授权";

    static async Task<Site> SignIn(string user = "admin", string password = "admin123")
    {
        var site = new Site();
        var res = await site.Post("/GalbeNor/Home/Login", new() { ["username"] = user, ["password"] = password });
        site.KeepCookies(res);
        // This matches the raw JSON text, so the reply must write "success":true with no space
        // after the colon.
        Assert.Contains("\"success\":true", await res.Content.ReadAsStringAsync());
        return site;
    }

    static async Task<JsonElement> Data(Site site, string path)
    {
        var json = await site.GetJson(path);
        Assert.Equal(0, json.GetProperty("code").GetInt32());
        return json.GetProperty("data");
    }

    static int[] Ints(JsonElement e) => e.EnumerateArray().Select(x => x.GetInt32()).ToArray();

    [Fact]
    public async Task AdminSignsInAndConsoleShowsTheCounts()
    {
        var html = await (await SignIn()).GetText("/GalbeNor/home/console");
        foreach (var id in new[] { "TotalBuyCount", "TotalSellCount", "TotalTaskCount", "TotalOrderCount", "DsUserCount", "DsBuyUserCount",
            "DsShopCount", "DsWithdrawAccountCount", "DsTaskMoneyCount", "DsComplaintsCount", "TaskMoneyJdl" })
            Assert.Matches($"id=\"{id}\">[0-9.]+<", html);
    }

    [Fact]
    public async Task ChartsCoverSevenDaysOldestFirstAndThePlatforms()
    {
        var site = await SignIn();
        // i runs from 0 to 6, so the first day is six days ago and the last is today, oldest
        // first.
        var days = Enumerable.Range(0, 7).Select(i => DateTime.Now.AddDays(i - 6).ToString("yyyy-MM-dd")).ToArray();
        var orders = await Data(site, "/GalbeNor/Home/GetTaskOrderStatis");
        var regs = await Data(site, "/GalbeNor/Home/GetRegUserCountStatis");
        foreach (var (data, a, b) in new[] { (orders, "taskData", "orderData"), (regs, "buyData", "sellData") })
        {
            Assert.Equal(days, data.GetProperty("daysData").EnumerateArray().Select(x => x.GetString()).ToArray());
            Assert.Equal(7, Ints(data.GetProperty(a)).Length);
            Assert.Equal(7, Ints(data.GetProperty(b)).Length);
        }
        var plat = await Data(site, "/GalbeNor/Home/GetTaskPlatStatis");
        // Both the names and their order must match exactly.
        Assert.Equal(new[] { "淘宝/天猫", "京东", "拼多多" }, plat.EnumerateArray().Select(x => x.GetProperty("name").GetString()).ToArray());
        Assert.All(plat.EnumerateArray(), x => Assert.True(x.GetProperty("value").GetInt32() >= 0));
    }

    [Fact]
    public async Task NewsListShowsTheNewestFourOfAllTypesOrOfOne()
    {
        var site = await SignIn();
        var all = JsonDocument.Parse(await site.GetText("/GalbeNor/Home/GetNewsList")).RootElement;
        Assert.True(all.GetProperty("count").GetInt32() >= 3);
        // Across all types there must be at least three items, and no more than the newest four
        // are returned.
        Assert.InRange(all.GetProperty("data").GetArrayLength(), 3, 4);
        var notices = JsonDocument.Parse(await site.GetText("/GalbeNor/Home/GetNewsList?Type=3")).RootElement;
        // For a single type the count equals the number of items returned.
        Assert.Equal(notices.GetProperty("count").GetInt32(), notices.GetProperty("data").GetArrayLength());
        Assert.All(notices.GetProperty("data").EnumerateArray(), n => Assert.Equal("平台公告", n.GetProperty("Type").GetString()));
        Assert.Contains(notices.GetProperty("data").EnumerateArray(), n => n.GetProperty("Title").GetString() == "欢迎使用CYMETIX");
    }

    [Fact]
    public async Task SignInRefusesWrongPasswordLockedAdminAndPlainPosts()
    {
        var site = new Site();
        foreach (var (user, password, ajax, msg) in new[] { ("admin", "nope", true, "用户名或者密码错误!"), ("locked", "locked123", true, "您的账号已被冻结!"),
            ("admin", "admin123", false, "异常!") })
        {
            var res = await site.Post("/GalbeNor/Home/Login", new() { ["username"] = user, ["password"] = password }, ajax);
            var json = JsonDocument.Parse(await res.Content.ReadAsStringAsync()).RootElement;
            Assert.False(json.GetProperty("success").GetBoolean());
            Assert.Equal(msg, json.GetProperty("msg").GetString());
            // TryGetValues gives no headers when none exist, so the check then runs over an empty
            // set.
            Assert.DoesNotContain(res.Headers.TryGetValues("Set-Cookie", out var c) ? c : [], h => h.StartsWith("CYMETIX_AUTH="));
        }
    }

    [Fact]
    public async Task AnonymousAndSignedOutRequestsGoToTheLoginPage()
    {
        var site = await SignIn();
        var logout = await site.Get("/GalbeNor/Home/LogOut");
        Assert.Equal(HttpStatusCode.Redirect, logout.StatusCode);
        // The Location is compared as the exact original string, so the lowercase "login" here
        // differs from the "Login" expected below.
        Assert.Equal("/GalbeNor/Home/login", logout.Headers.Location!.OriginalString);
        // Both the signed-out Site and one that never signed in must be redirected.
        foreach (var s in new[] { site, new Site() })
            foreach (var path in new[] { "/GalbeNor/Home/Console", "/GalbeNor/Home/Index", "/GalbeNor/Home/GetNewsList" })
            {
                var res = await s.Get(path);
                Assert.Equal(HttpStatusCode.Redirect, res.StatusCode);
                Assert.Equal("/GalbeNor/home/Login", res.Headers.Location!.OriginalString);
            }
    }

    [Fact]
    public async Task RoleWithoutTheMenuGetsTheErrorPage()
    {
        var viewer = await SignIn("viewer", "viewer123");
        Assert.Contains("TotalBuyCount", await viewer.GetText("/GalbeNor/Home/Console"));
        var denied = await viewer.GetText("/GalbeNor/Home/GetNewsList");
        // The viewer reaches the console but gets the "no access" page for the news list, and the
        // page lacks the "load complete" text that a rendered list holds.
        Assert.Contains("无权访问", denied);
        Assert.DoesNotContain("加载完成", denied);
    }

    [Fact]
    public async Task UnlicensedDomainGetsTheLicenceTextInsteadOfIndexAndLogin()
    {
        var login = await new Site().Get("/GalbeNor/Home/Login");
        Assert.Equal("utf-8", login.Content.Headers.ContentType!.CharSet, ignoreCase: true);   // so a browser reads it
        Assert.Contains(Licence, await login.Content.ReadAsStringAsync());
        // Even with a signed-in admin, Index shows the licence text instead of the frame page.
        var index = await (await SignIn()).GetText("/GalbeNor/Home/Index");
        Assert.Contains(Licence, index);
        Assert.DoesNotContain("<iframe", index);
    }
}
