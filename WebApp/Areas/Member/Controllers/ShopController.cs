/*
 * Lets a signed-in user in the Business role list, create and edit their shop accounts on a task
 * platform. Index and the GET Edit look up the platform from the "plat" query value and send the
 * user back to the member home page when none is found. GetList limits every query to the
 * inherited userId, pages through the shared dal and returns one page plus a total count as JSON.
 * The POST Edit accepts only Ajax requests and rejects a shop name already bound on the same
 * platform before it updates or inserts. GetExample returns a configured tip for one option.
 */
using CYMETIX.MvcEx;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;
using CYMETIX.DAL;
using CYMETIX.Model;
using CYMETIX.Core.Common;
using CYMETIX.ORM;
using System.Data;
using CYMETIX.Core.Extensions;

namespace WebApp.Areas.Member.Controllers
{
    /// <summary>
    /// The role check applies to every action in this controller.
    /// </summary>
    [FormAuthorize(Roles = "Business")]
    public class ShopController : BaseController
    {
        /// <summary>
        /// One data-access instance per controller instance, used by the listing, the lookup and
        /// both save paths.
        /// </summary>
        private ShopAccountDal dal = new ShopAccountDal();

        /// <summary>
        /// 入口
        /// </summary>
        /// <returns></returns>
        public ActionResult Index()
        {
            ViewBag.Platform = new TaskPlatformDal().GetPlatformModel(EKRequest.GetQueryString("plat"));
            if (ViewBag.Platform == null)
            {
                return Redirect("/Member/Home/Index");
            }
            return View();
        }

