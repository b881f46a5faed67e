/*
 * Serves member pages for a user's shopping accounts and payout accounts. BuyList and BuyEdit both
 * look up the marketplace from the plat query string and send the visitor home when it matches
 * none. BuyEdit then loads the account by id, rejects accounts owned by another user, reads
 * per-platform config flags for which screenshots are required, and fetches earlier uploads
 * through GetAttachmentUrl. WithdrawAccEdit applies the same owner check to payout accounts, and
 * GetBankNameList turns the bank enum into JSON for the edit form.
 */
using CYMETIX.Core;
using CYMETIX.DAL;
using CYMETIX.Model;
using CYMETIX.ORM;
using System;
using System.Collections.Generic;
using System.Net;
using System.Web;
using System.Web.Mvc;
using static CYMETIX.Model.AttachmentOption;
using static CYMETIX.Model.WithdrawAccountModel;
using DAL = CYMETIX.DAL;

namespace WebApp.Areas.Member.Controllers
{
    public class AccountController : BaseController
    {
        /// <summary>
        /// 购买账号列表
        /// </summary>
        /// <returns></returns>
        [CYMETIX.MvcEx.FormAuthorizeAttribute(Roles = "Shokey")]
        public ActionResult BuyList()
        {
            // The plat value selects the platform model, which stays in ViewBag so the null check
            // below and the view use the same object.
            ViewBag.Platform = new TaskPlatformDal().GetPlatformModel(CYMETIX.Core.Common.EKRequest.GetQueryString("plat"));
            if (ViewBag.Platform == null)
            {
                return Redirect("/Member/Home/Index");
            }
            return View();
        }

        /// <summary>
        /// 购买账号详细信息
        /// </summary>
        /// <param name="id">参数等于0：添加</param>
        /// <returns></returns>
        [CYMETIX.MvcEx.FormAuthorizeAttribute(Roles = "Shokey")]
        public ActionResult BuyEdit(int? id)
        {
            // This lookup comes first because every screenshot flag below reads its config by
            // Platform.Id, and a dynamic null would throw there, so the redirect must happen
            // before.
            ViewBag.Platform = new TaskPlatformDal().GetPlatformModel(CYMETIX.Core.Common.EKRequest.GetQueryString("plat"));
            if (ViewBag.Platform == null)
            {
                return Redirect("/Member/Home/Index");
            }
            // A null id becomes 0, which the doc comment treats as adding; when no record comes
            // back, the owner check is skipped and the view receives a null model.
            var model = new BuyAccountDal().GetModel(id ?? 0);
            if (model != null)
            {
                // Requesting another user's account by changing the id in the URL returns 400
                // instead of the record.
                if(model.UserId!= userId)
                {
                    return new HttpStatusCodeResult(HttpStatusCode.BadRequest,"error");
                }  
            }

            ViewBag.exampleHtml = "";

            // Each flag reads a config key scoped to this platform's Id, and only a converted
            // value of exactly 1 turns it on, so a setting of 2 or any other value leaves that
            // screenshot off.
            ViewBag.NeedTbUserInfo = CYMETIX.Core.Extensions.ConvertExtension.ToInt(DAL.SysConfigsStatic.ConfigValue("buyaccount_upload_tb_userinfo_screenshot", (int)ViewBag.Platform.Id), 0, true) == 1 ? true : false;

            ViewBag.NeedTbEvaluate = CYMETIX.Core.Extensions.ConvertExtension.ToInt(DAL.SysConfigsStatic.ConfigValue("buyaccount_upload_evaluate_screenshot", (int)ViewBag.Platform.Id), 0, true) == 1 ? true : false;

            ViewBag.NeedTbTaoQi = CYMETIX.Core.Extensions.ConvertExtension.ToInt(DAL.SysConfigsStatic.ConfigValue("buyaccount_upload_taoqi_screenshot", (int)ViewBag.Platform.Id), 0, true) == 1 ? true : false;

            ViewBag.NeedTbAlipayAuthentic = CYMETIX.Core.Extensions.ConvertExtension.ToInt(DAL.SysConfigsStatic.ConfigValue("buyaccount_upload_AlipayAuthentic_screenshot", (int)ViewBag.Platform.Id), 0, true) == 1 ? true : false;

            ViewBag.NeedTbHuaBei = CYMETIX.Core.Extensions.ConvertExtension.ToInt(DAL.SysConfigsStatic.ConfigValue("buyaccount_upload_huabei_screenshot", (int)ViewBag.Platform.Id), 0, true) == 1 ? true : false;

            ViewBag.NeedJdUserInfo = CYMETIX.Core.Extensions.ConvertExtension.ToInt(DAL.SysConfigsStatic.ConfigValue("buyaccount_upload_jd_userinfo_screenshot", (int)ViewBag.Platform.Id), 0, true) == 1 ? true : false;
            ViewBag.NeedJdVipScore = CYMETIX.Core.Extensions.ConvertExtension.ToInt(DAL.SysConfigsStatic.ConfigValue("buyaccount_upload_vipscore_screenshot", (int)ViewBag.Platform.Id), 0, true) == 1 ? true : false;

            ViewBag.NeedPddUserInfo = CYMETIX.Core.Extensions.ConvertExtension.ToInt(DAL.SysConfigsStatic.ConfigValue("buyaccount_upload_pdd_userinfo_screenshot", (int)ViewBag.Platform.Id), 0, true) == 1 ? true : false;

            // True only when none of the five Taobao flags is set: all five false gives true,
            // while HuaBei alone being true gives false.
            ViewBag.NoNeedTaoBaoShot = !ViewBag.NeedTbUserInfo && !(ViewBag.NeedTbEvaluate || ViewBag.NeedTbTaoQi)
                            && !(ViewBag.NeedTbAlipayAuthentic || ViewBag.NeedTbHuaBei);

            // Same rule for the two JD flags: true only when neither user info nor VIP score is
            // required.
            ViewBag.NoNeedJdShot = !ViewBag.NeedJdUserInfo && !(ViewBag.NeedJdVipScore);

            // Earlier uploads are fetched only for the platform named exactly in plat, because
            // this is an ordinal, case-sensitive string comparison.
            if (CYMETIX.Core.Common.EKRequest.GetQueryString("plat") == "TaoBao")
            {
                ViewBag.TbUserInfo = GetAttachmentUrl(id ?? 0, EnumFieldOpt.淘宝用户信息截图);
                ViewBag.TbEvaluate = GetAttachmentUrl(id ?? 0, EnumFieldOpt.评价截图);
                ViewBag.TbTaoQi = GetAttachmentUrl(id ?? 0, EnumFieldOpt.淘气值截图);
                ViewBag.TbAlipayAuthentic = GetAttachmentUrl(id ?? 0, EnumFieldOpt.支付宝实名认证截图);
                ViewBag.TbHuaBei = GetAttachmentUrl(id ?? 0, EnumFieldOpt.花呗额度截图);
            }

            if (CYMETIX.Core.Common.EKRequest.GetQueryString("plat") == "Jd")
            {
                // The JD and Pdd user-info screenshots are looked up with the same field option as
                // the Taobao user-info screenshot, under this account's id.
                ViewBag.JdUserInfo = GetAttachmentUrl(id ?? 0, EnumFieldOpt.淘宝用户信息截图);
                ViewBag.JdVipScore = GetAttachmentUrl(id ?? 0, EnumFieldOpt.京东会员积分截图);
            }

            if (CYMETIX.Core.Common.EKRequest.GetQueryString("plat") == "Pdd")
            {
                ViewBag.PddUserInfo = GetAttachmentUrl(id ?? 0, EnumFieldOpt.淘宝用户信息截图);
            }

            return View(model);
        }

