/*
 * Integration tests for the merchant side. Each one registers a merchant with Register(2), binds a
 * shop, audits that shop directly in the database, and recharges a balance. Money rules are
 * checked by reading CYMETIX_UserInfo.Money before and after each action. Task builds a valid
 * publish form that single tests alter one field at a time, and Publish posts it and recovers the
 * new task id as the shop's highest. The order tests register a buyer and audit its account in the
 * data so it can take the task, then exercise the merchant's audit, send, finish and blacklist
 * actions. Exports are checked by status, content type and leading bytes, and the collector test
 * reads item pages served at Site.OutsideUrl.
 */
using System.Net;
using System.Text.Json;

namespace CYMETIX.Tests;

/// <summary>Merchant (Business) side: shops, publishing and managing tasks, orders, black list, costs, exports, collector.</summary>
public class MerchantTests
{
    static int Code(JsonElement e) => e.GetProperty("code").GetInt32();
    /// <summary>
    /// Reads the balance straight from the table, so it reflects every charge and refund as soon as
    /// the action returns.
    /// </summary>
    static decimal Money(int userId) => Convert.ToDecimal(Db.Scalar("select Money from CYMETIX_UserInfo where Id=$u", ("$u", userId)));
    /// <summary>
    /// Appends the tick count modulo 10^9, at most nine digits, so shop names and trade numbers
    /// differ between calls.
    /// </summary>
    static string Unique(string p) => p + DateTime.Now.Ticks % 1000000000;

    /// <summary>A merchant registered through the site with an audited Taobao shop (the audit is done in the data: no admin page audits shops) and a recharged balance.</summary>
    static async Task<(Site Site, int UserId, int ShopId)> Merchant(string money)
    {
        // money "0" skips the recharge entirely. Otherwise the given amount is credited through
        // the recharge callback under a fresh trade number.
        var (site, name) = await Members.Register(2);
        var userId = Members.UserId(name);
        var shop = Unique("店");
        Assert.Equal(0, Code(await site.Json("/Member/Shop/Edit", Shop(shop))));
        var shopId = Convert.ToInt32(Db.Scalar("select Id from CYMETIX_ShopAccount where Name=$n", ("$n", shop)));
        // State=2 is the audited shop state the publish action accepts. A shop left at its default
        // is still listed as pending review.
        Db.Scalar("update CYMETIX_ShopAccount set State=2 where Id=$s", ("$s", shopId));
        if (money != "0") Assert.Equal("Success", await Members.Recharge(userId, money, Unique("T")));
        return (site, userId, shopId);
    }

    /// <summary>
    /// Id "0" creates a new shop; posting the same name a second time is refused with code 3.
    /// </summary>
    static Dictionary<string, string> Shop(string name) => new()
    {
        ["Id"] = "0", ["PlatformId"] = "1", ["Name"] = name, ["Account"] = name, ["ShopPic"] = "/Upload/s.png", ["RepeatBuyDay"] = "0", ["State"] = "0",
        ["SendName"] = "李四", ["SendTel"] = "13900000000", ["SendProvince"] = "浙江省", ["SendCity"] = "杭州市", ["SendArea"] = "西湖区", ["SendAddress"] = "文一路2号"
    };

    /// <summary>Two copies at 50 yuan with 1 yuan extra: each costs 50 + 8 service fee + 1 = 59.</summary>
    static Dictionary<string, string> Task(int shopId, string count = "2", string kwNum = "2", string audit = "0") => new()
    {
        ["TaskCount"] = count, ["PlatformId"] = "1", ["OrderTerminal"] = "1", ["ShopId"] = shopId.ToString(), ["GoodsName"] = "红色连衣裙 夏季", ["GoodsUrl"] = "https://item.taobao.com/item.htm?id=1",
        ["GoodsPic"] = "/Upload/g.png", ["GoodsSku"] = "红色 M", ["UnitPrice"] = "50", ["TaskTip"] = "请货比三家", ["AppendMoney"] = "1", ["LimitAuditAccount"] = audit,
        ["EnterShopType"] = "1", ["KeyWordsArr"] = "[{\"KeyWord\":\"连衣裙\",\"Describe\":\"销量排序\",\"Num\":" + kwNum + "}]", ["RemarkType"] = "0", ["AppendRemarkType"] = "0",
        ["IsExpress"] = "0", ["LimitPutOn"] = "0", ["TaskTempName"] = ""
    };