        /// <summary>
        /// 获取店铺列表
        /// </summary>
        /// <returns></returns>
        public JsonResult GetList()
        {
            // Every listing starts from the caller's own rows, so later conditions are appended
            // with " and ...".
            string strWhere = " where UserId=" + userId;
            string orderBy = "Id desc";
            // The sort column is taken from the query only when it matches the identifier pattern.
            // For example, field=Name&order=ascending gives "Name asc", while "Name;x" fails and
            // keeps "Id desc". Any order value other than "ascending" sorts descending.
            if (!String.IsNullOrEmpty(Request.QueryString["field"]) && Regex.IsMatch(Request.QueryString["field"], "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                orderBy = Request.QueryString["field"] + " " + (Request.QueryString["order"] == "ascending" ? "asc" : "desc");
            }
            //平台条件
            if (!String.IsNullOrEmpty(Request["PlatformId"]))
            {
                strWhere += " and PlatformId=" + EKRequest.GetQueryInt("PlatformId");
            }
            // Page defaults to 1 and page size to 10 when the query omits them.
            var shops = dal.GetListPage(EKRequest.GetQueryInt("page", 1), EKRequest.GetQueryInt("limit", 10), strWhere, orderBy);

            //总记录数量
            var count = dal.Count(strWhere);

            // Projects each shop so State is sent as its enum name and CreateTime as a date only,
            // such as "2024-03-05".
            var list = shops.Select(x => new
            {
                x.Id,
                x.UserId,
                x.Account,
                x.Name,
                x.ShopUrl,
                x.PlatformId,
                State = x.State.ToString(),
                x.Refuse,
                x.ShopPic,
                x.RepeatBuyDay,
                x.SendName,
                x.SendTel,
                x.SendProvince,
                x.SendCity,
                x.SendArea,
                x.SendAddress,
                CreateTime = x.CreateTime.ToString("yyyy-MM-dd")
            }).ToList();
            // Code 0 marks success. AllowGet is needed because MVC refuses JSON responses to GET
            // requests by default.
            return Json(new { code = 0, msg = "加载完成", count = count, list = list }, JsonRequestBehavior.AllowGet);
        }

        //添加修改
        public ActionResult Edit(int? id)
        {
            ViewBag.Platform = new TaskPlatformDal().GetPlatformModel(EKRequest.GetQueryString("plat"));
            if (ViewBag.Platform == null)
            {
                return Redirect("/Member/Home/Index");
            }


            // A missing id becomes 0. When GetModel returns null, the owner check passes and the
            // view receives a null model.
            ShopAccountModel model = dal.GetModel(id.GetValueOrDefault());
            //判断权限
            if (model != null && model.UserId != userId)
            {
                // The record exists but belongs to another user.
                return new HttpStatusCodeResult(System.Net.HttpStatusCode.BadRequest, "error");
            }
            return View(model);
        }

        /// <summary>
        /// 编辑账号
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        [HttpPost]
        public JsonResult Edit(FormCollection form)
        {
            if (Request.IsAjaxRequest())
            {
                // A non-zero Id means an update of an existing record. A zero or missing Id means
                // a new record.
                if (EKRequest.GetFormInt("Id", 0) != 0)
                {
                    //修改时改排查否同名账户 占用了 才进一步判断
                    if (EKRequest.GetFormInt("State") != 2)
                    {
                        // result finds the same name on this platform under other users. result2
                        // finds it under this user on a different record, so saving a record
                        // without renaming it still passes.
                        var result = dal.GetList("where Name=@Name and  UserId<>@UserId and PlatformId=@PlatformId", new { Name = EKRequest.GetFormString("Name"), UserId = userId, PlatformId = EKRequest.GetFormInt("PlatformId") });
                        var result2 = dal.GetList("where Id<>@Id and Name=@Name and  UserId=@UserId and PlatformId=@PlatformId", new { Id = EKRequest.GetFormInt("Id"), Name = EKRequest.GetFormString("Name"), UserId = userId, PlatformId = EKRequest.GetFormInt("PlatformId") });

                        if (result.Count > 0 || result2.Count > 0)
                        {
                            return Json(new { msg = "该账号已被绑定", code = 1 });
                        }
                    }

                    ///编辑    
                    ShopAccountModel model = new ShopAccountModel
                    {
                        Name = EKRequest.GetFormString("Name"),
                        Account = EKRequest.GetFormString("Account"),
                        ShopPic = EKRequest.GetFormString("ShopPic"),
                        RepeatBuyDay = EKRequest.GetFormInt("RepeatBuyDay"),
                        SendName = EKRequest.GetFormString("SendName"),
                        SendTel = EKRequest.GetFormString("SendTel"),
                        SendProvince = EKRequest.GetFormString("SendProvince"),
                        SendCity = EKRequest.GetFormString("SendCity"),
                        SendArea = EKRequest.GetFormString("SendArea"),
                        SendAddress = EKRequest.GetFormString("SendAddress"),
                        State = (ShopAccountModel.EnumState)EKRequest.GetFormInt("State")
                    };

                    var message = dal.EditShopAccount(EKRequest.GetFormInt("Id"), userId, model);
                    // Forwards the code and message that EditShopAccount reports.
                    return Json(new { code = message.Code, msg = message.Message });
                }
                else
                {
                    //防止手动跳请求
                    if (EKRequest.GetFormInt("PlatformId", 0) == 0)
                    {
                        return Json(new { msg = "绑定平台不存在", code = 2 });
                    }

                    ///新建
                    //判断该账号是不是已被绑定，如果已被绑定则提示该账号已被绑定
                    var result = dal.GetList("where Name=@Name and  UserId<>@UserId and PlatformId=@PlatformId",
                       new
                       {
                           Name = EKRequest.GetFormString("Name"),
                           UserId = userId,
                           PlatformId = EKRequest.GetFormInt("PlatformId")
                       });
                    // Unlike the update check, this query excludes no Id, so any shop of this user
                    // with the same name on this platform blocks creation with code 3.
                    var result2 = dal.GetList("where Name=@Name and  UserId=@UserId and PlatformId=@PlatformId",
                    new
                    {
                        Name = EKRequest.GetFormString("Name"),
                        UserId = userId,
                        PlatformId = EKRequest.GetFormInt("PlatformId")
                    });
                    if (result.Count > 0 || result2.Count > 0)
                    {
                        return Json(new { msg = "该账号已被绑定", code = 3 });
                    }

                    ///完成新建
                    ShopAccountModel model = new ShopAccountModel
                    {
                        UserId = userId,
                        Account = EKRequest.GetFormString("Account"),
                        PlatformId = EKRequest.GetFormInt("PlatformId"),
                        Name = EKRequest.GetFormString("Name"),
                        ShopPic = EKRequest.GetFormString("ShopPic"),
                        RepeatBuyDay = EKRequest.GetFormInt("RepeatBuyDay"),
                        SendName = EKRequest.GetFormString("SendName"),
                        SendTel = EKRequest.GetFormString("SendTel"),
                        SendProvince = EKRequest.GetFormString("SendProvince"),
                        SendCity = EKRequest.GetFormString("SendCity"),
                        SendArea = EKRequest.GetFormString("SendArea"),
                        SendAddress = EKRequest.GetFormString("SendAddress"),
                        State = ShopAccountModel.EnumState.WaitAudit,
                        CreateTime = DateTime.Now.ToDateFormat()
                    };

                    var message = dal.InsertShopAccount(model);

                    return Json(new { code = message.Code, msg = message.Message });
                }
            }
            else
            {
                // Non-Ajax posts change nothing and get code 4.
                return Json(new { msg = "参数错误", code = 4 });
            }
        }

        public JsonResult GetExample()
        {
            int plat = EKRequest.GetQueryInt("plat");
            var opt = EKRequest.GetQueryString("opt");
            string msg = "";

            // Only opt "upload" loads a configured tip for the given plat. Any other value returns
            // html unchanged from its initial value.
            if (opt == "upload")
            {
                msg = SysConfigsStatic.ConfigValue("shop_upload_background_screenshot_tip", plat, 0, true);
            }

            return Json(new { code = 0, msg = "完成", html = msg }, JsonRequestBehavior.AllowGet);
        }
    }
}
