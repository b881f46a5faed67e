/*
 * Handles money and points pages: balance summaries, withdrawal and recharge history, recharge QR
 * codes, a payment callback, and the errand cost list. Summary actions load all of the user's log
 * rows and add the amounts in memory, so their totals cover every row and not just one page.
 * GetRechargeList always filters by the user, while GetBaseCostList has no user filter. Both let a
 * DAL GetListPage sort and page the results. CreateQRCode puts userId into the payment link, and
 * PayCallback checks an MD5 signature before passing the user and amount to
 * RechargeLogDal.AddPayCallBack.
 */
using CYMETIX.Core;
using CYMETIX.Core.Common;
using CYMETIX.DAL;
using CYMETIX.Model;
using CYMETIX.MvcEx;

using Gma.QrCodeNet.Encoding;
using Gma.QrCodeNet.Encoding.Windows.Render;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;

namespace WebApp.Areas.Member.Controllers
{
    /// <summary>
    /// Every action is open to both roles except those marked Business only, and PayCallback opts
    /// out of sign-in with AllowAnonymous.
    /// </summary>
    [FormAuthorize(Roles = "Shokey,Business")]
    public class WealthController : BaseController
    {
        public ActionResult OperateLog()
        {
            var operateLogDal = new OperateLogDal();
            var user = new UserInfoDal().GetModel(userId);
            ViewBag.Money = user.Money;
            var operateLogs = operateLogDal.GetList(new { UserId = userId });
            // Expenses sum the negative amounts, so TotalZc is zero or below, TotalSr sums the
            // positive amounts, and AllSr is the net. For example, logs of 100, -30 and -20 give
            // -50, 100 and 50.
            ViewBag.TotalZc = operateLogs.Where(op => op.Money < 0).Sum(o => o.Money);
            ViewBag.TotalSr = operateLogs.Where(op => op.Money > 0).Sum(o => o.Money);
            ViewBag.AllSr = operateLogs.Sum(o => o.Money);
            return View();
        }