    /// <summary>
    /// Takes the task id as the highest id under the form's shop. Each Merchant call makes a new
    /// shop, so that is the task just published.
    /// </summary>
    static async Task<int> Publish(Site site, Dictionary<string, string> form)
    {
        var res = await site.Json("/Member/SellTaskMoney/Add", form);
        Assert.True(Code(res) == 0, res.ToString());
        return Convert.ToInt32(Db.Scalar("select max(Id) from CYMETIX_TaskMoney where ShopId=$s", ("$s", form["ShopId"])));
    }

    /// <summary>
    /// An export must return 200 with the Excel media type and a body that starts with the four
    /// fixed bytes checked here.
    /// </summary>
    static async Task AssertSpreadsheet(Site site, string path)
    {
        var res = await site.Get(path);
        Assert.Equal(HttpStatusCode.OK, res.StatusCode);
        Assert.Equal("application/vnd.ms-excel", res.Content.Headers.ContentType?.MediaType);
        var bytes = await res.Content.ReadAsByteArrayAsync();
        Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, bytes.Take(4).ToArray());
    }

    [Fact]
    public async Task ShopIsBoundEditedAndListed()
    {
        var (site, _) = await Members.Register(2);
        Assert.Contains("店铺", await site.GetText("/Member/Shop/Index?plat=TaoBao"));
        Assert.Contains("绑定", await site.GetText("/Member/Shop/Edit?plat=TaoBao"));
        var name = Unique("店");
        Assert.Equal(0, Code(await site.Json("/Member/Shop/Edit", Shop(name))));
        // Binding the same shop name twice returns 3. The non-Ajax post (third argument false)
        // returns 4, and its body is parsed by hand because Json is not used for it.
        Assert.Equal(3, Code(await site.Json("/Member/Shop/Edit", Shop(name))));
        Assert.Equal(4, Code(JsonDocument.Parse(await (await site.Post("/Member/Shop/Edit", Shop(Unique("店")), false)).Content.ReadAsStringAsync()).RootElement));
        var list = await site.GetJson("/Member/Shop/GetList?PlatformId=1&page=1&limit=10");
        var row = list.GetProperty("list")[0];
        Assert.Equal(name, row.GetProperty("Name").GetString());
        Assert.Equal("待审核", row.GetProperty("State").GetString());
        var edit = Shop(name);
        edit["Id"] = row.GetProperty("Id").GetInt32().ToString();
        edit["SendName"] = "王五";
        Assert.Equal(0, Code(await site.Json("/Member/Shop/Edit", edit)));
        // Editing with the existing Id updates that row in place rather than adding a shop.
        Assert.Equal("王五", Db.Scalar("select SendName from CYMETIX_ShopAccount where Name=$n", ("$n", name)));
        Assert.Contains("截图", (await site.GetJson("/Member/Shop/GetExample?plat=1&opt=upload")).GetProperty("html").GetString());
    }

    [Fact]
    public async Task PublishingPaysForEveryCopyAndSavesTheTemplate()
    {
        var (site, userId, shopId) = await Merchant("200");
        Assert.Contains("发布任务", await site.GetText("/Member/SellTaskMoney/Add"));
        Assert.Equal(shopId, (await site.Json("/Member/SellTaskMoney/GetShopList", new() { ["plat"] = "1" })).GetProperty("data")[0].GetProperty("Id").GetInt32());
        Assert.Contains("(淘宝)", (await site.Json("/Member/SellTaskMoney/GetShopListByPlat", new() { ["plat"] = "0" })).GetProperty("data")[0].GetProperty("Name").GetString());
        Assert.Equal(101, (await site.Json("/Member/SellTaskMoney/GetExpressList", new() { ["plat"] = "1" })).GetProperty("data")[0].GetProperty("Code").GetInt32());
        // For a total of 50 on platform 1, channel 1, the service fee is 8. This is the 8 in the
        // 59 per copy of the Task form.
        Assert.Equal(8m, (await site.Json("/Member/SellTaskMoney/GetSellerCost", new() { ["totalPrice"] = "50", ["platId"] = "1", ["channelId"] = "1" })).GetProperty("data").GetDecimal());
        Assert.Equal(1, (await site.Json("/Member/SellTaskMoney/GetRefundType", new() { ["plat"] = "1" })).GetProperty("data").GetInt32());

        var form = Task(shopId);
        form["TaskTempName"] = "连衣裙模版";
        var taskId = await Publish(site, form);
        // Two copies at 59 each take 118 from 200, leaving 82. The keyword count of 2 becomes two
        // keyword rows for the task.
        Assert.Equal(200m - 59 * 2, Money(userId));
        Assert.Equal(2L, Db.Scalar("select count(1) from CYMETIX_TaskKeyWord where TaskId=$t", ("$t", taskId)));

        Assert.Contains("模版", await site.GetText("/Member/SellTaskMoney/TaskTmpl"));
        // Templates are searched by a part of their name. "连衣裙" finds the template named "连衣裙模版",
        // whose id is the task id.
        var tmpl = await site.GetJson("/Member/SellTaskMoney/GetTaskTmpl?page=1&limit=10&field=CreateTime&order=ascending&TaskTempName=" + Uri.EscapeDataString("连衣裙"));
        Assert.Equal(taskId, tmpl.GetProperty("list")[0].GetProperty("Id").GetInt32());
        Assert.Contains("连衣裙模版", await site.GetText("/Member/SellTaskMoney/Add?tmpl=" + taskId));
        var data = (await site.Json("/Member/SellTaskMoney/GetTmplData", new() { ["tmpl"] = taskId.ToString() })).GetProperty("data");
        Assert.Equal(2, data.GetProperty("kwList")[0].GetProperty("Num").GetInt32());
        // A template name of 21 characters is refused with 2, while a short name is accepted.
        Assert.Equal(2, Code(await site.Json("/Member/SellTaskMoney/EditTaskTmpl", new() { ["tmpl"] = taskId.ToString(), ["tmplName"] = new string('名', 21) })));
        Assert.Equal(0, Code(await site.Json("/Member/SellTaskMoney/EditTaskTmpl", new() { ["tmpl"] = taskId.ToString(), ["tmplName"] = "新模版" })));
        Assert.Equal(0, Code(await site.Json("/Member/SellTaskMoney/DelTaskTmpl", new() { ["tmpl"] = taskId.ToString() })));
        // Deleting the only template leaves the list empty.
        Assert.Equal(0, (await site.GetJson("/Member/SellTaskMoney/GetTaskTmpl?page=1&limit=10")).GetProperty("count").GetInt32());
    }

    [Fact]
    public async Task PublishingRefusesWhatItsOwnChecksRefuse()
    {
        var (site, userId, shopId) = await Merchant("100");
        // One copy costs 59, so two cost 118 and a balance of 100 is refused with code 2. The
        // balance and the task table are unchanged afterwards.
        var poor = await site.Json("/Member/SellTaskMoney/Add", Task(shopId));
        Assert.Equal(2, Code(poor));
        Assert.Contains("余额不足", poor.GetProperty("msg").GetString());
        Assert.Equal(100m, Money(userId));
        Assert.Equal(0L, Db.Scalar("select count(1) from CYMETIX_TaskMoney where ShopId=$s", ("$s", shopId)));
        // Each row replaces one field of an otherwise valid form and expects that field's code and
        // message. The platform check returns 1; the others return 2.
        var wrong = new (string Key, string Value, int Code, string Msg)[]
        {
            ("PlatformId", "9", 1, "平台选择错误！"), ("ShopId", "0", 2, "店铺选择错误！"), ("UnitPrice", "0", 2, "商品单价错误！"),
            ("TaskCount", "300", 2, "任务数量错误！"), ("ContrastNum", "4", 2, "要求货比数量错误！"), ("AppendMoney", "-1", 2, "追加红包错误！"),
        };
        foreach (var w in wrong)
        {
            var form = Task(shopId);
            form[w.Key] = w.Value;
            var res = await site.Json("/Member/SellTaskMoney/Add", form);
            Assert.Equal((w.Code, w.Msg), (Code(res), res.GetProperty("msg").GetString()));
        }
        // One copy with a keyword quantity of 2 doesn't add up, so the publish is refused. With
        // both set to 1, only the express code is left to fail.
        var kw = await site.Json("/Member/SellTaskMoney/Add", Task(shopId, "1"));
        Assert.Equal((1, "关键词总数与任务数量不同"), (Code(kw), kw.GetProperty("msg").GetString()));
        var express = Task(shopId, "1", "1");
        express["IsExpress"] = "1";
        express["ExpressCode"] = "201";
        Assert.Equal("快递错误！", (await site.Json("/Member/SellTaskMoney/Add", express)).GetProperty("msg").GetString());
    }

    [Fact]
    public async Task TaskListPauseRecoverAppendAndCancelMoveTheMoney()
    {
        var (site, userId, shopId) = await Merchant("200");
        var taskId = await Publish(site, Task(shopId));
        Assert.Contains("任务管理", await site.GetText("/Member/SellTaskMoney/List"));
        // The list reports the new task as running, with sharing enabled.
        var row = (await site.GetJson("/Member/SellTaskMoney/GetList?field=Id&order=&page=1&limit=10&State=0&PlatformId=0&ShopId=&StartTime=&EndTime=")).GetProperty("list")[0];
        Assert.Equal((taskId, "进行中", "1"), (row.GetProperty("Id").GetInt32(), row.GetProperty("State").GetString(), row.GetProperty("ShareTaskEnable").GetString()));
        Assert.Contains("<td>" + taskId + "</td>", await site.GetText("/Member/SellTaskMoney/GetListPartial?state=-1"));

        // Act copies any extra fields and adds taskId, so every call below targets this task.
        Task<JsonElement> Act(string action, Dictionary<string, string>? more = null) =>
            site.Json("/Member/SellTaskMoney/" + action, new Dictionary<string, string>(more ?? new()) { ["taskId"] = taskId.ToString() });
        // State changes: recovering a running task, pausing a paused one, and cancelling a paused
        // one each return 4. Pausing a running task returns 0.
        Assert.Equal(4, Code(await Act("RecoverTask")));
        Assert.Equal(0, Code(await Act("PauseTask")));
        Assert.Equal(4, Code(await Act("PauseTask")));
        Assert.Equal(4, Code(await Act("CancelTask")));
        // Appending 2 a copy on two copies takes 4, leaving 200 - 118 - 4 = 78.
        Assert.Equal(0, Code(await Act("AddAppendMoney", new() { ["money"] = "2" })));
        Assert.Equal(200m - 59 * 2 - 2 * 2, Money(userId));
        Assert.Equal(0, Code(await Act("RecoverTask")));
        // An append of 0 returns 1. An append of 100 a copy, 200 for two with 78 left, returns 5.
        Assert.Equal(1, Code(await Act("AddAppendMoney", new() { ["money"] = "0" })));
        Assert.Equal(5, Code(await Act("AddAppendMoney", new() { ["money"] = "100" })));
        Assert.Equal(0, Code(await Act("EditTaskRemark", new() { ["taskRemarkFlag"] = "2", ["taskRemark"] = "加急" })));
        // A remark made only of a space is refused with 2.
        Assert.Equal(2, Code(await Act("EditTaskRemark", new() { ["taskRemarkFlag"] = "2", ["taskRemark"] = " " })));
        var details = (await Act("GetDetails")).GetProperty("data");
        var total = details.GetProperty("costList").EnumerateArray().Last();
        // The last cost row is the total: 50 + 8 + 1 + 2 appended = 61 a copy, so 122 for two.
        Assert.Equal(("总计", 61m * 2), (total.GetProperty("Remark").GetString(), total.GetProperty("Money").GetDecimal()));
        var share = await site.Json("/Member/SellTaskMoney/GetShareLinkPic", new() { ["id"] = taskId.ToString() });
        Assert.EndsWith("/Wap/TaskMoney/Details?id=" + taskId, share.GetProperty("shareUrl").GetString());
        // The share link ends with the task's mobile details page, and the QR code comes back as
        // base64 image data.
        Assert.StartsWith("iVBOR", share.GetProperty("rwmBase64Src").GetString());
        // With no order waiting to be sent, OneKeySend returns 3. The order test shows it
        // returning 0 once a paid order exists.
        Assert.Equal(3, Code(await Act("OneKeySend")));
        await AssertSpreadsheet(site, "/Member/SellTaskMoney/ExportResult?PlatformId=0&State=0&ShopId=&StartTime=&EndTime=");

        var (other, _) = await Members.Register(2);
        // Another merchant cannot cancel this task (2), and its own list doesn't include it.
        Assert.Equal(2, Code(await other.Json("/Member/SellTaskMoney/CancelTask", new() { ["taskId"] = taskId.ToString() })));
        Assert.Equal(0, (await other.GetJson("/Member/SellTaskMoney/GetList?page=1&limit=10")).GetProperty("count").GetInt32());

        Assert.Equal(0, Code(await Act("CancelTask")));
        // Cancelling refunds every unused copy with its appended money, so the balance is back to
        // the full 200. Appending afterwards returns 4.
        Assert.Equal(200m, Money(userId));
        Assert.Equal(4, Code(await Act("AddAppendMoney", new() { ["money"] = "1" })));
    }

    [Fact]
    public async Task OrdersAreAuditedSentFinishedAndBlacklisted()
    {
        var (site, merchantId, shopId) = await Merchant("200");
        // audit "1" sets LimitAuditAccount, so the new order waits for the merchant's AuditAgree
        // before it can be sent.
        var taskId = await Publish(site, Task(shopId, audit: "1"));
        var (buyer, buyerName) = await Members.Register(1);
        var buyerId = Members.UserId(buyerName);
        var account = "tb" + DateTime.Now.Ticks;
        Assert.Equal(0, Code(await buyer.Json("/Api/Account/BuyAccountEdit", new() { ["Id"] = "0", ["PlatformId"] = "1", ["Account"] = account, ["Sex"] = "1", ["Ages"] = "2", ["AccountLevel"] = "3", ["GoodsName"] = "张三", ["GoodsTel"] = "13800000000", ["GoodsProvince"] = "浙江省", ["GoodsCity"] = "杭州市", ["GoodsArea"] = "西湖区", ["GoodsAddress"] = "文三路1号", ["TbUserInfo"] = "/Upload/a.png" })));
        var accountId = Convert.ToInt32(Db.Scalar("select Id from CYMETIX_BuyAccount where Account=$a", ("$a", account)));
        // State=1 audits the buy account so that ApplyTask accepts it.
        Db.Scalar("update CYMETIX_BuyAccount set State=1 where Id=$a", ("$a", accountId));
        Task<JsonElement> Buyer(string action, Dictionary<string, string> form) => buyer.Json("/Api/TaskMoney/" + action, form);
        var apply = await Buyer("ApplyTask", new() { ["taskId"] = taskId.ToString(), ["accountId"] = accountId.ToString() });
        Assert.True(Code(apply) == 0, apply.ToString());
        var orderId = apply.GetProperty("orderId").GetInt32();
        var o = new Dictionary<string, string> { ["orderId"] = orderId.ToString() };

        Assert.Contains("订单", await site.GetText("/Member/SellTaskMoneyOrder/List?taskId=" + taskId));
        var row = (await site.GetJson("/Member/SellTaskMoneyOrder/GetList?page=&limit=10&State=0&TaskId=" + taskId + "&PlatformId=&ShopId=&BuyName=&StartTime=&EndTime=")).GetProperty("list")[0];
        Assert.Equal((orderId, account, accountId), (row.GetProperty("Id").GetInt32(), row.GetProperty("BuyName").GetString(), row.GetProperty("AccountId").GetInt32()));
        // Sending before the audit returns 1. Agreeing twice returns 1 the second time.
        Assert.Equal(1, Code(await site.Json("/Member/SellTaskMoneyOrder/OrderSend", o)));
        Assert.Equal(0, Code(await site.Json("/Member/SellTaskMoneyOrder/AuditAgree", o)));
        Assert.Equal(1, Code(await site.Json("/Member/SellTaskMoneyOrder/AuditAgree", o)));
        Assert.Equal(0, Code(await Buyer("GoLookGoods", o)));
        Assert.Equal(0, Code(await Buyer("GoPayGoods", new(o) { ["payMoney"] = "50", ["orderNo"] = "P1", ["payPic"] = "/Upload/p.png" })));
        var (rival, _) = await Members.Register(2);   // another merchant neither sends nor reads the order
        Assert.Equal(1, Code(await rival.Json("/Member/SellTaskMoneyOrder/OrderSend", o)));
        // A merchant who doesn't own the task is refused on send (1), and its details request
        // fails with 500.
        Assert.Equal(HttpStatusCode.InternalServerError, (await rival.Get("/Member/SellTaskMoneyOrder/Details?orderId=" + orderId)).StatusCode);
        Assert.Equal(0, Code(await site.Json("/Member/SellTaskMoney/OneKeySend", new() { ["taskId"] = taskId.ToString() })));
        Assert.Equal(0, Code(await Buyer("GoReceivGoods", new(o) { ["remarkPic"] = "/Upload/r.png" })));
        // DtRes with state 4 lists the order once the buyer has confirmed receipt.
        Assert.Equal(orderId, (await site.Json("/Member/SellTaskMoneyOrder/DtRes", new() { ["state"] = "4" })).GetProperty("list")[0].GetProperty("Id").GetInt32());
        Assert.Contains("商家任务订单详情", await site.GetText("/Member/SellTaskMoneyOrder/Details?orderId=" + orderId));
        var buyerBefore = Money(buyerId);
        Assert.Equal(0, Code(await site.Json("/Member/SellTaskMoneyOrder/FinishOrder", o)));
        // Finishing credits the buyer 50 + 5 + 1 = 56 more than before, where 1 is the task's
        // appended money. A second FinishOrder returns 1.
        Assert.Equal(buyerBefore + 50 + 5 + 1, Money(buyerId));
        Assert.Equal(1, Code(await site.Json("/Member/SellTaskMoneyOrder/FinishOrder", o)));
        Assert.Contains("订单", await site.GetText("/Member/SellTaskMoneyOrder/Index?state=4"));
        await AssertSpreadsheet(site, "/Member/SellTaskMoneyOrder/ExportResult?TaskId=" + taskId + "&State=0&ShopId=&PlatformId=&BuyName=&StartTime=&EndTime=");
        // An export for task id 0 still answers 200.
        Assert.Equal(HttpStatusCode.OK, (await site.Get("/Member/SellTaskMoneyOrder/ExportResult?TaskId=0")).StatusCode);

        // The same account cannot take this task a second time even after its order has finished.
        var second = await Buyer("ApplyTask", new() { ["taskId"] = taskId.ToString(), ["accountId"] = accountId.ToString() });
        Assert.Equal(2, Code(second));
        // The userId field is given the buy account id. 0 is refused with 1, and the listed black
        // entry then shows that account's name.
        Assert.Equal(1, Code(await site.Json("/Member/SellTaskMoneyOrder/AddBlackList", new() { ["userId"] = "0", ["orderId"] = orderId.ToString(), ["remark"] = "x" })));
        Assert.Equal(0, Code(await site.Json("/Member/SellTaskMoneyOrder/AddBlackList", new() { ["userId"] = accountId.ToString(), ["orderId"] = orderId.ToString(), ["remark"] = "刷单" })));
        Assert.Contains("黑名单", await site.GetText("/Member/BlackList/Index"));
        var black = (await site.GetJson("/Member/BlackList/GetList?page=1&limit=10&field=CreateTime&order=ascending")).GetProperty("list")[0];
        Assert.Equal(account, black.GetProperty("Account").GetString());
        // Removing black id 0 returns 1; removing the listed entry's id returns 0.
        Assert.Equal(1, Code(await site.Json("/Member/BlackList/Remove", new() { ["blackId"] = "0" })));
        Assert.Equal(0, Code(await site.Json("/Member/BlackList/Remove", new() { ["blackId"] = black.GetProperty("Id").GetInt32().ToString() })));
        // The order row records the merchant as TaskUserId.
        Assert.Equal(merchantId, Convert.ToInt32(Db.Scalar("select TaskUserId from CYMETIX_TaskMoneyOrder where Id=$o", ("$o", orderId))));
    }

    [Fact]
    public async Task RefusingAnOrderGivesTheCopyBack()
    {
        var (site, _, shopId) = await Merchant("200");
        var taskId = await Publish(site, Task(shopId, audit: "1"));
        var (buyer, _) = await Members.Register(1);
        var account = "tb" + DateTime.Now.Ticks;
        await buyer.Json("/Api/Account/BuyAccountEdit", new() { ["Id"] = "0", ["PlatformId"] = "1", ["Account"] = account, ["Sex"] = "1", ["Ages"] = "2", ["AccountLevel"] = "3", ["GoodsName"] = "张三", ["GoodsTel"] = "13800000000", ["GoodsProvince"] = "浙江省", ["GoodsCity"] = "杭州市", ["GoodsArea"] = "西湖区", ["GoodsAddress"] = "文三路1号", ["TbUserInfo"] = "/Upload/a.png" });
        var accountId = Convert.ToInt32(Db.Scalar("select Id from CYMETIX_BuyAccount where Account=$a", ("$a", account)));
        Db.Scalar("update CYMETIX_BuyAccount set State=1 where Id=$a", ("$a", accountId));
        var orderId = (await buyer.Json("/Api/TaskMoney/ApplyTask", new() { ["taskId"] = taskId.ToString(), ["accountId"] = accountId.ToString() })).GetProperty("orderId").GetInt32();
        // Two copies were published and one is taken, leaving stock 1. AuditRefuse returns it, so
        // stock is 2; a second refusal returns 1.
        Assert.Equal(1L, Db.Scalar("select StockCount from CYMETIX_TaskMoney where Id=$t", ("$t", taskId)));
        Assert.Equal(0, Code(await site.Json("/Member/SellTaskMoneyOrder/AuditRefuse", new() { ["orderId"] = orderId.ToString() })));
        Assert.Equal(2L, Db.Scalar("select StockCount from CYMETIX_TaskMoney where Id=$t", ("$t", taskId)));
        Assert.Equal(1, Code(await site.Json("/Member/SellTaskMoneyOrder/AuditRefuse", new() { ["orderId"] = orderId.ToString() })));
    }

    [Fact]
    public async Task DashboardChartsAndCostList()
    {
        var (site, _, shopId) = await Merchant("200");
        await Publish(site, Task(shopId));
        var home = await site.GetText("/Member/Home/Index");
        Assert.Contains("商家中心", home);
        Assert.Contains("sellIndex.js", home);
        Assert.Contains("sellIndex.js", await site.GetText("/member/home"));   // where login and register send a member
        var stat = (await site.GetJson("/Member/Home/GetTaskOrderStatis")).GetProperty("data");
        Assert.Equal(7, stat.GetProperty("daysData").GetArrayLength());
        // The task chart spans 7 days, and its last entry counts the one task just published.
        Assert.Equal(1, stat.GetProperty("taskData")[6].GetInt32());
        Assert.Equal(30, (await site.GetJson("/Member/Home/GetTaskOrderMoneyStatis")).GetProperty("data").GetProperty("daysData").GetArrayLength());
        Assert.Contains("服务费标准", await site.GetText("/Member/Wealth/CostList"));
        // Channel 1 with no platform filter lists 3 fee rows.
        Assert.Equal(3, (await site.GetJson("/Member/Wealth/GetBaseCostList?channelId=1&platId=&page=1&limit=10")).GetProperty("count").GetInt32());
        Assert.Contains("会员中心", await site.GetText("/Member/Home/Default"));
        var (buyer, _) = await Members.Register(1);
        // A buyer opening the merchant task list is redirected rather than served.
        Assert.Equal(HttpStatusCode.Redirect, (await buyer.Get("/Member/SellTaskMoney/GetList")).StatusCode);
    }

    [Fact]
    public async Task CollectorReadsTheShopsItemPagesOfTheStandIn()
    {
        var site = new Site();
        var root = Site.OutsideUrl;   // stubs/OutsideServices serves the item pages of items.tsv
        var tb = await site.Json("/Api/Collector/GetProdInfo", new() { ["plat"] = "1", ["url"] = root + "/item.taobao.com/item.htm?id=1" });
        // Platform 1 accepts both item page paths here. The name, picture and price come from the
        // page served at Site.OutsideUrl.
        Assert.Equal(("夏季新款碎花连衣裙", "https://img.alicdn.com/imgextra/i1/dress.jpg", 89m), (tb.GetProperty("data").GetProperty("GoodsName").GetString(), tb.GetProperty("data").GetProperty("GoodsPic").GetString(), tb.GetProperty("data").GetProperty("UnitPrice").GetDecimal()));
        var tm = await site.Json("/Api/Collector/GetProdInfo", new() { ["plat"] = "1", ["url"] = root + "/detail.tmall.com/item.htm?id=1" });
        Assert.Equal(199.5m, tm.GetProperty("data").GetProperty("UnitPrice").GetDecimal());
        var jd = await site.Json("/Api/Collector/GetProdInfo", new() { ["plat"] = "2", ["url"] = root + "/item.jd.com/1.html" });
        Assert.Equal("蓝牙降噪耳机", jd.GetProperty("data").GetProperty("GoodsName").GetString());
        // An item id with no page gives "失败". Platform 3 is answered as not supported, and
        // platform 99 with code 1.
        Assert.Equal("失败", (await site.Json("/Api/Collector/GetTaoBaoInfo", new() { ["url"] = root + "/item.taobao.com/item.htm?id=999" })).GetProperty("msg").GetString());
        Assert.Equal("暂不支持该平台", (await site.Json("/Api/Collector/GetProdInfo", new() { ["plat"] = "3", ["url"] = root })).GetProperty("msg").GetString());
        Assert.Equal(1, Code(await site.Json("/Api/Collector/GetProdInfo", new() { ["plat"] = "99", ["url"] = root })));
    }
}
