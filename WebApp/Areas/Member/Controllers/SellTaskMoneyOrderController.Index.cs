/*
 * Serves one merchant a filtered, paged list of task orders in a single state. Index passes the
 * requested state number to its view as the model. DtRes checks that the caller has a shop, builds
 * the owner, state and buy-account filters, and lets TaskMoneyOrderDal.GetListPage run the query
 * and paging. It then turns each dynamic row into display strings.
 */
using CYMETIX.DAL;
using CYMETIX.Model;
using CYMETIX.MvcEx;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using CYMETIX.ORM;
using Newtonsoft.Json;

namespace WebApp.Areas.Member.Controllers
{
    [FormAuthorize(Roles = "Business")]
    public partial class SellTaskMoneyOrderController : BaseController
    {
        public ActionResult Index(int state = 1)
        {
            return View(state);
        }
        public JsonResult DtRes(string key, int state = 1, int page = 1, int limit = 10)
        {
            // The caller must own a shop. If there is none, an error result is returned before
            // any query runs.
            var shop = shopDal.GetModel("where UserId=@UserId", new { UserId = userId });
            if (shop == null)
                return Json(new { code = 1, msg = "您不拥有任何店铺！" });

            var filter = new Dictionary<string, string> { { "TaskUserId", userId.ToString() } };
            // Any state number outside 2 to 5, such as 0 or 9, falls through to 审核成功.
            TaskMoneyOrderModel.EnumState eState = TaskMoneyOrderModel.EnumState.审核成功;
            if (state == 2)
            {
                eState = TaskMoneyOrderModel.EnumState.等待用户发货;
            }
            else if (state == 3)
            {
                eState = TaskMoneyOrderModel.EnumState.用户已发货;
            }
            else if (state == 4)
            {
                eState = TaskMoneyOrderModel.EnumState.确认收货;
            }
            else if (state == 5)
            {
                eState = TaskMoneyOrderModel.EnumState.已经退货;
            }

            // The TaskUserId filter keeps other merchants' orders out of the result.
            filter.Add("State", ((int)eState).ToString());

            // The key searches the buy account name.
            if (!string.IsNullOrEmpty(key))
                filter.Add("BuyName", key);
            int total = 0;
            
            var rows = (from tmo in taskOrderDal.GetListPage(page, limit, filter, "Id desc", ref total)
                        select new
                        {
                            Id = tmo.Id,
                            State = ((TaskMoneyOrderModel.EnumState)tmo.State).ToString(),
                            ShopName = tmo.ShopName,
                            BuyName = tmo.BuyName,
                            UnitPrice = tmo.UnitPrice,
                            ExpressName = tmo.taskExpressCode == 0 ? "" : new ExpressDal().GetModel("where Code=@Code", new { Code = tmo.taskExpressCode }).Name,
                            ExpressCode = tmo.ExpressCode == null ? "" : tmo.ExpressCode,
                            AcceptTime = tmo.AcceptTime.ToString("yyyy-MM-dd HH:mm:ss"),
                            LookGoodsTime = tmo.LookGoodsTime == null ? "" : tmo.LookGoodsTime.ToString("yyyy-MM-dd HH:mm:ss"),
                            PayTime = tmo.PayTime == null ? "" : tmo.PayTime.ToString("yyyy-MM-dd HH:mm:ss"),
                            SendTime = tmo.SendTime == null ? "" : tmo.SendTime.ToString("yyyy-MM-dd HH:mm:ss"),
                            RecTime = tmo.RecTime == null ? "" : tmo.RecTime.ToString("yyyy-MM-dd HH:mm:ss"),
                            FinishTime = tmo.FinishTime == null ? "" : tmo.FinishTime.ToString("yyyy-MM-dd HH:mm:ss")
                        });
            
            return Json(new { code = 0, msg = "加载完成", count = total, list = rows.ToList() });
        }
    }
}
