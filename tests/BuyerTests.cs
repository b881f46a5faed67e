using System.Net;
using System.Text.Json;

namespace CYMETIX.Tests;

/// <summary>The member area as a buyer (role Shokey): one test a job, then the rules the actions check.</summary>
public class BuyerTests
{
    static int Code(JsonElement e) => e.GetProperty("code").GetInt32();
    static async Task<JsonElement> Get(Site site, string path)
    {
        var text = await site.GetText(path);
        return JsonDocument.Parse(text).RootElement;
    }

    [Fact]
    public async Task DashboardFrameAndLogout()
    {
        var (site, name) = await Members.Register();
        var page = await site.GetText("/Member/Home/Index");
        Assert.Contains("试客中心", page);
        Assert.Contains(name, page);
        Assert.Contains("任务大厅", page);
        Assert.Contains("版权所有", page);
        var chart = await Get(site, "/Member/Home/GetTaskOrderMoneyStatis");
        Assert.Equal(30, chart.GetProperty("data").GetProperty("daysData").GetArrayLength());
        Assert.Equal(30, chart.GetProperty("data").GetProperty("orderMoneyData").GetArrayLength());

        // a merchant's page sends the buyer to log in; after logout the member pages do too
        var other = await site.Get("/Member/Wealth/CostList");
        Assert.Equal(HttpStatusCode.Redirect, other.StatusCode);
        Assert.Equal("/Account/Login", other.Headers.Location!.OriginalString);
        Assert.Equal(HttpStatusCode.Redirect, (await site.Get("/Member/Home/Logout")).StatusCode);
        Assert.Equal("/Account/Login", (await site.Get("/Member/Home/Index")).Headers.Location!.OriginalString);
    }

    [Fact]
    public async Task BuyAccounts()
    {
        var (site, _) = await Members.Register();
        Assert.Contains("淘宝", await site.GetText("/Member/Account/BuyList?plat=TaoBao"));
        Assert.Contains("淘宝用户信息截图", await site.GetText("/Member/Account/BuyEdit?plat=TaoBao"));
        var add = await site.Json("/Api/Account/BuyAccountEdit", new() { ["Id"] = "0", ["PlatformId"] = "1", ["Account"] = "tb" + DateTime.Now.Ticks, ["Sex"] = "1", ["Ages"] = "2", ["AccountLevel"] = "3", ["GoodsName"] = "张三", ["GoodsTel"] = "13800000000", ["GoodsProvince"] = "浙江省", ["GoodsCity"] = "杭州市", ["GoodsArea"] = "西湖区", ["GoodsAddress"] = "文三路1号", ["TbUserInfo"] = "/Upload/a.png" });
        Assert.Equal(0, Code(add));
        var list = await Get(site, "/Api/Account/GetBuyAccountList?platformId=1&page=1&limit=10");
        Assert.Equal(1, list.GetProperty("count").GetInt32());
        var row = list.GetProperty("list")[0];
        Assert.Equal("待审核", row.GetProperty("State").GetString());
        var id = row.GetProperty("Id").GetInt32();
        Assert.Contains("/Upload/a.png", await site.GetText("/Member/Account/BuyEdit?plat=TaoBao&id=" + id));

        // another buyer cannot open it; an unknown platform goes back to the dashboard
        var (other, _) = await Members.Register();
        Assert.Equal(HttpStatusCode.BadRequest, (await other.Get("/Member/Account/BuyEdit?plat=TaoBao&id=" + id)).StatusCode);
        Assert.Equal("/Member/Home/Index", (await other.Get("/Member/Account/BuyList?plat=Nope")).Headers.Location!.OriginalString);
    }

