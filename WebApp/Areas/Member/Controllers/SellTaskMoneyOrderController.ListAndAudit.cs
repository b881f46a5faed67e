/*
 * Lists the signed-in merchant's task orders and lets the merchant act on single orders. List
 * prepares the page, GetList builds a filter that always starts with TaskUserId and lets
 * taskOrderDal.GetListPage do the paging, and the three POST actions each reload the order by id
 * before acting. Before they change anything, AuditAgree and AuditRefuse check that the order's
 * TaskUserId equals userId and that its state is Submit. AddBlackList checks that the order's
 * TaskUserId equals userId and that the posted account is the order's buy account.
 */
using CYMETIX.Core.Common;
using CYMETIX.DAL;
using CYMETIX.Model;
using CYMETIX.MvcEx;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace WebApp.Areas.Member.Controllers
{
        //卖出金额订单
    public partial class SellTaskMoneyOrderController : BaseController
    {
        /// <summary>
        /// 订单列表页：taskId 为本人任务时只看该任务的订单
        /// </summary>
        public ActionResult List(int? taskId)
        {
            // Only platforms in the 启用 state reach the view's platform list.
            ViewBag.PlatformList = platformDal.CachePlatformList.Where(p => p.State == TaskPlatformModel.EnumState.启用).ToList();
            ViewBag.ShopList = shopDal.GetList(new { UserId = userId, State = ShopAccountModel.EnumState.启用 });
            ViewBag.ChannelCallKey = "MoneyTask";
            // A missing taskId becomes 0 through GetValueOrDefault.
            var task = taskDal.GetModel(taskId.GetValueOrDefault());
            // The task reaches the view only if it exists and belongs to userId, so another
            // merchant's task id gives the same null model as no id.
            return View(task != null && task.UserId == userId ? task : null);
        }

        /// <summary>
        /// 本人任务的订单（State 为 0 时不限状态）
        /// </summary>
        public JsonResult GetList()
        {
            // The owner filter is added before the query keys, so request values can narrow the
            // list but never reach other merchants' orders.
            var filter = new Dictionary<string, string> { { "TaskUserId", userId.ToString() } };
            foreach (var key in new[] { "TaskId", "PlatformId", "ShopId", "BuyName", "State" })
            {
                // An empty value and "0" are both skipped, so State=0 or TaskId=0 means no filter
                // on that key. For example, ?State=0&BuyName=abc adds only BuyName.
                if (!string.IsNullOrEmpty(Request.QueryString[key]) && Request.QueryString[key] != "0")
                    filter.Add(key, Request.QueryString[key]);
            }
            // Date-only inputs are widened to whole days, so both boundary days are included.
            if (!string.IsNullOrEmpty(Request.QueryString["StartTime"]))
                filter.Add("StartTime", Request.QueryString["StartTime"] + " 00:00:00");
            if (!string.IsNullOrEmpty(Request.QueryString["EndTime"]))
                filter.Add("EndTime", Request.QueryString["EndTime"] + " 23:59:59");
            int total = 0;
            // Turns a nullable timestamp into text, or "" when it is null.
            Func<dynamic, string> time = t => t == null ? "" : t.ToString("yyyy-MM-dd HH:mm:ss");
            // Page defaults to 1 and limit to 10. The finish percentages are
            // finished×100/accepted, for example 3 of 4 gives 75. Each is 0 when nothing was
            // accepted, which avoids dividing by zero. isComplaints is true if a complaint exists
            // or if the state lies between WaitBrowse and WaitAudit inclusive.
            var list = taskOrderDal.GetListPage(EKRequest.GetQueryInt("page", 1), EKRequest.GetQueryInt("limit", 10), filter, "Id desc", ref total).Select(x => new
            {
                x.Id, x.TaskUserId, x.AccountId, x.ShopName, x.BuyName, x.ExpressName, x.ExpressCode, x.TaskTip, x.TaskRemark, x.GoodsPic, x.UnitPrice, x.AppendMoney,
                x.LevelIcon, x.LevelName, x.BuySCount, x.BuyGCount,
                State = ((TaskMoneyOrderModel.EnumState)x.State).ToString(),
                AcceptTime = time(x.AcceptTime), LookGoodsTime = time(x.LookGoodsTime), PayTime = time(x.PayTime),
                SendTime = time(x.SendTime), RecTime = time(x.RecTime), FinishTime = time(x.FinishTime),
                BuyFinishPercentMonth = x.MonthAccept == 0 ? 0 : x.MonthFinish * 100 / x.MonthAccept,
                BuyFinishPercent = x.AllAccept == 0 ? 0 : x.AllFinish * 100 / x.AllAccept,
                isComplaints = x.Complaints > 0 || (x.State >= (int)TaskMoneyOrderModel.EnumState.WaitBrowse && x.State <= (int)TaskMoneyOrderModel.EnumState.WaitAudit),
                ComplaintsText = x.Complaints > 0 ? "查看投诉" : "投诉"
            }).ToList();
            // AllowGet is needed because this list is fetched by GET with query-string filters.
            return Json(new { code = 0, msg = "加载完成", count = total, list = list }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 同意接单：待审核订单进入待浏览
        /// </summary>
        [HttpPost]
        public JsonResult AuditAgree()
        {
            var order = taskOrderDal.GetModel(EKRequest.GetFormInt("orderId"));
            // A missing order, another merchant's order and an order past Submit all get the same
            // error.
            if (order == null || order.TaskUserId != userId || order.State != TaskMoneyOrderModel.EnumState.Submit)
                return Json(new { code = 1, msg = "订单状态错误" });
            // Submit moves to WaitBrowse, and the reply reports whether Update succeeded.
            order.State = TaskMoneyOrderModel.EnumState.WaitBrowse;
            return Json(taskOrderDal.Update(order) ? new { code = 0, msg = "操作成功" } : new { code = 1, msg = "操作失败" });
        }

        /// <summary>
        /// 拒绝接单：待审核订单由商户取消，任务份数退回
        /// </summary>
        [HttpPost]
        public JsonResult AuditRefuse()
        {
            var order = taskOrderDal.GetModel(EKRequest.GetFormInt("orderId"));
            if (order == null || order.TaskUserId != userId || order.State != TaskMoneyOrderModel.EnumState.Submit)
                return Json(new { code = 1, msg = "订单状态错误" });
            // The owning task and the order are passed with the Member cancel role, and the
            // result's Code and Message are returned unchanged.
            var result = taskOrderDal.CancelTaskOrder(taskDal.GetModel(order.TaskId), order, TaskMoneyOrderModel.EnumCancelRole.Member);
            return Json(new { code = result.Code, msg = result.Message });
        }

        /// <summary>
        /// 把订单的买号拉入本人黑名单
        /// </summary>
        [HttpPost]
        public JsonResult AddBlackList()
        {
            var order = taskOrderDal.GetModel(EKRequest.GetFormInt("orderId"));
            var account = accountDal.GetModel(EKRequest.GetFormInt("userId"));
            // Both records must exist, the order must be the caller's, and the posted account must
            // be the order's own buy account, so an unrelated account cannot be blacklisted
            // through this order.
            if (order == null || account == null || order.TaskUserId != userId || order.AccountId != account.Id)
                return Json(new { code = 1, msg = "参数错误" });
            var blackDal = new BlackUserDal();
            // Duplicates are detected by account name within the caller's list, not by account Id.
            if (blackDal.Count("where UserId=@UserId and Account=@Account", new { UserId = userId, Account = account.Account }) > 0)
                return Json(new { code = 1, msg = "该买号已在黑名单中" });
            // The remark is optional free text from the form.
            blackDal.Insert(new BlackUserModel { UserId = userId, Account = account.Account, Remarks = EKRequest.GetFormString("remark"), CreateTime = DateTime.Now });
            return Json(new { code = 0, msg = "操作成功" });
        }
    }
}
