/*
 * Returns one page of the signed-in merchant's paid purchase tasks as JSON. GetList builds a sort
 * clause and a filter dictionary from the request, then passes both to TaskMoneyDal.GetListPage
 * along with the page number and page size. It maps each returned row into a display object with
 * readable labels and a per-platform sharing flag. The same dal instance also supplies the
 * ChannelId for that flag lookup, and the total match count comes back through an out parameter.
 */
using CYMETIX.Core;
using CYMETIX.Core.Common;
using CYMETIX.Core.Extensions;
using CYMETIX.DAL;
using CYMETIX.Model;
using CYMETIX.MvcEx;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Mvc;

namespace WebApp.Areas.Member.Controllers
{
    [FormAuthorizeAttribute(Roles = "Business")]
    public partial class SellTaskMoneyController : BaseController
    {
        /// <summary>
        /// Every filter is optional; only the owner filter is always applied.
        /// </summary>
        public JsonResult GetList()
        {
            TaskMoneyDal dal = new TaskMoneyDal();
            string order = "Id desc";
            // The field value is used only when it looks like an identifier or dotted path,
            // because it is joined directly into the sort text; anything else keeps the
            // newest-first "Id desc".
            if (!string.IsNullOrEmpty(Request.QueryString["field"]) && Regex.IsMatch(Request.QueryString["field"], "^[A-Za-z_][A-Za-z0-9_.]*$"))
            {
                order = Request.QueryString["field"] + " " + (Request.QueryString["order"] == "ascending" ? "asc" : "desc");
            }
            var param = new Dictionary<string, string>();
            // UserId is always added, so the results are limited to the current user's tasks.
            param.Add("UserId", userId.ToString());
            // A PlatformId or State of "0" means no filter, so that key is left out of the
            // dictionary.
            if (!string.IsNullOrEmpty(Request["PlatformId"]) && Request["PlatformId"] != "0")
            {
                param.Add("PlatformId", EKRequest.GetQueryString("PlatformId"));
            }
            if (!string.IsNullOrEmpty(Request["State"]) && EKRequest.GetQueryString("State") != "0")
            {
                param.Add("State", EKRequest.GetQueryString("State"));
            }
            if (!string.IsNullOrEmpty(Request["ShopId"]))
            {
                param.Add("ShopId", EKRequest.GetQueryString("ShopId"));
            }
            if (!string.IsNullOrEmpty(Request["StartTime"]))
            {
                // Bare dates are widened to whole days: giving the same day as StartTime and
                // EndTime covers 00:00:00 through 23:59:59 of that day.
                param.Add("StartTime", EKRequest.GetQueryString("StartTime") + " 00:00:00");
            }
            if (!string.IsNullOrEmpty(Request["EndTime"]))
            {
                param.Add("EndTime", EKRequest.GetQueryString("EndTime") + " 23:59:59");
            }
            var count = 0;
            // page defaults to 1 and limit to 10, and count receives the total number of matches
            // rather than the page size. Restriction labels are empty when their limit is 0. Buy
            // level uses the Tb level enum when the platform call key is "TaoBao" and the Jd enum
            // otherwise. ShareTaskEnable is read for each row from task_share_enable, using that
            // row's platform and the dal's channel.
            var list = dal.GetListPage(EKRequest.GetQueryInt("page", 1), EKRequest.GetQueryInt("limit", 10), param, order, out count).Select(x =>
                new
            {
                x.Id,
                x.PlatformId,
                x.OrderTerminal,
                x.PlatName,
                x.PlatIcon,
                x.uLoginName,
                x.ShopName,
                x.GoodsName,
                x.GoodsPic,
                x.GoodsUrl,
                x.UnitPrice,
                EnterShopType = ((TaskMoneyModel.EnumEnterShopType)x.EnterShopType).ToString(),
                TaskCount = x.TaskCount,
                StockCount = x.StockCount,
                TaskTip = x.TaskTip,
                RemarkType = x.RemarkType,
                AppendRemarkType = x.AppendRemarkType,
                ContrastNum = x.ContrastNum,
                BrowseNum = x.BrowseNum,
                DelayBuyDay = x.DelayBuyDay,
                AppendMoney = x.AppendMoney,
                LimitBuyLevel = x.LimitBuyLevel,
                BuyLevel = x.LimitBuyLevel > 0 ? (TaskPlatformDal.GetPlatformCallKey(x.PlatformId) == "TaoBao" ? ((BuyAccountModel.EnumTbAccountLevel)x.LimitBuyLevel).ToString() : ((BuyAccountModel.EnumJdAccountLevel)x.LimitBuyLevel).ToString()) : "",
                LimitCollectShop = x.LimitCollectShop,
                LimitCollectGoods = x.LimitCollectGoods,
                LimitChat = x.LimitChat,
                LimitAuditAccount = x.LimitAuditAccount,
                LimitSex = x.LimitSex,
                Sex = x.LimitSex > 0 ? ((BuyAccountModel.EnumSex)x.LimitSex).ToString() : "",
                LimitAge = x.LimitAge,
                Age = x.LimitAge > 0 ? ((BuyAccountModel.EnumAges)x.LimitAge).GetDescription() : "",
                LimitArea = x.LimitArea,
                TaskRemarkFlag = x.TaskRemarkFlag,
                TaskRemark = x.TaskRemark,
                State = ((TaskMoneyModel.EnumState)x.State).ToString(),
                ShareTaskEnable = SysConfigsStatic.ConfigValue("task_share_enable", (int)x.PlatformId, dal.ChannelId, true),
                CreateTime = x.CreateTime.ToString("yyyy-MM-dd HH:mm:ss")

            }).ToList<dynamic>();

            // AllowGet is required because MVC otherwise refuses to return JSON to a GET request.
            return Json(new { code = 0, msg = "加载完成", count = count, list = list }, JsonRequestBehavior.AllowGet);
        }


    }
}
