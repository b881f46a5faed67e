/*
 * Integration tests that drive the buyer's member area over HTTP, using Site clients returned by
 * Members.Register. They check page text, JSON codes and messages, and the Db rows behind them. Db
 * writes stand in for steps no page offers here, such as auditing an account, shop or withdraw
 * account, or raising points. Every test registers its own fresh members, so list counts start
 * from zero and one member's rows never reach another's test. PublishTask and BuyerWithAccount set
 * up the order tests: a merchant with an audited shop and a three-copy task, and a buyer with its
 * own buy account. The order tests then walk an order's steps in turn and check that calls out of
 * turn, or from someone else, are refused.
 */
using System.Net;
using System.Text.Json;

namespace CYMETIX.Tests;

/// <summary>The member area as a buyer (role Shokey): one test a job, then the rules the actions check.</summary>
public class BuyerTests
{
    /// <summary>
    /// Reads the numeric "code" field that most JSON actions here return. 0 is success; the other
    /// values are action-specific refusals, asserted case by case below.
    /// </summary>
    static int Code(JsonElement e) => e.GetProperty("code").GetInt32();
    [Fact]
    public async Task DashboardFrameAndLogout()
    {
        // Registers a new member with default arguments and returns its logged-in client and its
        // login name, which the dashboard must echo back.
        var (site, name) = await Members.Register();
        var page = await site.GetText("/Member/Home/Index");
        Assert.Contains("试客中心", page);
        Assert.Contains(name, page);
        Assert.Contains("任务大厅", page);
        Assert.Contains("版权所有", page);
        Assert.Contains("/Member/Help/Details?id=", page);
        Assert.Contains("欢迎使用CYMETIX", await site.GetText("/Member/Help/Details?id=1"));
        Db.Exec("update CYMETIX_UserInfo set Point=99999999 where LoginName=$n", ("$n", name));   // above every level
        Assert.Contains("试客中心", await site.GetText("/Member/Home/Index"));
        // The money chart returns parallel arrays of exactly 30 entries, one for each day label
        // and one for each amount, even for a member with no orders.
        var chart = await site.GetJson("/Member/Home/GetTaskOrderMoneyStatis");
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
        // Id 0 makes the action insert a new buy account. The tick-based account name keeps runs
        // from colliding on an account that already exists.
        var add = await site.Json("/Api/Account/BuyAccountEdit", new() { ["Id"] = "0", ["PlatformId"] = "1", ["Account"] = "tb" + DateTime.Now.Ticks, ["Sex"] = "1", ["Ages"] = "2", ["AccountLevel"] = "3", ["GoodsName"] = "张三", ["GoodsTel"] = "13800000000", ["GoodsProvince"] = "浙江省", ["GoodsCity"] = "杭州市", ["GoodsArea"] = "西湖区", ["GoodsAddress"] = "文三路1号", ["TbUserInfo"] = "/Upload/a.png" });
        Assert.Equal(0, Code(add));
        var list = await site.GetJson("/Api/Account/GetBuyAccountList?platformId=1&page=1&limit=10");
        // The count is exactly 1 because the buyer was just registered, and a new account starts
        // in the pending-review state asserted next.
        Assert.Equal(1, list.GetProperty("count").GetInt32());
        var row = list.GetProperty("list")[0];
        Assert.Equal("待审核", row.GetProperty("State").GetString());
        var id = row.GetProperty("Id").GetInt32();
        Assert.Contains("/Upload/a.png", await site.GetText("/Member/Account/BuyEdit?plat=TaoBao&id=" + id));

        // another buyer cannot open it; an unknown platform goes back to the dashboard
        var (other, _) = await Members.Register();
        // The edit page checks ownership: a different member asking for this id gets 400 instead
        // of the form.
        Assert.Equal(HttpStatusCode.BadRequest, (await other.Get("/Member/Account/BuyEdit?plat=TaoBao&id=" + id)).StatusCode);
        // A platform name the action doesn't recognise redirects to the dashboard rather than
        // rendering an empty list.
        Assert.Equal("/Member/Home/Index", (await other.Get("/Member/Account/BuyList?plat=Nope")).Headers.Location!.OriginalString);
    }

