/*
 * Maps Member-prefixed URLs to this area's controllers, defaulting to Home/Index; only this area's
 * namespace is searched, since Api and GalbeNor have controllers of the same names.
 */
using System.Web.Mvc;

namespace WebApp.Areas.Member
{
    public class MemberAreaRegistration : AreaRegistration
    {
        public override string AreaName
        {
            get
            {
                return "Member";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context)
        {
            context.MapRoute(
                "Member_default",
                "Member/{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional },
                new[] { "WebApp.Areas.Member.Controllers" }
            );
        }
    }
}
