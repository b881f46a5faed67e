/*
 * Serves JSON and views for the member area's paid-task pages, and scopes every shop and template
 * query to the signed-in userId from the base controller. Lookup actions read a form or query
 * value such as plat, query a DAL, project the rows into small anonymous objects and wrap them in
 * a {code, msg, data} envelope where code 0 means success. Saved templates are TaskMoney rows
 * flagged IsTaskTemp=1. GetTmplData assembles a template's keyword, remark and put-on child rows,
 * GetTaskTmpl pages the templates, EditTaskTmpl renames one, and DelTaskTmpl clears the flag and
 * name instead of deleting the row. The remaining actions return views, with platform and shop
 * lists passed in ViewBag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using CYMETIX.DAL;
using CYMETIX.Model;
using CYMETIX.Core.Extensions;
using System.Data;
using CYMETIX.ORM;
using System.Text.RegularExpressions;
using CYMETIX.Core.Common;

namespace WebApp.Areas.Member.Controllers
{
    public partial class SellTaskMoneyController : BaseController
    {
        /// <summary>
        /// Resolves a platform name from the cached platform list. An unknown id yields an empty
        /// string, so a shop label becomes e.g. "ShopA()" instead of throwing.
        /// </summary>
        private string GetPlatNameByPlatId(int pId)
        {
            var plat = new TaskPlatformDal().CachePlatformList.Where(p => p.Id == pId).FirstOrDefault();
            if (plat == null)
            {
                return "";
            }
            return plat.Name;
        }

        [HttpPost]
        public JsonResult GetShopListByPlat()
        {
            int plat = EKRequest.GetFormInt("plat");
            // A plat of 0 lists enabled shops across all platforms, so each name gets its platform
            // name in parentheses to tell them apart. A specific plat returns the bare shop names.
            if (plat == 0)//获取所有
            {
                // GetPlatNameByPlatId runs once per shop, and each call creates a TaskPlatformDal
                // and scans the cached list.
                var data = new ShopAccountDal().GetList(new { UserId = userId, State = ShopAccountModel.EnumState.启用 }).Select(x => new { Id = x.Id, Name = x.Name + "(" + GetPlatNameByPlatId(x.PlatformId) + ")" }).ToList();
                return Json(new { code = 0, msg = "success", data = data });
            }
            else
            {
                var data = new ShopAccountDal().GetList(new { UserId = userId, PlatformId = plat, State = ShopAccountModel.EnumState.启用 }).Select(x => new { Id = x.Id, Name = x.Name }).ToList();
                return Json(new { code = 0, msg = "success", data = data });
            }
        }

        [HttpPost]
        public JsonResult GetExpressList()
        {
            int plat = EKRequest.GetFormInt("plat");
            // The IN list {0, plat} returns couriers stored under PlatformId 0 together with those
            // of the requested platform; e.g. plat 3 matches rows with PlatformId 0 or 3. Only
            // rows in State 正常使用 are returned, each with its Code and SellingPrice.
            var data = new ExpressDal().GetList("where PlatformId in @PlatformId and State=@State", new { PlatformId = new int[] { 0, plat }, State = ExpressModel.EnumState.正常使用 }).Select(x => new { Id = x.Id, Name = x.Name, Code = x.Code, SellingPrice = x.SellingPrice }).ToList();
            return Json(new { code = 0, msg = "success", data = data });
        }

        /// <summary>
        /// The parameters bind from the request by name. GetModel picks the fee config from order
        /// total, platform and channel; when none matches, data is 1000 instead of a SellerCost.
        /// </summary>
        public ActionResult GetSellerCost(decimal totalPrice, int platId, int channelId)
        {
            TaskServiceCostConfigDal costConfigDal = new TaskServiceCostConfigDal();
            TaskServiceCostConfigModel costConfig = costConfigDal.GetModel(totalPrice, platId, channelId);
            return Json(new { msg = "成功", code = 0, data = costConfig == null ? 1000 : costConfig.SellerCost });
        }

        [HttpPost]
        public JsonResult GetRefundType()
        {
            int plat = EKRequest.GetFormInt("plat");
            // The refund type is a per-platform system config keyed "task_send_refund_type" under
            // the TaskMoneyDal channel. The value is converted with ToInt, cast to EnumRefundType
            // and returned as its integer.
            TaskBase.EnumRefundType refundType = (TaskBase.EnumRefundType)SysConfigsStatic.ConfigValue("task_send_refund_type", plat, new TaskMoneyDal().ChannelId, true).ToInt();
            return Json(new { code = 0, msg = "success", data = (int)refundType });
        }
        [HttpPost]
        public JsonResult GetTmplData()
        {
            // tmpl must be a positive id. A missing, zero or negative value falls through to the
            // code 1 error, and so does a template that is not found by the filtered query.
            if (EKRequest.GetFormInt("tmpl", 0) > 0)
            {
                int Id = EKRequest.GetFormInt("tmpl", 0);
                // Child rows are read under the currently enabled MoneyTask channel id, not under
                // a channel stored on the template.
                var ChannelId = new TaskChannelDal().GetEnableChannelId("MoneyTask");
                // The UserId and IsTaskTemp filters restrict the lookup to the caller's own
                // templates; any other id gives null.
                var tmpl = new TaskMoneyDal().GetModel("where Id=@Id and UserId=@UserId and IsTaskTemp=@IsTaskTemp", new { Id = Id, UserId = userId, IsTaskTemp = 1 });
                if (tmpl != null)
                {
                    // Each list stays empty unless the template's settings use it, so the response
                    // always carries all four lists.
                    List<object> keywords = new List<object>();
                    List<object> remarks = new List<object>();
                    List<object> AppendRemarks = new List<object>();
                    List<object> LimitPutOns = new List<object>();
                    // Keywords are loaded only for the three search-based entry types. Rows with
                    // the same keyword and description are grouped and counted; e.g. three rows
                    // "shoe"/"red" become one entry with Num 3.
                    if (tmpl.EnterShopType == TaskMoneyModel.EnumEnterShopType.搜索进入 || tmpl.EnterShopType == TaskMoneyModel.EnumEnterShopType.计算进入 || tmpl.EnterShopType == TaskMoneyModel.EnumEnterShopType.快速搜索)
                    {
                        var dal = new TaskKeyWordDal();
                        keywords = dal.GetList("where TaskId=@TaskId and ChannelId=@ChannelId", new { TaskId = tmpl.Id, ChannelId = ChannelId })
                            .GroupBy(k => k.KeyWord + k.Describe)
                            .ToList()
                            .Select(g => new
                            {
                                KeyWord = g.First().KeyWord,
                                Describe = g.First().Describe,
                                Num = g.Count()
                            }).ToList<object>();
                    }
                    // Main remarks (主留言) load only when RemarkType is 默认留言 or 自定义留言. Each remark
                    // keeps its text and up to five picture fields.
                    if (tmpl.RemarkType == TaskMoneyModel.EnumRemarkType.默认留言 || tmpl.RemarkType == TaskMoneyModel.EnumRemarkType.自定义留言)
                    {
                        var dal = new TaskRemarkDal();
                        remarks = dal.GetList("where TaskId=@TaskId and ChannelId=@ChannelId and OptionType=@OptionType", new { TaskId = tmpl.Id, ChannelId = ChannelId, OptionType = TaskRemarkModel.EnumOptionType.主留言 }).Select(m => new { Remark = m.Remark, Pic1 = m.Pic1, Pic2 = m.Pic2, Pic3 = m.Pic3, Pic4 = m.Pic4, Pic5 = m.Pic5 }).ToList<object>();
                    }
                    // Follow-up remarks come from the same table with OptionType 追单留言, and they
                    // load only when AppendRemarkType allows it.
                    if (tmpl.AppendRemarkType == TaskMoneyModel.EnumRemarkType.默认留言 || tmpl.AppendRemarkType == TaskMoneyModel.EnumRemarkType.自定义留言)
                    {
                        var dal = new TaskRemarkDal();
                        AppendRemarks = dal.GetList("where TaskId=@TaskId and ChannelId=@ChannelId and OptionType=@OptionType", new { TaskId = tmpl.Id, ChannelId = ChannelId, OptionType = TaskRemarkModel.EnumOptionType.追单留言 }).Select(m => new { Remark = m.Remark, Pic1 = m.Pic1, Pic2 = m.Pic2, Pic3 = m.Pic3, Pic4 = m.Pic4, Pic5 = m.Pic5 }).ToList<object>();
                    }
                    // Put-on rows are grouped by exact PutTime and counted; e.g. two rows at the
                    // same second become one entry with that time formatted and Num 2.
                    if (tmpl.LimitPutOn == 1)
                    {
                        var dal = new TaskPutOnDal();
                        LimitPutOns = dal.GetList("where TaskId=@TaskId and ChannelId=@ChannelId", new { TaskId = tmpl.Id, ChannelId = ChannelId })
                            .GroupBy(k => k.PutTime)
                            .ToList()
                            .Select(g => new
                            {
                                PutTime = g.First().PutTime.ToString("yyyy-MM-dd HH:mm:ss"),
                                Num = g.Count()
                            }).ToList<object>();
                
                    }
                    // LimitArea is a comma-separated string. An empty value sends areaList as
                    // null; otherwise it is split into an array.
                    return Json(new { code = 0, msg = "success", data = new { areaList = tmpl.LimitArea == "" ? null : tmpl.LimitArea.Split(','), kwList = keywords, remarkList = remarks, appendRemarkList = AppendRemarks, limitPutOnsList = LimitPutOns } });
                }
            }
            return Json(new { code = 1, msg = "获取模版错误" });
        }
        
        public ActionResult TaskTmpl()
        {
            return View();
        }
        public JsonResult GetTaskTmpl()
        {
            var taskMoneyDal = new TaskMoneyDal();
            string ordername = "Id desc";
            // Client sorting applies only when field is a non-empty plain identifier, because it
            // is concatenated into the ORDER BY text. An order of
            // "ascending" gives asc and anything else gives desc. Otherwise the list is sorted
            // newest Id first.
            if (!string.IsNullOrEmpty(Request.QueryString["field"]))
            {
                string field = Request.QueryString["field"];
                if (field != null && Regex.IsMatch(field, "^[A-Za-z_][A-Za-z0-9_]*$"))
                {
                    ordername = field + " " + (Request.QueryString["order"] == "ascending" ? "asc" : "desc");
                }
            }
            // The base filter limits rows to the caller's templates.
            string where = " where UserId=" + userId;
            where+= " and IsTaskTemp=1";
            object param = null;
            
            // The name filter binds a LIKE parameter wrapped in % for a substring match. Without a
            // name filter, param stays null.
            if (!string.IsNullOrEmpty(EKRequest.GetQueryString("TaskTempName", true)))
            {
                where = where + " and TaskTempName like @TaskTempName";
                param = new { TaskTempName = "%" + EKRequest.GetQueryString("TaskTempName", true) + "%" };
            }

            // Page defaults to 1 and page size to 10. Count reuses the same where and param, so
            // count is the total across all pages for the pager.
            var list = taskMoneyDal.GetListPage(EKRequest.GetQueryInt("page", 1), EKRequest.GetQueryInt("limit", 10), where, ordername, param);
            var count = taskMoneyDal.Count(where, param);
            var lists = list.Select(x => new { Id = x.Id, TaskTempName = x.TaskTempName, CreateTime = x.CreateTime.ToString("yyyy-MM-dd") }).ToList();

            // AllowGet lets this list be loaded with a GET request.
            return Json(new { code = 0, msg = "加载完成", count = count, list = lists }, JsonRequestBehavior.AllowGet);

        }
        [HttpPost]
        public JsonResult EditTaskTmpl()
        {
            int Id = EKRequest.GetFormInt("tmpl",0);
            string TaskTempName = EKRequest.GetFormString("tmplName");
            if (Id == 0) return Json(new { code = 1, msg = "修改失败" });
            // The name is checked after trimming for a length of 1 to 20 characters, but the
            // untrimmed value is what gets stored.
            if (!(TaskTempName.Trim().Length > 0 && TaskTempName.Trim().Length <= 20))
            {
                return Json(new { code = 2, msg = "模版名称长度超出限制" });
            }
            var taskMoneyDal = new TaskMoneyDal();
            // This uses the same owner and template filter as GetTmplData, so code 3 covers ids
            // that are missing or belong to someone else.
            var model = taskMoneyDal.GetModel("where Id=@Id and UserId=@UserId and IsTaskTemp=1", new { Id = Id, UserId = userId });
            if (model == null)
            {
                return Json(new { code = 3, msg = "模版编辑失败" });
            }
            model.TaskTempName = TaskTempName;
            if (taskMoneyDal.Update(model))
            {
                return Json(new { code = 0, msg = "编辑成功" });
            }
            else
            {
                return Json(new { code = 1, msg = "编辑失败" });
            }
        }
        [HttpPost]
        public JsonResult DelTaskTmpl()
        { 
            int Id = EKRequest.GetFormInt("tmpl", 0);
            if (Id == 0) return Json(new { code = 1, msg = "删除失败" });
            var taskMoneyDal = new TaskMoneyDal();
            var model = taskMoneyDal.GetModel("where Id=@Id and UserId=@UserId and IsTaskTemp=1", new { Id = Id, UserId = userId });
            if (model == null)
            {
                return Json(new { code = 1, msg = "模版读取失败" });
            }
            // Deletion is soft: the row stays, but it drops out of the template queries once
            // IsTaskTemp is 0 and its name is cleared.
            model.IsTaskTemp = 0;
            model.TaskTempName = "";
            if (taskMoneyDal.Update(model))
            {
                return Json(new { code = 0, msg = "模版删除成功" });
            }
            else
            {
                return Json(new { code = 1, msg = "删除失败" });
            }
        }

        public ActionResult List()
        {
            // The view receives only enabled platforms and the user's enabled shops.
            ViewBag.PlatformList = new TaskPlatformDal().CachePlatformList.Where(p => p.State == TaskPlatformModel.EnumState.启用).ToList();
            ViewBag.ShopList = new ShopAccountDal().GetList(new { UserId = userId, State = ShopAccountModel.EnumState.启用 });

            return View();
        }
    }
}