    [Fact]
    public async Task InvitationAndSpreadList()
    {
        var (site, _) = await Members.Register();
        Assert.Contains("推广赚钱", await site.GetText("/Member/User/Invitation"));
        // The spread URL carries the inviter's code after "&i=". For example,
        // ".../Account/register?role=1&i=abc" gives "abc", which is passed to Register as the
        // invite code.
        var url = (await site.GetJson("/Member/User/GetSpreadCode")).GetProperty("spreadUrl").GetString()!;
        Assert.Contains("/Account/register?role=1&i=", url);
        var (_, friend) = await Members.Register(1, url[(url.IndexOf("&i=") + 3)..]);
        // Only the friend registered with that code is listed, by the friend's login name.
        var list = await site.GetJson("/Api/User/GetSpreadList?page=1&limit=10");
        Assert.Equal(1, list.GetProperty("count").GetInt32());
        Assert.Equal(friend, list.GetProperty("list")[0].GetProperty("SpreadUserName").GetString());
    }

    [Fact]
    public async Task MessagesAndAllRead()
    {
        var (site, _) = await Members.Register();
        Assert.Contains("站内消息", await site.GetText("/Member/Message/Index"));
        // A freshly registered member already has exactly one unread message and none read.
        // AllRead then moves that one message from state 0 to state 1.
        var unread = await site.GetJson("/Api/Message/GetList?State=0&page=1&limit=10");
        Assert.Equal(1, unread.GetProperty("count").GetInt32());
        Assert.Equal("未读", unread.GetProperty("list")[0].GetProperty("State").GetString());
        Assert.Equal(0, (await site.GetJson("/Api/Message/GetList?State=1")).GetProperty("count").GetInt32());
        Assert.Equal(0, Code(await site.Json("/Api/Message/AllRead")));
        Assert.Equal(0, (await site.GetJson("/Api/Message/GetList?State=0")).GetProperty("count").GetInt32());
        Assert.Equal(1, (await site.GetJson("/Api/Message/GetList?State=1")).GetProperty("count").GetInt32());
    }

    [Fact]
    public async Task ProfileAndSecurity()
    {
        var (site, name) = await Members.Register();
        Assert.Contains(name, await site.GetText("/Member/User/Index"));
        // UpdataInfo reports success through IsSuccess rather than the numeric code the other
        // actions use.
        var saved = await site.Json("/Api/User/UpdataInfo", new() { ["Email"] = "a@b.c", ["QQ"] = "123456", ["HeadPic"] = "/Upload/h.png" });
        Assert.True(saved.GetProperty("IsSuccess").GetBoolean());
        Assert.Contains("a@b.c", await site.GetText("/Member/User/Index"));
        // The third argument false sends a non-Ajax post. The action answers it with an error text
        // instead of saving, so the email shown stays the earlier one.
        var notAjax = await site.Post("/Api/User/UpdataInfo", new() { ["Email"] = "x@y.z" }, false);
        Assert.Contains("参数错误", await notAjax.Content.ReadAsStringAsync());

        Assert.Contains("账户安全", await site.GetText("/Member/User/Security"));
        // SetScPwd returns 2 for any captcha that doesn't match: before PicCode has been
        // requested, for an empty code, and for a wrong one afterwards.
        Assert.Equal(2, Code(await site.Json("/Api/User/SetScPwd", new() { ["privatePassWord"] = "safe123", ["smsCode"] = "1", ["picCode"] = "wrong" })));   // no captcha drawn yet
        var pic = await site.Get("/Member/User/PicCode");
        Assert.Equal("image/jpeg", pic.Content.Headers.ContentType!.MediaType);
        Assert.Equal(2, Code(await site.Json("/Api/User/SetScPwd", new() { ["privatePassWord"] = "safe123", ["smsCode"] = "1", ["picCode"] = "" })));
        Assert.Equal(2, Code(await site.Json("/Api/User/SetScPwd", new() { ["privatePassWord"] = "safe123", ["smsCode"] = "1", ["picCode"] = "wrong" })));
        // SetPwd codes: 2 when the current password is wrong, 1 when the new one is blank (a
        // single space counts as blank), 0 when both are acceptable. Site.Password is the password
        // the member currently has, as the successful third call shows.
        Assert.Equal(2, Code(await site.Json("/Api/User/SetPwd", new() { ["passWord"] = "bad", ["passWordNew"] = "pass456" })));
        Assert.Equal(1, Code(await site.Json("/Api/User/SetPwd", new() { ["passWord"] = Site.Password, ["passWordNew"] = " " })));
        Assert.Equal(0, Code(await site.Json("/Api/User/SetPwd", new() { ["passWord"] = Site.Password, ["passWordNew"] = "pass456" })));
    }

