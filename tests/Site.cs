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
}
