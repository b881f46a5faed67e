/*
 * Serves JSON wallet data for the signed-in member and accepts withdrawal requests. The three list
 * actions follow the same path: build a sort clause from the query string, gather filters into a
 * dictionary that always starts with the member's UserId, call the matching DAL pager, and reshape
 * each row. Each list reply carries code 0, a message, the total row count from the pager's out
 * parameter, and the current page. Withdraw checks the amount and passes the DAL's result code and
 * message back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;
using CYMETIX.Core.Common;
using CYMETIX.DAL;
using CYMETIX.Model;
using CYMETIX.MvcEx;
using WebApp.Controllers;

namespace WebApp.Areas.Api.Controllers
{
    /// <summary>
    /// 钱包/积分/提现
    /// </summary>
    [FormAuthorize(Roles = "Shokey,Business")]
    public class WealthController : BaseController
    {
        public JsonResult GetOperateList()
        {
            // Rows are newest-first by Id unless a usable sort field is given.
            string orderby = "Id desc";
            // Only a name made of letters, digits and underscores that does not start with a digit
            // replaces the default. Any other field value keeps "Id desc".
            if (!string.IsNullOrEmpty(Request.QueryString["field"]) && Regex.IsMatch(Request.QueryString["field"], "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                // Only the exact value "ascending" sorts upward, and a missing or different order
                // means descending. For example, field=Money&order=ascending gives "Money asc".
                orderby = string.Format("{0} {1}", Request.QueryString["field"], Request.QueryString["order"] == "ascending" ? "asc" : "desc");
            }
            Dictionary<string, string> whereParams = new Dictionary<string, string>();
            // UserId is added before any optional filter, so every query the DAL receives carries
            // the current member's id.
            whereParams.Add("UserId", userId.ToString());
            if (!string.IsNullOrEmpty(Request["type"]))
            {
                // The type value from the query string is stored under the "Money" key.
                whereParams.Add("Money", EKRequest.GetQueryString("type"));
            }
            if (!string.IsNullOrEmpty(Request["StartTime"]))
            {
                // A day-only StartTime is widened to that day's first second, and EndTime below to
                // its last second, so both boundary days are fully included.
                whereParams.Add("StartTime", EKRequest.GetQueryString("StartTime") + " 00:00:00");
            }
            if (!string.IsNullOrEmpty(Request["EndTime"]))
            {
                whereParams.Add("EndTime", EKRequest.GetQueryString("EndTime") + " 23:59:59");
            }
            int total = 0;
            // The page and limit values fall back to 1 and 10 when absent. The pager fills total
            // with the full match count, not just this page's rows.
            var list = new OperateLogDal().GetListPage(EKRequest.GetQueryInt("page", 1), EKRequest.GetQueryInt("limit", 10), whereParams, orderby, out total).Select(item =>
            {
                return new
                {
                    item.Id,
                    item.Money,
                    Type = Enum.GetName(typeof(OperateLogModel.EnumType), item.Type),
                    item.Remark,
                    item.UserId,
                    item.AccountMoney,
                    CreateTime = Convert.ToDateTime(item.CreateTime).ToString("yyyy-MM-dd HH:mm:ss"),
                    item.uLoginName,
                    item.aLoginName,
                };
            }).ToList();
            // AllowGet is required because MVC refuses to return JSON to a GET request by default.
            return Json(new { code = 0, msg = "加载完成", count = total, list }, JsonRequestBehavior.AllowGet);
        }
        public JsonResult GetPointList()
        {
            string orderby = "Id desc";
            if (!string.IsNullOrEmpty(Request.QueryString["field"]) && Regex.IsMatch(Request.QueryString["field"], "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                orderby = string.Format("{0} {1}", Request.QueryString["field"], Request.QueryString["order"] == "ascending" ? "asc" : "desc");
            }
            Dictionary<string, string> whereParams = new Dictionary<string, string>();
            whereParams.Add("UserId", userId.ToString());
            if (!string.IsNullOrEmpty(Request["type"]))
            {
                // The type value from the query string is stored under the "Point" key.
                whereParams.Add("Point", EKRequest.GetQueryString("type"));
            }
            if (!string.IsNullOrEmpty(Request["StartTime"]))
            {
                whereParams.Add("StartTime", EKRequest.GetQueryString("StartTime") + " 00:00:00");
            }
            if (!string.IsNullOrEmpty(Request["EndTime"]))
            {
                whereParams.Add("EndTime", EKRequest.GetQueryString("EndTime") + " 23:59:59");
            }
            int total = 0;
            // This uses the same paging, sorting and total-count contract as the movements list,
            // but reads from the points log.
            var list = new PointLogDal().GetListPage(EKRequest.GetQueryInt("page", 1), EKRequest.GetQueryInt("limit", 10), whereParams, orderby, out total).Select(item =>
            {
                return new
                {
                    item.Id,
                    item.Point,
                    Type = Enum.GetName(typeof(PointLogModel.EnumType), item.Type),
                    item.Remark,
                    item.UserId,
                    item.AccountPoint,
                    CreateTime = Convert.ToDateTime(item.CreateTime).ToString("yyyy-MM-dd HH:mm:ss"),
                    item.uLoginName,
                    item.aLoginName,
                };
            }).ToList();
            return Json(new { code = 0, msg = "加载完成", count = total, list }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 获取提现记录
        /// </summary>
        public JsonResult GetWithdrawList()
        {
            string orderby = "Id desc";
            if (!string.IsNullOrEmpty(Request.QueryString["field"]) && Regex.IsMatch(Request.QueryString["field"], "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                orderby = string.Format("{0} {1}", Request.QueryString["field"], Request.QueryString["order"] == "ascending" ? "asc" : "desc");
            }
            Dictionary<string, string> whereParams = new Dictionary<string, string>();
            whereParams.Add("UserId", userId.ToString());
            if (!string.IsNullOrEmpty(Request.QueryString["Account"]))
            {
                // Account is checked on the query string only, while the other filters below check
                // Request, which also looks at form, cookie and server values.
                whereParams.Add("Account", EKRequest.GetQueryString("Account"));
            }
            if (!string.IsNullOrEmpty(Request["RealName"]))
            {
                whereParams.Add("RealName", EKRequest.GetQueryString("RealName"));
            }
            if (!string.IsNullOrEmpty(Request["Money"]))
            {
                whereParams.Add("Money", EKRequest.GetQueryString("Money"));
            }
            if (!string.IsNullOrEmpty(Request["State"]))
            {
                whereParams.Add("State", EKRequest.GetQueryString("State"));
            }
            if (!string.IsNullOrEmpty(Request["StartTime"]))
            {
                whereParams.Add("StartTime", EKRequest.GetQueryString("StartTime") + " 00:00:00");
            }
            if (!string.IsNullOrEmpty(Request["EndTime"]))
            {
                whereParams.Add("EndTime", EKRequest.GetQueryString("EndTime") + " 23:59:59");
            }
            int total = 0;
            var list = new WithdrawLogDal().GetListPage(EKRequest.GetQueryInt("page", 1), EKRequest.GetQueryInt("limit", 10), whereParams, orderby, out total).Select(item =>
            {
                return new
                {
                    item.Id,
                    item.UserId,
                    item.Account,
                    item.RealName,
                    item.BankName,
                    item.Money,
                    item.ServiceCharge,
                    item.AccountMoney,
                    item.FailContent,
                    CreateTime = Convert.ToDateTime(item.CreateTime).ToString("yyyy-MM-dd HH:mm:ss"),
                    FinishTime = item.FinishTime != null ? Convert.ToDateTime(item.FinishTime).ToString("yyyy-MM-dd HH:mm:ss") : "",
                    State = Enum.GetName(typeof(WithdrawLogModel.EnumState), item.State),
                };
            }).ToList();
            return Json(new { code = 0, msg = "加载完成", count = total, list }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 提现
        /// </summary>
        [HttpPost]
        public JsonResult Withdraw(FormCollection form)
        {
            // The account type arrives as a plain integer and is cast to
            // WithdrawAccountModel.AccountType before it is passed to the DAL.
            int accountType = EKRequest.GetFormInt("wAccountType");
            decimal money = EKRequest.GetFormDecimal("wMoney", 0);
            // A missing or unparsable wMoney falls back to 0, so it is rejected here along with
            // zero and negative amounts. Nothing is written in that case.
            if (money <= 0)
            {
                return Json(new { code = 1, msg = "金额错误" });
            }
            // Whether the withdrawal succeeds, and any deduction it makes, is decided inside
            // AddWithdraw. Its Code and Message are relayed to the client as they are.
            var transMessage = new WithdrawLogDal().AddWithdraw(userId, (WithdrawAccountModel.AccountType)accountType, money);
            return Json(new { code = transMessage.Code, msg = transMessage.Message });
        }
    }
}
