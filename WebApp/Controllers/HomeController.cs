/*
 * Renders the TempTwo home and task-hall pages and serves captcha images.
 */
using System.Web.Mvc;

namespace WebApp.Controllers
{
    /// <summary>
    /// This derives from Controller rather than BaseController, so userId and the login ViewBag
    /// values are not set on these pages.
    /// </summary>
    public class HomeController : Controller
    {
        /// <summary>
        /// 首页
        /// </summary>
        public ActionResult Index()
        {
            return View("~/Views/Shared/TempTwo/Index.cshtml");
        }

        /// <summary>
        /// 任务大厅
        /// </summary>
        public ActionResult List()
        {
            return View("~/Views/Shared/TempTwo/List.cshtml");
        }

        /// <summary>
        /// 验证码图片，验证码存入 Session["ValidateCode"]
        /// </summary>
        public ActionResult PicCode()
        {
            string checkCode;
            byte[] bytes = CYMETIX.Core.ValidatePicCode.CreateValidateGraphic(out checkCode, 4, 100, 40, 20);
            // Each image request replaces the stored code, so only the code of the last image
            // served in this session is kept.
            Session["ValidateCode"] = checkCode;
            return File(bytes, "image/jpeg");
        }
    }
}
