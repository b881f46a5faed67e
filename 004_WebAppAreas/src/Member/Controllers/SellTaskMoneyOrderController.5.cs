/*
 * Serves one merchant's shop a filtered, paged list of task orders in a single state. Index passes
 * the requested state number to its view as the model. DtRes finds the caller's shop, builds
 * equality filters and keyword-search columns, and lets DataTableHelper run the query and paging.
 * It then turns each dynamic row into display strings.
 */
using CYMETIX.DAL;
using CYMETIX.DBUtility;
using CYMETIX.Model;
using CYMETIX.MvcEx;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using WebApp.Areas.Member.Models;
using CYMETIX.ORM;
using Newtonsoft.Json;

namespace WebApp.Areas.Member.Controllers
{
    [FormAuthorize(Roles = "Business")]
    public class SellTaskMoneyOrderController : BaseController
    {
        public ActionResult Index(int state = 1)
        {
            return View(state);
        }
        public JsonResult DtRes(DataTablePager pager, string key, int state = 1)
        {
            // The shop is found from the logged-in member's id. If there is none, an error result
            // is returned before any query runs.
            var shop = shopDal.GetModelByMemberId(this.memberInfo.Id, null);
            if (shop == null)
                return DtError("您不拥有任何店铺！");

            var pms = new List<SqlPm>();
            // The af.Sort = 0 filter stays only for states 1 to 3. States 4 and 5 remove it, so
            // those lists include rows with any Sort value.
            pms.Add(new SqlPm() { Field = "af.Sort", Value = 0, Operator = "=" });
            // Any state number outside 2 to 5, such as 0 or 9, falls through to 审核成功 and keeps the
            // Sort filter.
            TaskMoneyOrderModel.EnumState eState = TaskMoneyOrderModel.EnumState.审核成功;
            var linkName = "MemberFMGoodsOrderInfoEx";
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
                // Single finds the one Sort entry added above.
                pms.Remove(pms.Single(d => d.Field == "af.Sort"));
                eState = TaskMoneyOrderModel.EnumState.确认收货;
            }
            else if (state == 5)
            {
                pms.Remove(pms.Single(d => d.Field == "af.Sort"));
                eState = TaskMoneyOrderModel.EnumState.已经退货;
            }

            // The shopId filter keeps other shops' orders out of the result.
            pms.Add(new SqlPm() { Field = "shopId", Value = shop.Id, Operator = "=" });
            pms.Add(new SqlPm() { Field = "state", Value = eState, Operator = "=" });

            // Each entry pairs a search key with a column expression. The first entry is a
            // subquery that reads Name from MemberFMGoodsOrderInfoEx for the row's doi.Id.
            var linkSearch = new IDictionary<string, string>[] 
            { 
                new Dictionary<string,string> { { "key",key },{ "result",new StringBuilder("(select Name from MemberFMGoodsOrderInfoEx where doi.Id=MemberFMGoodsOrderInfoEx.DigitalOrderInfoId)").ToString() }},
                new Dictionary<string,string> { { "key",key },{ "result","af.Sn"  } }, 
                new Dictionary<string,string> { { "key",key },{ "result","buy.UserName"  } },
                new Dictionary<string,string> { { "key",key },{ "result","ba.BankName"  } },
                new Dictionary<string,string> { { "key",key },{ "result","tmo.ExpressCode"  } },
                new Dictionary<string,string> { { "key",key },{ "result","tmo.Remark"  } },
                new Dictionary<string,string> { { "key","Name" },{ "result", "afi.Name" } }
            };
            // The returned pager replaces the incoming one. Its Rows are read below as dynamic
            // objects.
            pager = DataTableHelper.GetTableData(pager, pms, linkName: linkName, lsLinkSearch: linkSearch);
            
            var rows = (from tmo in pager.Rows.AsEnumerable()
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
            
            var res = DataTableHelper.ToDataTableResult(pager, rows);
            return Json(res);
        }
    }
}
