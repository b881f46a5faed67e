/*
 * Admits a request only when its HttpContext.User is a Principal holding one of the attribute's
 * roles, and otherwise redirects to a login page chosen by the route's area.
 */
using System.Web.Mvc;

namespace CYMETIX.MvcEx
{
    /// <summary>
    /// 权限过滤器
    /// </summary>
    public class FormAuthorizeAttribute : AuthorizeAttribute
    {
        public override void OnAuthorization(AuthorizationContext filterContext)
        {
            base.OnAuthorization(filterContext);

        }
        /// <summary>
        /// 验证权限
        /// </summary>
        /// <param name="httpContext"></param>
        /// <returns></returns>
        protected override bool AuthorizeCore(System.Web.HttpContextBase httpContext)
        {
            // Any other IPrincipal type, or no user at all, fails here; with Roles left empty, any
            // Principal passes because IsInRole treats an empty list as a match.
            var principal = httpContext.User as Principal;
            return principal != null && principal.IsInRole(this.Roles);
        }

        protected override void HandleUnauthorizedRequest(AuthorizationContext filterContext)
        {
            // A route outside any area has no area token, so it gets an empty string and falls
            // through to the site-wide login page.
            var area = filterContext.RouteData.DataTokens["area"] == null ? "" : filterContext.RouteData.DataTokens["area"].ToString();                    
            if (area== "GalbeNor")
            {
                filterContext.Result = new RedirectResult("~/GalbeNor/home/Login");               
                return;
            }
            if (area == "Wap")
            {
                filterContext.Result = new RedirectResult("~/Wap/Account/Login");
                return;
            }
            filterContext.Result = new RedirectResult("~/Account/Login");
        }
       
    }
}
