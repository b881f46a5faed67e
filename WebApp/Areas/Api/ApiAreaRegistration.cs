/*
 * Maps Api-prefixed URLs to this area's controllers only (no fallback to other namespaces, where Account,
 * User and Wealth controllers of the same names live).
 */
using System.Web.Mvc;

namespace WebApp.Areas.Api
{
    public class ApiAreaRegistration : AreaRegistration
    {
        public override string AreaName
        {
            get
            {
                return "Api";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context)
        {
            context.MapRoute(
                "Api_default",
                "Api/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional },
                new[] { "WebApp.Areas.Api.Controllers" }
            );
        }
    }
}
