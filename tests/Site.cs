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

    /// <summary>Gets a page that answers JSON and reads it.</summary>
    public async Task<JsonElement> GetJson(string path) => JsonDocument.Parse(await GetText(path)).RootElement;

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

    /// <summary>Has an SMS code sent to the mobile (captcha skipped by special=true) and reads it from the SMS stand-in.</summary>
    public async Task<string> SmsCode(string mobile)
    {
        Assert.Equal("0", (await Json("/Api/Common/GetSmsCode", new() { ["mobile"] = mobile, ["special"] = "true" })).GetProperty("code").GetString());
        var texts = await new HttpClient().GetStringAsync($"{OutsideUrl}/sms/list?mobile={mobile}");
        return System.Text.RegularExpressions.Regex.Match(texts.Split('\n').Last(), @"\d{4}").Value;
    }

    public const string Password = "pass123";

    /// <summary>Registers a new member (role 1 buyer, 2 merchant) with a fresh name and mobile through /Api/Account/UserReg
    /// (captcha skipped by specialRegister), keeping its cookie.</summary>
    public async Task<(string Name, string Mobile)> Register(int role = 1, string refereeCode = "")
    {
        var n = Random.Shared.Next(10000000, 99999999);
        var (name, mobile) = ("u" + n, "139" + n);
        var res = await Post("/Api/Account/UserReg", new() { ["loginName"] = name, ["mobile"] = mobile, ["smsCode"] = await SmsCode(mobile),
            ["passWord"] = Password, ["RoleType"] = role.ToString(), ["specialRegister"] = "1", ["refereeCode"] = refereeCode });
        KeepCookies(res);
        Assert.Contains("\"code\":0", await res.Content.ReadAsStringAsync());
        return (name, mobile);
    }
}

/// <summary>Members made through the site, and the data steps that no page of the site does (audits).</summary>
public static class Members
{
    /// <summary>Registers a member through the site and returns its signed-in browser and name.</summary>
    public static async Task<(Site Site, string Name)> Register(int role = 1, string refereeCode = "")
    {
        var site = new Site();
        var (name, _) = await site.Register(role, refereeCode);
        return (site, name);
    }

    public static int UserId(string name) => Convert.ToInt32(Db.Scalar("select Id from CYMETIX_UserInfo where LoginName=$n", ("$n", name)));

    /// <summary>Credits a member through the signed payment callback, as the payment gateway does.</summary>
    public static async Task<string> Recharge(int userId, string money, string tradeNo, string? sign = null)
    {
        sign ??= Md5("10000" + "cymetix-recharge-key" + tradeNo + money + userId + "memo").ToUpper();
        var res = await new Site().Post("/Member/Wealth/PayCallback", new() { ["tradeNo"] = tradeNo, ["Money"] = money, ["title"] = userId.ToString(), ["memo"] = "memo", ["Sign"] = sign }, false);
        return await res.Content.ReadAsStringAsync();
    }

    static string Md5(string s) => Convert.ToHexString(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(s))).ToLower();
}

/// <summary>The stand-in's SQLite file, for the audits no page does (SITE_DB, else .run/test.sqlite of the repository).</summary>
public static class Db
{
    static string FilePath()
    {
        var env = Environment.GetEnvironmentVariable("SITE_DB");
        if (!string.IsNullOrEmpty(env)) return env;
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "site.sh"))) dir = dir.Parent!;
        return Path.Combine(dir.FullName, ".run", "test.sqlite");
    }

    public static object? Scalar(string sql, params (string Name, object Value)[] args)
    {
        using var con = new Microsoft.Data.Sqlite.SqliteConnection("Data Source=" + FilePath() + ";Default Timeout=30");
        con.Open();
        var cmd = con.CreateCommand();
        cmd.CommandText = sql;
        foreach (var a in args) cmd.Parameters.AddWithValue(a.Name, a.Value);
        return cmd.ExecuteScalar();
    }

    /// <summary>Runs a statement for what no page sets: site configs, reviews, limits.</summary>
    public static void Exec(string sql, params (string Name, object Value)[] args) => Scalar(sql, args);
}
