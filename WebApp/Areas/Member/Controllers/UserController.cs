/*
 * Serves the signed-in user's profile and security pages, a captcha image, and, for Shokey users,
 * the invitation page and link. The captcha text is kept in session under ValidateCode so it can
 * be compared later. The invitation page combines the number of referred users, the total spread
 * bonus and the configured code quota.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using CYMETIX.DAL;
using CYMETIX.ORM;
using CYMETIX.Model;
using CYMETIX.Core.Common;
using CYMETIX.MvcEx;

namespace WebApp.Areas.Member.Controllers
{
    /// <summary>
    /// Both roles reach every action here except those marked Shokey only.
    /// </summary>
    [FormAuthorize(Roles = "Shokey,Business")]
    public class UserController : BaseController
    {
        private UserInfoDal dal = new UserInfoDal();

        // GET: /Member/User/
        public ActionResult Index()
        {
            return View(dal.GetModel(userId));
        }

        public ActionResult Security()
        {
            return View(dal.GetModel(userId));
        }


        //验证码图片
        public ActionResult PicCode()
        {
            int bmpWidth = 100;
            int bmpHeight = 40;
            int randAngle = 20; //随机转动角度
            string checkCode = string.Empty;
            // The call returns a 4-character code through checkCode and the image bytes, which are
            // 100×40 pixels with up to 20 degrees of rotation.
            byte[] bytes = CYMETIX.Core.ValidatePicCode.CreateValidateGraphic(out checkCode, 4, bmpWidth, bmpHeight, randAngle);
            // Each request replaces the previously stored code.
            Session["ValidateCode"] = checkCode;
            return File(bytes, "image/jpeg");
        }


        [FormAuthorize(Roles = "Shokey")]
        public ActionResult Invitation()
        {
            ViewBag.InvitationCount = new UserInfoDal().Count("where RefereeId=@RefereeId", new { RefereeId = userId });

            var operateLogs = new OperateLogDal().GetList(new { UserId = userId });
            ViewBag.Bonus = operateLogs.Where(op => op.Type == OperateLogModel.EnumType.TaskSpreadBonus).Sum(o => o.Money);
            // Remaining codes are the configured quota minus the codes already used, for example
            // 10 − 3 = 7.
            ViewBag.count = Convert.ToInt32(SysConfigsStatic.ConfigValue("spread_codecount_txt", true)) - new SpreadDal().GetSpreadCount(userId);

            return View();
        }
        
        /// <summary>
        /// 获取推广二维码
        /// </summary>
        /// <returns></returns>
        [FormAuthorize(Roles = "Shokey")]
        public JsonResult GetSpreadCode()
        {
            var model = new UserInfoDal().GetModel(userId);
            // The register link carries role=1 and the user's InviteCode, and uses the host the
            // request came in on.
            string url = "http://" + Request.Url.Authority + "/Account/register?role=1&i=" + model.InviteCode;
            return Json(new { code=0,msg="完成",spreadUrl=url}, JsonRequestBehavior.AllowGet);
        }

    }
}