    [Fact]
    public async Task RechargeByCallbackAndLogs()
    {
        var (site, name) = await Members.Register();
        // Recharges go in through Members.Recharge against the numeric user id, not through the
        // logged-in client, so the id is looked up from the name.
        var userId = Members.UserId(name);
        Assert.Contains("支付宝", await site.GetText("/Member/Wealth/RechargePay"));
        Assert.True((await site.GetJson("/Member/Wealth/CreateQRCode?money=100")).GetProperty("suc").GetBoolean());

        var trade = "T" + DateTime.Now.Ticks;
        // With the fourth argument "BAD" the callback answers IncorrectOrder and credits nothing.
        // The total of 120.50 below is only 100 + 20.50.
        Assert.Equal("IncorrectOrder", await Members.Recharge(userId, "100.00", trade, "BAD"));
        Assert.Equal("Success", await Members.Recharge(userId, "100.00", trade));
        Assert.Equal("Success", await Members.Recharge(userId, "100.00", trade));   // the same trade is credited once
        // A different trade number is a separate credit, giving two recharge rows and 100.00 +
        // 20.50 = 120.50 in all.
        Assert.Equal("Success", await Members.Recharge(userId, "20.50", trade + "b"));

        Assert.Contains("120.50", await site.GetText("/Member/Wealth/RechargeList"));
        var recharges = await site.GetJson("/Member/Wealth/GetRechargeList?page=1&limit=10");
        Assert.Equal(2, recharges.GetProperty("count").GetInt32());
        // Filtering by TradeNo finds only the first trade, and limit=1 cuts the two rows down to
        // one in the list while count still reports all matches.
        Assert.Equal(1, (await site.GetJson("/Member/Wealth/GetRechargeList?TradeNo=" + trade)).GetProperty("count").GetInt32());
        Assert.Equal(1, (await site.GetJson("/Member/Wealth/GetRechargeList?limit=1")).GetProperty("list").GetArrayLength());

        Assert.Contains("120.50", await site.GetText("/Member/Wealth/OperateLog"));
        // Operate log type 2 holds the two credits and type 1 is still empty. After a withdrawal,
        // type 1 gains one row in the withdraw test.
        Assert.Equal(2, (await site.GetJson("/Api/Wealth/GetOperateList?type=2")).GetProperty("count").GetInt32());
        Assert.Equal(0, (await site.GetJson("/Api/Wealth/GetOperateList?type=1")).GetProperty("count").GetInt32());
        Assert.Contains("积分明细", await site.GetText("/Member/Wealth/PointList"));
        Assert.Equal(0, (await site.GetJson("/Api/Wealth/GetPointList")).GetProperty("count").GetInt32());
    }

