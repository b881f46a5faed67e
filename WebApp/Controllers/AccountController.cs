/*
 * Serves the login, registration and password-recovery pages. Register also reads two site
 * settings and hands them to its view.
 */
using System.Web.Mvc;
using CYMETIX.DAL;

namespace WebApp.Controllers
{
    /// <summary>
    /// 登录、注册、找回密码页面（提交到 Api/Account）
    /// </summary>
    public class AccountController : BaseController
    {
        /// <summary>
        /// 登录（模板 TempOne）
        /// </summary>
        public ActionResult Login()
        {
            // An explicit path is given, so the shared TempOne login view is used instead of one
            // found by the action name.
            return View("~/Views/Shared/TempOne/_Login.cshtml");
        }

        /// <summary>
        /// 选择注册试客或商家
        /// </summary>
        public ActionResult RegType()
        {
            return View();
        }

        /// <summary>
        /// 注册：role 1 试客，2 商家；CheckMobile、NeedQQ 写进页面脚本，为 true/false
        /// </summary>
        public ActionResult Register(int role = 1)
        {
            // role is passed on unchecked, so any integer reaches the view.
            ViewBag.RoleType = role;
            // Only a stored value of exactly "1" gives "true". Lowercase strings are used because
            // a bool would print as "True", which script does not accept.
            ViewBag.CheckMobile = SysConfigsStatic.ConfigValue("user_check_mobile") == "1" ? "true" : "false";
            ViewBag.NeedQQ = SysConfigsStatic.ConfigValue("user_need_qq") == "1" ? "true" : "false";
            return View();
        }

        public ActionResult Forgot()
        {
            return View();
        }
    }
}