    [Fact]
    public async Task InvitationAndSpreadList()
    {
        var (site, _) = await Members.Register();
        Assert.Contains("推广赚钱", await site.GetText("/Member/User/Invitation"));
        var url = (await Get(site, "/Member/User/GetSpreadCode")).GetProperty("spreadUrl").GetString()!;
        Assert.Contains("/Account/register?role=1&i=", url);
        var (_, friend) = await Members.Register(1, url[(url.IndexOf("&i=") + 3)..]);
        var list = await Get(site, "/Api/User/GetSpreadList?page=1&limit=10");
        Assert.Equal(1, list.GetProperty("count").GetInt32());
        Assert.Equal(friend, list.GetProperty("list")[0].GetProperty("SpreadUserName").GetString());
    }

    [Fact]
    public async Task MessagesAndAllRead()
    {
        var (site, _) = await Members.Register();
        Assert.Contains("站内消息", await site.GetText("/Member/Message/Index"));
        var unread = await Get(site, "/Api/Message/GetList?State=0&page=1&limit=10");
        Assert.Equal(1, unread.GetProperty("count").GetInt32());
        Assert.Equal("未读", unread.GetProperty("list")[0].GetProperty("State").GetString());
        Assert.Equal(0, (await Get(site, "/Api/Message/GetList?State=1")).GetProperty("count").GetInt32());
        Assert.Equal(0, Code(await site.Json("/Api/Message/AllRead")));
        Assert.Equal(0, (await Get(site, "/Api/Message/GetList?State=0")).GetProperty("count").GetInt32());
        Assert.Equal(1, (await Get(site, "/Api/Message/GetList?State=1")).GetProperty("count").GetInt32());
    }

    [Fact]
    public async Task ProfileAndSecurity()
    {
        var (site, name) = await Members.Register();
        Assert.Contains(name, await site.GetText("/Member/User/Index"));
        var saved = await site.Json("/Api/User/UpdataInfo", new() { ["Email"] = "a@b.c", ["QQ"] = "123456", ["HeadPic"] = "/Upload/h.png" });
        Assert.True(saved.GetProperty("IsSuccess").GetBoolean());
        Assert.Contains("a@b.c", await site.GetText("/Member/User/Index"));
        var notAjax = await site.Post("/Api/User/UpdataInfo", new() { ["Email"] = "x@y.z" }, false);
        Assert.Contains("参数错误", await notAjax.Content.ReadAsStringAsync());

        Assert.Contains("账户安全", await site.GetText("/Member/User/Security"));
        var pic = await site.Get("/Member/User/PicCode");
        Assert.Equal("image/jpeg", pic.Content.Headers.ContentType!.MediaType);
        Assert.Equal(2, Code(await site.Json("/Api/User/SetScPwd", new() { ["privatePassWord"] = "safe123", ["smsCode"] = "1", ["picCode"] = "" })));
        Assert.Equal(2, Code(await site.Json("/Api/User/SetScPwd", new() { ["privatePassWord"] = "safe123", ["smsCode"] = "1", ["picCode"] = "wrong" })));
        Assert.Equal(2, Code(await site.Json("/Api/User/SetPwd", new() { ["passWord"] = "bad", ["passWordNew"] = "pass456" })));
        Assert.Equal(1, Code(await site.Json("/Api/User/SetPwd", new() { ["passWord"] = "pass123", ["passWordNew"] = " " })));
        Assert.Equal(0, Code(await site.Json("/Api/User/SetPwd", new() { ["passWord"] = "pass123", ["passWordNew"] = "pass456" })));
    }