    [Fact]
    public async Task WithdrawToAnAuditedAccount()
    {
        var (site, name) = await Members.Register();
        var userId = Members.UserId(name);
        // Funds the buyer with 200.00 so that 50 can be withdrawn and 300 is too much.
        Assert.Equal("Success", await Members.Recharge(userId, "200.00", "W" + DateTime.Now.Ticks));
        Assert.Contains("中国工商银行", (await site.GetText("/Member/Account/GetBankNameList")));
        Assert.Contains("提现账户", await site.GetText("/Member/Account/WithdrawAccList"));
        Assert.Contains("WithdrawAccEdit", await site.GetText("/Member/Account/WithdrawAccEdit"));
        // Id 0 inserts a new withdraw account. Until its State is set to 1 in the data, Withdraw
        // refuses with code 2.
        var acc = await site.Json("/Api/Account/WithdrawAccEdit", new() { ["Id"] = "0", ["RealName"] = "张三", ["BankName"] = "1", ["BankAccount"] = "6222000011112222", ["ZfbAccount"] = "zs@alipay.test", ["WxAccount"] = "" });
        Assert.Equal(0, Code(acc));
        Assert.Equal(2, Code(await site.Json("/Api/Wealth/Withdraw", new() { ["wAccountType"] = "2", ["wMoney"] = "50" })));   // not yet audited
        Db.Scalar("update CYMETIX_WithdrawAccount set State=1 where UserId=$u", ("$u", userId));
        Assert.Contains("zs@alipay.test", await site.GetText("/Member/Wealth/Withdraw"));

        // Withdraw codes once the account is audited: 1 for a zero amount, 4 for 300 against a
        // balance of 200, 0 for 50.
        Assert.Equal(1, Code(await site.Json("/Api/Wealth/Withdraw", new() { ["wAccountType"] = "2", ["wMoney"] = "0" })));
        Assert.Equal(4, Code(await site.Json("/Api/Wealth/Withdraw", new() { ["wAccountType"] = "2", ["wMoney"] = "300" })));
        Assert.Equal(0, Code(await site.Json("/Api/Wealth/Withdraw", new() { ["wAccountType"] = "2", ["wMoney"] = "50" })));

        var list = await site.GetJson("/Api/Wealth/GetWithdrawList?page=1&limit=10");
        Assert.Equal(1, list.GetProperty("count").GetInt32());
        var row = list.GetProperty("list")[0];
        Assert.Equal("提现中", row.GetProperty("State").GetString());
        Assert.Equal(49.5m, row.GetProperty("Money").GetDecimal());        // 1% fee below 100
        // The balance page shows 200 - 50 = 150. The full 50 leaves the balance even though the
        // listed amount is 49.5 after the fee.
        Assert.Contains("150", await site.GetText("/Member/Wealth/WithdrawList"));
        Assert.Equal(1, (await site.GetJson("/Api/Wealth/GetOperateList?type=1")).GetProperty("count").GetInt32());
    }