        /// <summary>
        /// 提现记录
        /// </summary>
        /// <returns></returns>
        public ActionResult WithdrawList()
        {
            var user = new UserInfoDal().GetModel(userId);
            ViewBag.Money = user.Money;
            var withdrawLogs = new WithdrawLogDal().GetList(new { UserId = userId });
            // Only Success rows count. The cutoffs are measured from the current server time, and
            // CreateTime must be strictly after them.
            ViewBag.WeekSuccess = withdrawLogs.Where(l => l.State == WithdrawLogModel.EnumState.Success && l.CreateTime > DateTime.Now.AddDays(-7)).Sum(o => o.Money); //近7天成功           
            ViewBag.MonthSuccess = withdrawLogs.Where(l => l.State == WithdrawLogModel.EnumState.Success && l.CreateTime > DateTime.Now.AddMonths(-1)).Sum(o => o.Money); //近1月成功
            ViewBag.TotalSuccess = withdrawLogs.Where(l => l.State == WithdrawLogModel.EnumState.Success).Sum(o => o.Money); //总计成功
            return View();
        }
        /// <summary>
        /// 充值二维码付款信息
        /// </summary>
        /// <returns></returns>
        public ActionResult RechargePay()
        {
            var user = new UserInfoDal().GetModel(userId);
            ViewBag.Money = user.Money;
            return View();
        }
        /// <summary>
        /// 生成二维码
        /// </summary>
        /// <param name="money"></param>
        /// <returns></returns>
        public JsonResult CreateQRCode(decimal money)
        {
            string alipayPid = SysConfigsStatic.ConfigValue("recharge_alipay_pid");
            var contentInfo = string.Empty;
            // Config value 1 builds a scan link whose JSON biz_data holds the payee id, amount and
            // userId. Value 2 builds a transfer link that carries the same values as query
            // parameters. Any other value leaves contentInfo empty.
            if (SysConfigsStatic.ConfigValue("recharge_show_qrcode_type") == "1")
            {
                contentInfo = "alipays://platformapi/startapp?appId=20000123&actionType=scan&biz_data={\"s\": \"money\",\"u\": \"" + alipayPid + "\",\"a\": \"" + money.ToString() + "\",\"m\":\"" + userId + "\"}";
            }
            if (SysConfigsStatic.ConfigValue("recharge_show_qrcode_type") == "2")
            {
                contentInfo = string.Format("alipays://platformapi/startapp?appId=09999988&actionType=toAccount&goBack=NO&amount={0}&userId={1}&memo={2}", money.ToString(), alipayPid, userId);
            }
            QrCode qrcode = new QrCode();
            new QrEncoder(ErrorCorrectionLevel.M).TryEncode(contentInfo, out qrcode);
            // Each module is drawn 9 pixels square, with a two-module quiet zone, and the PNG goes
            // into a memory stream.
            var render = new GraphicsRenderer(new FixedModuleSize(9, QuietZoneModules.Two));
            var stream = new MemoryStream();
            render.WriteToStream(qrcode.Matrix, ImageFormat.Png, stream);
            // The image goes back as base64 in msg, and suc is true whenever that string is
            // non-empty.
            string imgBase64 = Convert.ToBase64String(stream.ToArray());
            if (!string.IsNullOrEmpty(imgBase64))
            {
                return Json(new { suc = true, msg = imgBase64 }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { suc = false, msg = "付款码生成错误" }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 支付宝支付回调
        /// </summary>
        /// <returns></returns>
        [AllowAnonymous]
        public ActionResult PayCallback()
        {
            //返回信息            
            string tradeNo = EKRequest.GetFormString("tradeNo");
            // The amount and the paying user come from the posted Money and title fields, and
            // missing values read as 0.
            decimal money = EKRequest.GetFormDecimal("Money", 0M);
            Int32 payUserId = EKRequest.GetFormInt("title", 0);
            string memo = EKRequest.GetFormString("memo");
            string sign = EKRequest.GetFormString("Sign");
            string Gateway = EKRequest.GetFormString("Gateway");
            string app_pid = SysConfigsStatic.ConfigValue("recharge_app_pid");
            string app_key = SysConfigsStatic.ConfigValue("recharge_app_key");
            // The expected signature is the upper-case MD5 of app_pid, app_key, tradeNo, money,
            // payUserId and memo, joined in that order with no separators. The sender must produce
            // the same text, including money's exact form, because "100" and "100.00" hash
            // differently.
            string localsign = MD5Encode.GetMd5Hash(app_pid + app_key + tradeNo + money + payUserId + memo).ToUpper();
            // The incoming Sign is upper-cased, so the comparison ignores letter case.
            if (sign.ToUpper() == localsign)
            {               
                // Code 0 from AddPayCallBack yields plain Success. Any other code yields Fail
                // followed by the message.
                var log = new RechargeLogDal().AddPayCallBack(payUserId,tradeNo,money);
                if (log.Code == 0)
                {
                    return Content("Success");
                }
                else
                {
                    return Content("Fail" + log.Message);
                }                
            }
            else
            {
                // On a signature mismatch the reply is IncorrectOrder and no record is touched.
                return Content("IncorrectOrder");
            }
        }
        /// <summary>
        /// 充值记录
        /// </summary>
        /// <returns></returns>
        public ActionResult RechargeList()
        {
            var user = new UserInfoDal().GetModel(userId);
            ViewBag.Money = user.Money;
            var rechargeLogs = new RechargeLogDal().GetList(new { UserId = userId });
            ViewBag.WeekSuccess = rechargeLogs.Where(l => l.State == RechargeLogModel.EnumState.Success && l.CreateTime > DateTime.Now.AddDays(-7)).Sum(o => o.Money); //近7天成功           
            ViewBag.MonthSuccess = rechargeLogs.Where(l => l.State == RechargeLogModel.EnumState.Success && l.CreateTime > DateTime.Now.AddMonths(-1)).Sum(o => o.Money); //近1月成功
            ViewBag.TotalSuccess = rechargeLogs.Where(l => l.State == RechargeLogModel.EnumState.Success).Sum(o => o.Money); //总计成功
            return View();
        }
        /// <summary>
        /// datatable 充值记录
        /// </summary>
        /// <returns></returns>
        public JsonResult GetRechargeList()
        {
            string order = "Id desc";
            // Because the field name is joined into the sort clause, it is accepted only if it is
            // letters, digits and underscores that do not start with a digit. Anything else keeps
            // Id desc.
            if (!string.IsNullOrEmpty(Request.QueryString["field"]) && Regex.IsMatch(Request.QueryString["field"], "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                // Only the exact value "ascending" sorts upward, and any other value, including
                // "asc", gives desc.
                order = Request.QueryString["field"] + " " + (Request.QueryString["order"] == "ascending" ? "asc" : "desc");
            }
            var whereList = new Dictionary<string, string>();
            // The user filter is always added, so other users' recharges never appear.
            whereList.Add("UserId", userId.ToString());
            if (!string.IsNullOrEmpty(Request.QueryString["PayType"]))
            {
                whereList.Add("PayType", EKRequest.GetQueryString("PayType"));
            }
            if (!string.IsNullOrEmpty(Request["CardNumber"]))
            {
                whereList.Add("CardNumber", EKRequest.GetQueryString("CardNumber"));
            }
            if (!string.IsNullOrEmpty(Request["Money"]))
            {
                whereList.Add("Money", EKRequest.GetQueryString("Money"));
            }
            if (!string.IsNullOrEmpty(Request["TradeNo"]))
            {
                whereList.Add("TradeNo", EKRequest.GetQueryString("TradeNo"));
            }
            if (!string.IsNullOrEmpty(Request["State"]))
            {
                whereList.Add("State", EKRequest.GetQueryString("State"));
            }
            if (!string.IsNullOrEmpty(Request["StartTime"]))
            {
                whereList.Add("StartTime", EKRequest.GetQueryString("StartTime") + " 00:00:00");
            }
            if (!string.IsNullOrEmpty(Request["EndTime"]))
            {
                whereList.Add("EndTime", EKRequest.GetQueryString("EndTime") + " 23:59:59");
            }
            int totalCount = 0;
            // This GetListPage returns the row count through an out parameter. Page defaults to 1
            // and limit to 10.
            var query = (from item in new RechargeLogDal().GetListPage(EKRequest.GetQueryInt("page", 1), EKRequest.GetQueryInt("limit", 10), whereList, order, out totalCount) 
                         select new {
                             // PayType and State are sent as enum member names, and Enum.GetName
                             // gives null for a number that has no member.
                             item.Id,
                             PayType = Enum.GetName(typeof(RechargeLogModel.EnumPayType), item.PayType),
                             item.CardNumber,
                             item.Money,
                             State = Enum.GetName(typeof(RechargeLogModel.EnumState), item.State),
                             item.UserId,
                             item.TradeNo,
                             CreateTime = item.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                             item.uLoginName
                          });
            return Json(new { code = 0, msg = "加载完成", count = totalCount, list = query.ToList() }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 积分账户记录列表
        /// </summary>
        /// <returns></returns>
        public ActionResult PointList()
        {
            var dao = new PointLogDal();
            var user = new UserInfoDal().GetModel(userId);
            ViewBag.Point = user.Point;
            var pointlist = dao.GetList(new { UserId = userId });
            // These are the same three sums as the money log, taken over points. For example, 50,
            // -10 and -5 give -15, 50 and 35.
            ViewBag.TotalZc = pointlist.Where(op => op.Point < 0).Sum(o => o.Point);
            ViewBag.TotalSr = pointlist.Where(op => op.Point > 0).Sum(o => o.Point);
            ViewBag.AllSr = pointlist.Sum(o => o.Point);
            return View();
        }

        /// <summary>
        /// 提现申请
        /// </summary>
        /// <returns></returns>
        public ActionResult Withdraw()
        {
            var dao = new WithdrawAccountDal();
            // The first of the user's accounts with State 1 becomes the view model, or null when
            // there is none.
            var model = dao.GetList(new { UserId = userId, State = 1 }).FirstOrDefault();
            ViewBag.Money = new UserInfoDal().GetModel(userId).Money;
            //提现账户类型
            ViewBag.TxAccountType = SysConfigsStatic.ConfigValue("withdraw_account_type");
            // Limits and fee settings go to the view as raw config strings, and none are converted
            // here.
            ViewBag.TxMinMoneyLimit = SysConfigsStatic.ConfigValue("withdraw_user_min_money");
            ViewBag.TxMaxMoneyLimit = SysConfigsStatic.ConfigValue("withdraw_user_max_money");
            //最低手续费
            ViewBag.MinMoney = SysConfigsStatic.ConfigValue("withdraw_lessthen_money");
            ViewBag.MinScale = SysConfigsStatic.ConfigValue("withdraw_lessthen_money_service_charge");
            //最高手续费
            ViewBag.MaxMoney = SysConfigsStatic.ConfigValue("withdraw_greaterthen_money");
            ViewBag.MaxScale = SysConfigsStatic.ConfigValue("withdraw_greaterthen_money_service_charge");
            return View(model);
        }

        
        #region 兼职服务商侧

        /// <summary>
        /// 卖手管理页面
        /// </summary>
        /// <returns></returns>
        [FormAuthorize(Roles = "Business")]
        public ActionResult CostList()
        {
            TaskPlatformDal platdal = new TaskPlatformDal();
            // Only Normal platforms and channels fill the filter lists.
            ViewBag.PlatformList = platdal.CachePlatformList.Where(p => p.State == TaskPlatformModel.EnumState.Normal).ToList();
            TaskChannelDal channelDal = new TaskChannelDal();
            ViewBag.channelList = channelDal.CacheChannelList.Where(c => c.State == TaskChannelModel.EnumState.Normal).ToList();
            return View();
        }
        /// <summary>
        /// 获取跑腿结算列表
        /// </summary>
        /// <returns></returns>
        [FormAuthorize(Roles = "Business")]
        public JsonResult GetBaseCostList()
        {
            string order = "MinMoney asc";
            // This uses the same identifier check as GetRechargeList before the field is joined
            // into the sort clause.
            if (!string.IsNullOrEmpty(Request.QueryString["field"]) && Regex.IsMatch(Request.QueryString["field"], "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                // Here "desc" and "descending" both sort downward and anything else sorts upward.
                // That is the reverse default of GetRechargeList.
                order = Request.QueryString["field"] + " " + (Request.QueryString["order"] == "desc" || Request.QueryString["order"] == "descending" ? "desc" : "asc");
            }
            var whereList = new Dictionary<string, string>();
            // The query keys channelId and platId map to the ChannelId and PlatformId filters.
            // Without them, every cost row is listed.
            if (!string.IsNullOrEmpty(Request.QueryString["channelId"]))
            {
                whereList.Add("ChannelId", EKRequest.GetQueryString("channelId"));
            }
            if (!string.IsNullOrEmpty(Request.QueryString["platId"]))
            {
                whereList.Add("PlatformId", EKRequest.GetQueryString("platId"));
            }
            int totalCount = 0;
            // Page defaults to 1 and limit to 10, and the count comes back through totalCount.
            var costConfigs = new TaskServiceCostConfigDal().GetListPage(EKRequest.GetQueryInt("page", 1), EKRequest.GetQueryInt("limit", 10), whereList, order, out totalCount);
            var query = (from item in costConfigs
                         select new
                         {
                             item.Id,
                             item.ChannelId,
                             item.PlatformId,
                             item.MinMoney,
                             item.MaxMoney,
                             item.SellerCost,
                             item.ChannelName,
                             item.PlatformName
                         });
            return Json(new { code = 0, msg = "加载完成", count = totalCount, list = query.ToList() }, JsonRequestBehavior.AllowGet);
        }
        #endregion
    }
}
