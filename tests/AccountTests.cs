/*
 * Exercises the public site over HTTP through the Site helper, and most tests start fresh Site
 * instances, each with its own cookie jar. Post keeps the reply's cookies, so the next call on the
 * same Site carries any session or sign-in the site set. Assertions compare the exact msg or
 * message text of the JSON replies, or whether the auth cookie is present. Two tests change rows
 * through Db.Exec: closing registration is undone in a finally, while the status changes touch
 * only the user that test registered.
 */
using System.Net;
using System.Text.Json;

// Some tests switch site-wide configs for a moment (closed registration), so no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CYMETIX.Tests;

/// <summary>The public site: registration, sign-in by password and SMS code, password reset, captcha, uploads, areas.</summary>
public class AccountTests
{
    /// <summary>
    /// The cookies are kept before the body is read, so a captcha or sign-in set by this call
    /// counts for the next one. JsonDocument.Parse throws if the reply is not JSON, which fails the
    /// test.
    /// </summary>
    static async Task<JsonElement> Post(Site site, string path, Dictionary<string, string> form)
    {
        var res = await site.Post(path, form);
        site.KeepCookies(res);
        return JsonDocument.Parse(await res.Content.ReadAsStringAsync()).RootElement;
    }

    static string Msg(JsonElement json) => json.GetProperty("msg").GetString()!;

    /// <summary>
    /// Only the presence of a CYMETIX_AUTH cookie for Site.Url is checked, not its value, so a
    /// refused sign-in that sets no such cookie reads as signed out.
    /// </summary>
    static bool SignedIn(Site site) => site.Cookies.GetCookies(new Uri(Site.Url)).Any(c => c.Name == "CYMETIX_AUTH");

    /// <summary>
    /// A bare HttpClient without cookies is used, so uploads need no session. The "test" sent as
    /// SaveFile appears as the folder in the returned URL, which UploadsAnImageUnderUpload checks.
    /// </summary>
    static async Task<JsonElement> Upload(string fileName, byte[] bytes)
    {
        var form = new MultipartFormDataContent { { new ByteArrayContent(bytes), "file", fileName }, { new StringContent("test"), "SaveFile" } };
        var res = await new HttpClient().PostAsync(Site.Url + "/Api/Common/UploadImg", form);
        return JsonDocument.Parse(await res.Content.ReadAsStringAsync()).RootElement;
    }

    [Fact]
    public async Task NewBuyerRegistersAndIsSignedIn()
    {
        var site = new Site();
        await site.Register();
        Assert.True(SignedIn(site));
        Assert.Equal(HttpStatusCode.OK, (await site.Get("/Api/Account/GetBuyAccountList")).StatusCode);
        // The same list answers OK to the registered session and a redirect to a Site that has no
        // cookies.
        Assert.Equal(HttpStatusCode.Redirect, (await new Site().Get("/Api/Account/GetBuyAccountList")).StatusCode);
    }

    [Fact]
    public async Task SignsInByPasswordAndBySmsCode()
    {
        var (name, mobile) = await new Site().Register();
        var site = new Site();
        Assert.Equal("登录成功!", Msg(await Post(site, "/Api/Account/UserLogin", new() { ["loginType"] = "1", ["userName"] = name, ["passWord"] = Site.Password })));
        Assert.True(SignedIn(site));
        site = new Site();   // the same field takes the mobile
        Assert.Equal("登录成功!", Msg(await Post(site, "/Api/Account/UserLogin", new() { ["loginType"] = "1", ["userName"] = mobile, ["passWord"] = Site.Password })));
        Assert.True(SignedIn(site));
        site = new Site();
        var sms = await site.SmsCode(mobile);
        Assert.Matches(@"验证码是\d{4}，", await new HttpClient().GetStringAsync($"{Site.OutsideUrl}/sms/list?mobile={mobile}"));   // the four digits the security forms take
        // loginType 2 signs in by mobile and SMS code, whereas loginType 1 above takes a password.
        Assert.Equal("登录成功!", Msg(await Post(site, "/Api/Account/UserLogin", new() { ["loginType"] = "2", ["mobile"] = mobile, ["smsCode"] = sms })));
        Assert.True(SignedIn(site));
    }