    /// <summary>A merchant publishes a task through its pages (its shop audited in the data); returns the merchant, its user id and the task id.</summary>
    static async Task<(Site Merchant, int MerchantId, int TaskId)> PublishTask()
    {
        // Register(2) gives a merchant, as opposed to the buyers the parameterless call makes. The
        // 1000.00 recharge covers a three-copy task.
        var (merchant, name) = await Members.Register(2);
        var merchantId = Members.UserId(name);
        Assert.Equal("Success", await Members.Recharge(merchantId, "1000.00", "M" + DateTime.Now.Ticks));
        Assert.Equal(0, Code(await merchant.Json("/Member/Shop/Edit", new() { ["Id"] = "0", ["PlatformId"] = "1", ["Name"] = "店" + name, ["Account"] = "掌柜" + name, ["RepeatBuyDay"] = "0", ["SendName"] = "李四", ["SendTel"] = "13900000000", ["SendProvince"] = "浙江省", ["SendCity"] = "杭州市", ["SendArea"] = "西湖区", ["SendAddress"] = "1号" })));
        // State=2 marks the shop audited; the task publish below is made after this update.
        Db.Scalar("update CYMETIX_ShopAccount set State=2 where UserId=$u", ("$u", merchantId));
        var shopId = Convert.ToInt32(Db.Scalar("select Id from CYMETIX_ShopAccount where UserId=$u", ("$u", merchantId)));
        // TaskCount 3 sets the stock that ApplyTask decrements. GoodsName is the text CheckTile
        // matches titles against, ContrastNum 1 requires one comparison screenshot on payment, and
        // LimitCollectGoods 1 comes with the collect screenshot GoLookGoods is given.
        var added = await merchant.Json("/Member/SellTaskMoney/Add", new() { ["TaskCount"] = "3", ["PlatformId"] = "1", ["OrderTerminal"] = "1", ["ShopId"] = shopId.ToString(), ["GoodsName"] = "红色连衣裙 夏季新款", ["GoodsUrl"] = "http://127.0.0.1/goods", ["GoodsPic"] = "/Upload/goods.png", ["GoodsSku"] = "红色 M", ["UnitPrice"] = "50", ["TaskTip"] = "请先收藏", ["ContrastNum"] = "1", ["BrowseNum"] = "0", ["LimitCollectGoods"] = "1", ["EnterShopType"] = "6", ["RemarkType"] = "0", ["AppendRemarkType"] = "0", ["IsExpress"] = "0", ["LimitPutOn"] = "0" });
        // Passing the whole response as the message shows the refusal text if publishing fails.
        Assert.True(Code(added) == 0, added.ToString());
        // The merchant was just registered, so the highest task id under its user id is the task
        // just added.
        return (merchant, merchantId, Convert.ToInt32(Db.Scalar("select max(Id) from CYMETIX_TaskMoney where UserId=$u", ("$u", merchantId))));
    }

    /// <summary>A buyer with an audited Taobao account; returns the buyer, its name and the account id.</summary>
    static async Task<(Site Buyer, string Name, int AccountId)> BuyerWithAccount(bool audited = true)
    {
        // The account name reuses the member's unique login name, so the account can be found
        // again by name in the data.
        var (buyer, name) = await Members.Register();
        Assert.Equal(0, Code(await buyer.Json("/Api/Account/BuyAccountEdit", new() { ["Id"] = "0", ["PlatformId"] = "1", ["Account"] = "tb" + name, ["Sex"] = "2", ["Ages"] = "2", ["AccountLevel"] = "5", ["GoodsName"] = "王五", ["GoodsTel"] = "13700000000", ["GoodsProvince"] = "广东省", ["GoodsCity"] = "广州市", ["GoodsArea"] = "天河区", ["GoodsAddress"] = "2号", ["TbUserInfo"] = "/Upload/u.png" })));
        var accountId = Convert.ToInt32(Db.Scalar("select Id from CYMETIX_BuyAccount where Account=$a", ("$a", "tb" + name)));
        // State=1 is the audited state. Passing audited: false leaves the account under review so
        // ApplyTask's refusal can be tested.
        if (audited) Db.Scalar("update CYMETIX_BuyAccount set State=1 where Id=$i", ("$i", accountId));
        return (buyer, name, accountId);
    }

