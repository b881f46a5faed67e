using System.Net;
using System.Text.Json;

namespace CYMETIX.Tests;

/// <summary>A browser of the running site: its own cookies, AJAX calls marked as a browser's jQuery marks them.</summary>
public class Site
{
    public static readonly string Url = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080";
    public readonly CookieContainer Cookies = new();
    readonly HttpClient http;

    public Site()
    {
        http = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = false })
        { BaseAddress = new Uri(Url), Timeout = TimeSpan.FromSeconds(120) };
    }

    public Task<HttpResponseMessage> Get(string path) => http.GetAsync(path);

    public async Task<string> GetText(string path)
    {
        var res = await http.GetAsync(path);
        Assert.Equal(HttpStatusCode.OK, res.StatusCode);
        return await res.Content.ReadAsStringAsync();
    }

    public async Task<HttpResponseMessage> Post(string path, Dictionary<string, string> form, bool ajax = true)
    {
        var req = new HttpRequestMessage(HttpMethod.Post, path) { Content = new FormUrlEncodedContent(form) };
        if (ajax) req.Headers.Add("X-Requested-With", "XMLHttpRequest");
        return await http.SendAsync(req);
    }

    /// <summary>Posts by AJAX and reads the JSON answer.</summary>
    public async Task<JsonElement> Json(string path, Dictionary<string, string>? form = null)
    {
        var res = await Post(path, form ?? new());
        var text = await res.Content.ReadAsStringAsync();
        Assert.True(res.StatusCode == HttpStatusCode.OK, $"{path}: {(int)res.StatusCode} {text}");
        return JsonDocument.Parse(text).RootElement;
    }

    /// <summary>
    /// Keeps the cookies of a response as a browser does: Mono writes the forms cookie with an empty "domain=",
    /// which browsers ignore (RFC 6265 5.2.3) but CookieContainer refuses together with the cookie.
    /// </summary>
    public void KeepCookies(HttpResponseMessage res)
    {
        foreach (var h in res.Headers.TryGetValues("Set-Cookie", out var v) ? v : [])
            Cookies.SetCookies(res.RequestMessage!.RequestUri!, System.Text.RegularExpressions.Regex.Replace(h, @";\s*domain=\s*(?=;|$)", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase));
    }

    public static readonly string OutsideUrl = Environment.GetEnvironmentVariable("OUTSIDE_URL") ?? "http://127.0.0.1:14340";

    /// <summary>Runs SQL on the site's SQLite file (SITE_DB) for what no page sets: site configs, reviews, limits.</summary>
    public static void Sql(string sql)
    {
        using var db = new Microsoft.Data.Sqlite.SqliteConnection("Data Source=" + (Environment.GetEnvironmentVariable("SITE_DB")
            ?? Path.Combine(AppContext.BaseDirectory, "../../../../.run/cymetix.sqlite")));
        db.Open();
        using var cmd = db.CreateCommand();
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
    }

    /// <summary>Has an SMS code sent to the mobile (captcha skipped by special=true) and reads it from the SMS stand-in.</summary>
    public async Task<string> SmsCode(string mobile)
    {
        Assert.Equal("0", (await Json("/Api/Common/GetSmsCode", new() { ["mobile"] = mobile, ["special"] = "true" })).GetProperty("code").GetString());
        var texts = await new HttpClient().GetStringAsync($"{OutsideUrl}/sms/list?mobile={mobile}");
        return System.Text.RegularExpressions.Regex.Match(texts.Split('\n').Last(), @"\d{6}").Value;
    }

    /// <summary>Registers a new buyer with a fresh name and mobile (captcha skipped by specialRegister), keeping its cookie.</summary>
    public async Task<(string Name, string Mobile)> Register()
    {
        var n = Random.Shared.Next(10000000, 99999999);
        var (name, mobile) = ("u" + n, "139" + n);
        var res = await Post("/Api/Account/UserReg", new() { ["loginName"] = name, ["mobile"] = mobile, ["smsCode"] = await SmsCode(mobile),
            ["passWord"] = "secret1", ["roleType"] = "1", ["specialRegister"] = "1" });
        KeepCookies(res);
        Assert.Contains("\"code\":0", await res.Content.ReadAsStringAsync());
        return (name, mobile);
    }
}