    [Fact]
    public async Task RechargeByCallbackAndLogs()
    {
        var (site, name) = await Members.Register();
        var userId = Members.UserId(name);
        Assert.Contains("支付宝", await site.GetText("/Member/Wealth/RechargePay"));
        Assert.True((await Get(site, "/Member/Wealth/CreateQRCode?money=100")).GetProperty("suc").GetBoolean());

        var trade = "T" + DateTime.Now.Ticks;
        Assert.Equal("IncorrectOrder", await Members.Recharge(userId, "100.00", trade, "BAD"));
        Assert.Equal("Success", await Members.Recharge(userId, "100.00", trade));
        Assert.Equal("Success", await Members.Recharge(userId, "100.00", trade));   // the same trade is credited once
        Assert.Equal("Success", await Members.Recharge(userId, "20.50", trade + "b"));

        Assert.Contains("120.50", await site.GetText("/Member/Wealth/RechargeList"));
        var recharges = await Get(site, "/Member/Wealth/GetRechargeList?page=1&limit=10");
        Assert.Equal(2, recharges.GetProperty("count").GetInt32());
        Assert.Equal(1, (await Get(site, "/Member/Wealth/GetRechargeList?TradeNo=" + trade)).GetProperty("count").GetInt32());
        Assert.Equal(1, (await Get(site, "/Member/Wealth/GetRechargeList?limit=1")).GetProperty("list").GetArrayLength());

        Assert.Contains("120.50", await site.GetText("/Member/Wealth/OperateLog"));
        Assert.Equal(2, (await Get(site, "/Api/Wealth/GetOperateList?type=2")).GetProperty("count").GetInt32());
        Assert.Equal(0, (await Get(site, "/Api/Wealth/GetOperateList?type=1")).GetProperty("count").GetInt32());
        Assert.Contains("积分明细", await site.GetText("/Member/Wealth/PointList"));
        Assert.Equal(0, (await Get(site, "/Api/Wealth/GetPointList")).GetProperty("count").GetInt32());
    }

    [Fact]
    public async Task WithdrawToAnAuditedAccount()
    {
        var (site, name) = await Members.Register();
        var userId = Members.UserId(name);
        Assert.Equal("Success", await Members.Recharge(userId, "200.00", "W" + DateTime.Now.Ticks));
        Assert.Contains("中国工商银行", (await site.GetText("/Member/Account/GetBankNameList")));
        Assert.Contains("提现账户", await site.GetText("/Member/Account/WithdrawAccList"));
        Assert.Contains("WithdrawAccEdit", await site.GetText("/Member/Account/WithdrawAccEdit"));
        var acc = await site.Json("/Api/Account/WithdrawAccEdit", new() { ["Id"] = "0", ["RealName"] = "张三", ["BankName"] = "1", ["BankAccount"] = "6222000011112222", ["ZfbAccount"] = "zs@alipay.test", ["WxAccount"] = "" });
        Assert.Equal(0, Code(acc));
        Assert.Equal(2, Code(await site.Json("/Api/Wealth/Withdraw", new() { ["wAccountType"] = "2", ["wMoney"] = "50" })));   // not yet audited
        Db.Scalar("update CYMETIX_WithdrawAccount set State=1 where UserId=$u", ("$u", userId));
        Assert.Contains("zs@alipay.test", await site.GetText("/Member/Wealth/Withdraw"));

        Assert.Equal(1, Code(await site.Json("/Api/Wealth/Withdraw", new() { ["wAccountType"] = "2", ["wMoney"] = "0" })));
        Assert.Equal(4, Code(await site.Json("/Api/Wealth/Withdraw", new() { ["wAccountType"] = "2", ["wMoney"] = "300" })));
        Assert.Equal(0, Code(await site.Json("/Api/Wealth/Withdraw", new() { ["wAccountType"] = "2", ["wMoney"] = "50" })));

        var list = await Get(site, "/Api/Wealth/GetWithdrawList?page=1&limit=10");
        Assert.Equal(1, list.GetProperty("count").GetInt32());
        var row = list.GetProperty("list")[0];
        Assert.Equal("提现中", row.GetProperty("State").GetString());
        Assert.Equal(49.5m, row.GetProperty("Money").GetDecimal());        // 1% fee below 100
        Assert.Contains("150", await site.GetText("/Member/Wealth/WithdrawList"));
        Assert.Equal(1, (await Get(site, "/Api/Wealth/GetOperateList?type=1")).GetProperty("count").GetInt32());
    }
}