    [Fact]
    public async Task TakeATaskAndWalkTheOrder()
    {
        var (merchant, merchantId, taskId) = await PublishTask();
        var (buyer, name, accountId) = await BuyerWithAccount(audited: false);
        var apply = new Dictionary<string, string> { ["taskId"] = taskId.ToString(), ["accountId"] = accountId.ToString() };
        Assert.Contains("任务大厅", await buyer.GetText("/Member/BuyTaskMoney/Index"));
        // limit=100 lets the new task appear among any others still in the hall.
        var hall = await buyer.GetJson("/Api/TaskMoney/GetTaskList?platformId=1&limit=100");
        Assert.Contains(hall.GetProperty("list").EnumerateArray(), t => t.GetProperty("Id").GetInt32() == taskId);

        // ApplyTask's refusals: account under review, someone else's account, a task not on sale, taken twice
        Assert.Equal("您的买号正在审核中，暂时无法接单", (await buyer.Json("/Api/TaskMoney/ApplyTask", apply)).GetProperty("msg").GetString());
        Db.Scalar("update CYMETIX_BuyAccount set State=1 where Id=$i", ("$i", accountId));
        var (other, _, _) = await BuyerWithAccount();
        // The second buyer sends the first buyer's account id. The refusal text is the same
        // generic one used for malformed requests.
        Assert.Equal("异常请求", (await other.Json("/Api/TaskMoney/ApplyTask", apply)).GetProperty("msg").GetString());
        // A task id that doesn't exist returns code 3.
        Assert.Equal(3, Code(await buyer.Json("/Api/TaskMoney/ApplyTask", new() { ["taskId"] = "999999", ["accountId"] = accountId.ToString() })));
        var taken = await buyer.Json("/Api/TaskMoney/ApplyTask", apply);
        Assert.Equal(0, Code(taken));
        var orderId = taken.GetProperty("orderId").GetInt32().ToString();
        // Applying again with the same account while its order is open returns 2. The stock drops
        // only once, from the 3 published to 2.
        Assert.Equal(2, Code(await buyer.Json("/Api/TaskMoney/ApplyTask", apply)));
        Assert.Equal(2, Convert.ToInt32(Db.Scalar("select StockCount from CYMETIX_TaskMoney where Id=$i", ("$i", taskId))));

        // steps in turn, each refused out of turn or without its screenshots
        Assert.Contains("已找到商品", await buyer.GetText("/Member/BuyTaskMoney/DoTask?orderId=" + orderId));
        // Paying before browsing is out of turn (2), and another member's call on this order is
        // refused (1). Browsing without collectGoodsPic returns 4.
        Assert.Equal(2, Code(await buyer.Json("/Api/TaskMoney/GoPayGoods", new() { ["orderId"] = orderId })));
        Assert.Equal(1, Code(await other.Json("/Api/TaskMoney/GoLookGoods", new() { ["orderId"] = orderId, ["collectGoodsPic"] = "/Upload/g.png" })));
        Assert.Equal(4, Code(await buyer.Json("/Api/TaskMoney/GoLookGoods", new() { ["orderId"] = orderId })));
        Assert.Equal(0, Code(await buyer.Json("/Api/TaskMoney/GoLookGoods", new() { ["orderId"] = orderId, ["collectGoodsPic"] = "/Upload/g.png" })));
        // CheckTile passes a title found in the task's goods name and refuses one that isn't, here
        // 1 for a different product.
        Assert.Equal(1, Code(await buyer.Json("/Api/TaskMoney/CheckTile", new() { ["taskId"] = taskId.ToString(), ["title"] = "蓝色裤子" })));
        Assert.Equal(0, Code(await buyer.Json("/Api/TaskMoney/CheckTile", new() { ["taskId"] = taskId.ToString(), ["title"] = "连衣裙" })));
        var pay = new Dictionary<string, string> { ["orderId"] = orderId, ["payMoney"] = "50", ["orderNo"] = "TB123", ["payPic"] = "/Upload/p.png" };
        // The task requires one comparison screenshot, so payment is refused until a contrastPic
        // entry is added under the form key "contrastPic[pic1]".
        Assert.Equal("请上传货比截图", (await buyer.Json("/Api/TaskMoney/GoPayGoods", pay)).GetProperty("msg").GetString());
        pay["contrastPic[pic1]"] = "/Upload/c1.png";
        Assert.Equal(0, Code(await buyer.Json("/Api/TaskMoney/GoPayGoods", pay)));
        Assert.Equal(2, Code(await buyer.Json("/Api/TaskMoney/CancelOrder", new() { ["orderId"] = orderId })));   // cancelling after paying
        // Confirming receipt is refused (2) until the merchant has sent the order. After sending,
        // it still needs remarkPic (4).
        Assert.Equal(2, Code(await buyer.Json("/Api/TaskMoney/GoReceivGoods", new() { ["orderId"] = orderId, ["remarkPic"] = "/Upload/r.png" })));
        Assert.Equal(0, Code(await merchant.Json("/Member/SellTaskMoneyOrder/OrderSend", new() { ["orderId"] = orderId })));
        Assert.Equal(4, Code(await buyer.Json("/Api/TaskMoney/GoReceivGoods", new() { ["orderId"] = orderId })));
        Assert.Equal(0, Code(await buyer.Json("/Api/TaskMoney/GoReceivGoods", new() { ["orderId"] = orderId, ["remarkPic"] = "/Upload/r.png" })));
        // Each step's screenshot is stored as an attachment row of the order: collect, payment,
        // one comparison and one remark, 4 in all.
        Assert.Equal(4L, Db.Scalar("select count(1) from CYMETIX_Attachment where TableOpt='CYMETIX_TaskMoneyOrder' and TableId=$o", ("$o", orderId)));

        Assert.Contains("我的红包任务", await buyer.GetText("/Member/BuyTaskMoney/MyTaskList"));
        // State 6 is the received state filter. buyAccList carries the buyer's one account with
        // the list, and state 8 matches nothing yet.
        var mine = await buyer.GetJson("/Api/TaskMoney/GetMyTaskList?state=6&page=1&limit=10");
        Assert.Equal(1, mine.GetProperty("count").GetInt32());
        Assert.Equal("已收货", mine.GetProperty("list")[0].GetProperty("State").GetString());
        Assert.Equal(1, mine.GetProperty("buyAccList").GetArrayLength());
        Assert.Equal(0, (await buyer.GetJson("/Api/TaskMoney/GetMyTaskList?state=8")).GetProperty("count").GetInt32());

        // the merchant finishes it: the buyer is paid back with the commission, seen in the money log and the chart
        Assert.Equal(0, Code(await merchant.Json("/Member/SellTaskMoneyOrder/FinishOrder", new() { ["orderId"] = orderId })));
        // The buyer never recharged, so its single type-2 money log row comes from FinishOrder
        // paying it.
        Assert.Equal(1, (await buyer.GetJson("/Api/Wealth/GetOperateList?type=2")).GetProperty("count").GetInt32());
        var chart = await buyer.GetJson("/Member/Home/GetTaskOrderMoneyStatis");
        // Index 29 is the last of the 30 daily amounts, which becomes positive once the finished
        // order's money is counted.
        Assert.True(chart.GetProperty("data").GetProperty("orderMoneyData")[29].GetDecimal() > 0);
        Assert.Contains("试客中心", await buyer.GetText("/Member/Home/Index"));
    }