        /// <summary>
        /// Returns the Url of the attachment stored for table CYMETIX_BuyAccount with the given row id
        /// and field, or an empty string when none is found, so the view never receives null here.
        /// </summary>
        private string GetAttachmentUrl(int tableId, EnumFieldOpt FieldOpt)
        {
            var att = new AttachmentDal().GetAttachmentModel("CYMETIX_BuyAccount", tableId, FieldOpt);
            if (att != null)
            {
                return att.Url;
            }
            return "";
        }



        /// <summary>
        /// 提现账号列表
        /// </summary>
        /// <returns></returns>
        [CYMETIX.MvcEx.FormAuthorizeAttribute(Roles = "Shokey,Business")]
        public ActionResult WithdrawAccList()
        {
            return View();
        }

        /// <summary>
        /// 提现账号详细信息
        /// </summary>
        /// <param name="id">参数等于0表示：添加</param>
        /// <returns></returns>
        public ActionResult WithdrawAccEdit(int? id)
        {
            // Same ownership rule as BuyEdit: a missing record passes through as a null model for
            // adding, while another user's record yields 400.
            var model = new WithdrawAccountDal().GetModel(id ?? 0);
            if (model != null && model.UserId != userId) {
                return new HttpStatusCodeResult(HttpStatusCode.BadRequest, "error");
            }

            return View(model);
        }


        /// <summary>
        /// 获取银行卡名字
        /// </summary>
        /// <returns></returns>
        public JsonResult GetBankNameList()
        {
            // Each enum member becomes a name and value pair, its identifier plus its integer,
            // listed in the order Enum.GetValues returns, which is sorted by underlying value.
            var bankList = new List<object>();
            foreach (var item in Enum.GetValues(typeof(EnumBankName)))
            {
                bankList.Add(new
                {
                    name = item.ToString(),
                    value = Convert.ToInt32(item)
                });
            }

            // code 0 with msg success is the only response shape; AllowGet is needed because MVC
            // otherwise refuses JSON results to GET requests.
            return Json(new { code = 0, msg = "success", list = bankList }, JsonRequestBehavior.AllowGet);
        }
    }
}
