/*
 * Before each action runs, reads the request user and fills userId and the shared login values
 * that views read.
 */
using System.Web.Mvc;
using System.Web.Routing;
using CYMETIX.Model;
using CYMETIX.MvcEx;

namespace WebApp.Controllers
{
    /// <summary>
    /// 站点控制器基类：登录会员的 userId（未登录为 0），以及公共视图读的 IsAuthenticated、LoginName、RoleType
    /// </summary>
    public class BaseController : Controller
    {
        protected int userId;

        protected override void Initialize(RequestContext requestContext)
        {
            base.Initialize(requestContext);
            // Global.asax sets User to a Principal after authentication, and any other user type
            // counts as signed out.
            var principal = User as Principal;
            userId = principal == null ? 0 : principal.Account.UserId;
            ViewBag.IsAuthenticated = principal != null;
            if (principal != null)
            {
                ViewBag.LoginName = principal.Account.LoginName;
                // Any role other than "Business", including null, is treated as Shokey.
                ViewBag.RoleType = principal.Account.Role == "Business" ? UserInfoModel.EnumRoleType.Business : UserInfoModel.EnumRoleType.Shokey;
            }
        }
    }
}
