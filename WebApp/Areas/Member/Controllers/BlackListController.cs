/*
 * Serves a business user's own blacklist as JSON. GetList returns one sorted page of entries
 * filtered to the inherited userId, along with a total count. Remove deletes one entry only after
 * confirming it belongs to that same user. Index only renders the view. Every JSON reply carries
 * code 0 for success and 1 for failure, with a message.
 */
using CYMETIX.Core.Common;
using CYMETIX.Model;
using CYMETIX.MvcEx;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;

namespace WebApp.Areas.Member.Controllers
{
    /// <summary>
    /// 黑名单
    /// </summary>
    [FormAuthorize(Roles = "Business")]
    public class BlackListController : BaseController
    {
        private CYMETIX.DAL.BlackUserDal dal = new CYMETIX.DAL.BlackUserDal();
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// 获取黑名单列表
        /// </summary>
        /// <returns></returns>
        public JsonResult GetList()
        {
            string orderby = "Id desc";
            string field = Request.QueryString["field"];
            // Only a plain identifier can become the sort column. For example, field=CreateTime
            // with order=ascending gives "CreateTime asc", any other order value gives desc, and a
            // rejected or missing field keeps "Id desc".
            if (!string.IsNullOrEmpty(field) && Regex.IsMatch(field, "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                orderby = field + " " + (Request.QueryString["order"] == "ascending" ? "asc" : "desc");
            }
            var where = " where UserId=" + userId;
            var list = dal.GetListPage(EKRequest.GetQueryInt("page", 1), EKRequest.GetQueryInt("limit", 10), where, orderby, null);
            // Count uses the same filter as the page query, so the total matches the rows being
            // paged.
            var count = dal.Count(where, null);

            var data = list.Select(x => new { Id = x.Id, Remarks = x.Remarks, Account = x.Account, CreateTime = x.CreateTime.ToString("yyyy-MM-dd HH:mm:ss") }).ToList();
            return Json(new { code = 0, msg = "加载完成", count = count, list = data }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 移除黑名单
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public JsonResult Remove()
        {
            int blackId = EKRequest.GetFormInt("blackId", 0);
            // A blackId of 0 is treated as no id supplied.
            if (blackId == 0)
            {
                return Json(new { code = 1, msg = "参数错误" });
            }
            // Matching on both Id and UserId means another user's entry is treated as not found,
            // so it gets the same failure reply.
            var model = dal.GetModel("where Id=@Id and UserId=@UserId", new { Id = blackId, UserId = userId }, null);
            if (model == null)
            {
                return Json(new { code = 1, msg = "移除黑名单失败" });
            }
            if (dal.Delete(model.Id, null))
            {
                return Json(new { code = 0, msg = "移除黑名单成功" });
            }
            return Json(new { code = 1, msg = "移除黑名单失败" });
        }
    }
}