    [Fact]
    public async Task CaptchaImageIsAJpegWhoseCodeTheSessionKeeps()
    {
        var site = new Site();
        var res = await site.Get("/home/piccode");
        Assert.Equal("image/jpeg", res.Content.Headers.ContentType!.MediaType);
        // 0xFF 0xD8 is the JPEG start-of-image marker.
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, (await res.Content.ReadAsByteArrayAsync())[..2]);
        // A wrong code gets the "incorrect captcha" reply rather than the "enter the captcha" one
        // that a missing picCode gets.
        Assert.Equal("图形验证码不正确", Msg(await Post(site, "/Api/Account/ForgotPassWord", new() { ["picCode"] = "-" })));
    }

    [Fact]
    public async Task UploadsAnImageUnderUpload()
    {
        var json = await Upload("a.png", [0x89, 0x50, 0x4E, 0x47]);
        Assert.Equal(0, json.GetProperty("error").GetInt32());
        var url = json.GetProperty("url").GetString()!;
        // The folder after /Upload/test/ is today's local date as eight digits, year then month
        // then day.
        Assert.StartsWith($"/Upload/test/{DateTime.Now:yyyyMMdd}/", url);
        Assert.Equal(HttpStatusCode.OK, (await new Site().Get(url)).StatusCode);
        // up to the action's own 5,000,000 bytes the host lets it through; above, the action answers
        Assert.Equal(0, (await Upload("big.png", new byte[4_500_000])).GetProperty("error").GetInt32());
        Assert.Equal("上传文件大小超过限制", (await Upload("huge.png", new byte[6_000_000])).GetProperty("message").GetString());
    }

    [Fact]
    public async Task ListsProvincesAndTheAreasUnderOne()
    {
        var site = new Site();
        var provinces = (await site.Json("/Api/Common/GetProvince")).GetProperty("Data").EnumerateArray().ToList();
        Assert.Contains(provinces, p => p.GetProperty("Name").GetString() == "浙江省");
        Assert.All(provinces, p => Assert.Equal(1, p.GetProperty("LevelType").GetInt32()));
        var cities = (await site.Json("/Api/Common/GetArea", new() { ["upid"] = "330000" })).EnumerateArray();
        // Assert.Equal on the sequence requires exactly this one city name, not merely that it
        // appears.
        Assert.Equal(["杭州市"], cities.Select(c => c.GetProperty("Name").GetString()));
    }

    [Fact]
    public async Task RegistrationRefusesTakenNamesAndMobilesWrongSmsShortPasswordsAndClosedRegistration()
    {
        var site = new Site();
        var (name, mobile) = await site.Register();
        // An eight-digit n makes "137" + n an eleven-digit mobile and "v" + n a fresh login name,
        // so only the field under test is refused.
        var n = Random.Shared.Next(10000000, 99999999);
        Dictionary<string, string> Form(string loginName, string mob, string sms, string pwd = Site.Password) =>
            new() { ["loginName"] = loginName, ["mobile"] = mob, ["smsCode"] = sms, ["passWord"] = pwd, ["roleType"] = "1", ["specialRegister"] = "1" };
        // The SMS code is empty here, so the taken name must be refused before the code is
        // checked.
        Assert.Equal("用户名已经存在!", Msg(await Post(site, "/Api/Account/UserReg", Form(name, "137" + n, ""))));
        Assert.Equal("手机号已经存在!", Msg(await Post(site, "/Api/Account/UserReg", Form("v" + n, mobile, ""))));
        Assert.Equal("短信验证码不正确!", Msg(await Post(site, "/Api/Account/UserReg", Form("v" + n, "137" + n, "000000"))));
        // A real code for the new mobile is fetched so that only the five-character password, one
        // below the minimum of six, is at fault.
        Assert.Equal("密码长度应在6至18位之间!", Msg(await Post(site, "/Api/Account/UserReg", Form("v" + n, "137" + n, await site.SmsCode("137" + n), "12345"))));
        // This form carries neither specialRegister nor picCode, and that brings the captcha
        // demand that Form's specialRegister=1 avoids.
        Assert.Equal("请输入图形验证码", Msg(await Post(site, "/Api/Account/UserReg", new() { ["loginName"] = "v" + n })));
        // ConfigValue '2' closes registration, and the finally puts back '1' even when the
        // assertion fails, so later tests can still register.
        Db.Exec("update CYMETIX_SysConfig set ConfigValue='2' where ConfigKey='user_reg_status'");
        try
        {
            Assert.Equal("抱歉平台已经关闭注册!", Msg(await Post(site, "/Api/Account/UserReg", Form("v" + n, "137" + n, await site.SmsCode("137" + n)))));
        }
        finally
        {
            Db.Exec("update CYMETIX_SysConfig set ConfigValue='1' where ConfigKey='user_reg_status'");
        }
    }

    [Fact]
    public async Task SignInRefusesWrongPasswordsAndCodesUnreviewedLimitedAndOtherRoles()
    {
        var (name, mobile) = await new Site().Register();
        var site = new Site();
        Dictionary<string, string> Form(string pwd = Site.Password, string role = "") => new() { ["loginType"] = "1", ["userName"] = name, ["passWord"] = pwd, ["roleType"] = role };
        Assert.Equal("用户名或者密码错误!", Msg(await Post(site, "/Api/Account/UserLogin", Form("secret2"))));
        Assert.Equal("短信验证码不正确!", Msg(await Post(site, "/Api/Account/UserLogin", new() { ["loginType"] = "2", ["mobile"] = mobile, ["smsCode"] = "000000" })));
        // Asking for role 2 is refused for this user with the "only merchants may sign in"
        // message.
        Assert.Equal("抱歉，只有商家才可以登录！", Msg(await Post(site, "/Api/Account/UserLogin", Form(role: "2"))));
        // $n binds the name as a parameter, and Status=2 leaves the account unreviewed for the
        // next sign-in.
        Db.Exec("update CYMETIX_UserInfo set Status=2 where LoginName=$n", ("$n", name));
        Assert.Equal("您的帐号还未审核通过！", Msg(await Post(site, "/Api/Account/UserLogin", Form())));
        Db.Exec("update CYMETIX_UserInfo set Status=1, LimitLogin=1 where LoginName=$n", ("$n", name));
        Assert.Equal("您的帐号已经被限制登录！", Msg(await Post(site, "/Api/Account/UserLogin", Form())));
        // None of the refused attempts left an auth cookie on this Site.
        Assert.False(SignedIn(site));
        // The same valid form posted with ajax: false gets a page holding the "sign-in error" text
        // instead of the usual JSON.
        var plain = await site.Post("/Api/Account/UserLogin", Form(), ajax: false);
        Assert.Contains("登录异常!", await plain.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task ForgotPasswordAsksForTheCaptchaFirst()
    {
        var site = new Site();
        Assert.Equal("请输入图形验证码", Msg(await Post(site, "/Api/Account/ForgotPassWord", new() { ["mobile"] = "13900000000" })));
        // no captcha drawn in this session yet
        Assert.Equal("图形验证码不正确", Msg(await Post(site, "/Api/Account/ForgotPassWord", new() { ["mobile"] = "13900000000", ["picCode"] = "0000" })));
        Assert.Equal("图形验证码不正确", Msg(await Post(site, "/Api/Account/UserReg", new() { ["loginName"] = "nobody", ["picCode"] = "0000" })));
        // Drawing a captcha puts a code in the session, but "0000" still does not match it.
        await site.Get("/home/piccode");
        Assert.Equal("图形验证码不正确", Msg(await Post(site, "/Api/Account/ForgotPassWord", new() { ["mobile"] = "13900000000", ["picCode"] = "0000" })));
        // GetSmsCode answers with a full-width exclamation mark, unlike the other captcha replies.
        Assert.Equal("图形验证码不正确！", Msg(await Post(site, "/Api/Common/GetSmsCode", new() { ["mobile"] = "13900000000", ["picCode"] = "0000" })));
    }

    [Fact]
    public async Task UploadRefusesOtherFileTypesAndNoFile()
    {
        Assert.Equal("上传文件扩展名是不允许的扩展名", (await Upload("a.txt", [0x41])).GetProperty("message").GetString());
        // A form with no file part at all gets the "please choose a file" text.
        var res = await new HttpClient().PostAsync(Site.Url + "/Api/Common/UploadImg", new FormUrlEncodedContent([]));
        Assert.Contains("请选择文件", await res.Content.ReadAsStringAsync());
    }
}