    [Fact]
    public async Task CancelAndComplain()
    {
        var (merchant, merchantId, taskId) = await PublishTask();
        var (buyer, _, accountId) = await BuyerWithAccount();
        var apply = new Dictionary<string, string> { ["taskId"] = taskId.ToString(), ["accountId"] = accountId.ToString() };
        // The account is already audited, so the first application succeeds outright.
        var first = (await buyer.Json("/Api/TaskMoney/ApplyTask", apply)).GetProperty("orderId").GetInt32().ToString();
        Assert.Equal(0, Code(await buyer.Json("/Api/TaskMoney/CancelOrder", new() { ["orderId"] = first })));
        // Cancelling returns the copy, putting stock back to the 3 published. A second cancel of
        // the same order is refused with 2.
        Assert.Equal(3, Convert.ToInt32(Db.Scalar("select StockCount from CYMETIX_TaskMoney where Id=$i", ("$i", taskId))));
        Assert.Equal(2, Code(await buyer.Json("/Api/TaskMoney/CancelOrder", new() { ["orderId"] = first })));

        // a cancelled order does not count as taken: the account takes the task again, pays and complains
        var orderId = (await buyer.Json("/Api/TaskMoney/ApplyTask", apply)).GetProperty("orderId").GetInt32().ToString();
        Assert.Equal(0, Code(await buyer.Json("/Api/TaskMoney/GoLookGoods", new() { ["orderId"] = orderId, ["collectGoodsPic"] = "/Upload/g.png" })));
        Assert.Equal(0, Code(await buyer.Json("/Api/TaskMoney/GoPayGoods", new() { ["orderId"] = orderId, ["payMoney"] = "50", ["orderNo"] = "TB9", ["payPic"] = "/Upload/p.png", ["contrastPic[pic1]"] = "/Upload/c.png" })));
        // GetInfo is read with the "MoneyTask" channel key. Before any complaint, data holds no
        // complaint object.
        var none = await buyer.Json("/Api/Complaints/GetInfo", new() { ["orderId"] = orderId, ["channelCallKey"] = "MoneyTask" });
        Assert.Equal("", none.GetProperty("data").GetString());
        // The buyer complains against the merchant. With all three picture fields empty, the first
        // check refuses.
        var complaint = new Dictionary<string, string> { ["orderId"] = orderId, ["complainedUserId"] = merchantId.ToString(), ["desc"] = "迟迟不发货", ["complaintsPic1"] = "", ["complaintsPic2"] = "", ["complaintsPic3"] = "" };
        Assert.Equal("请至少上传一张投诉截图!", (await buyer.Json("/Api/Complaints/MoneyOrder", complaint)).GetProperty("msg").GetString());
        complaint["complaintsPic1"] = "/Upload/x.png";
        var (stranger, _) = await Members.Register();   // neither the merchant nor the accepter of the order
        // A member who is neither the task's merchant nor the order's buyer gets "非法访问!" on a real
        // order, and code 1 on an order id that doesn't exist.
        Assert.Equal("非法访问!", (await stranger.Json("/Api/Complaints/MoneyOrder", complaint)).GetProperty("msg").GetString());
        Assert.Equal(1, Code(await stranger.Json("/Api/Complaints/MoneyOrder", new(complaint) { ["orderId"] = "999999" })));
        Assert.Equal(0, Code(await buyer.Json("/Api/Complaints/MoneyOrder", complaint)));
        // Only one open complaint per order: a repeat by the same buyer is refused with a message.
        Assert.Equal("已经存在投诉中任务", (await buyer.Json("/Api/Complaints/MoneyOrder", complaint)).GetProperty("msg").GetString());
        var info = await buyer.Json("/Api/Complaints/GetInfo", new() { ["orderId"] = orderId, ["channelCallKey"] = "MoneyTask" });
        Assert.Equal("迟迟不发货", info.GetProperty("data").GetProperty("Content").GetString());
        Assert.Equal("/Upload/x.png", info.GetProperty("list")[0].GetProperty("Url").GetString());
        // Both parties can read the complaint; a stranger is refused with code 1.
        Assert.Equal("迟迟不发货", (await merchant.Json("/Api/Complaints/GetInfo", new() { ["orderId"] = orderId, ["channelCallKey"] = "MoneyTask" })).GetProperty("data").GetProperty("Content").GetString());
        Assert.Equal(1, Code(await stranger.Json("/Api/Complaints/GetInfo", new() { ["orderId"] = orderId, ["channelCallKey"] = "MoneyTask" })));
        // State 9 lists the order under complaint, and its ComplaintsText offers the link to view
        // it.
        var mine = await buyer.GetJson("/Api/TaskMoney/GetMyTaskList?state=9");
        Assert.Equal("查看投诉", mine.GetProperty("list")[0].GetProperty("ComplaintsText").GetString());
    }
}
