/*
 * Sets up logging, areas, filters, routes and view engines once at startup. On each request it
 * also swaps in the principal read from forms authentication.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using CYMETIX.MvcEx;

namespace WebApp
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            log4net.Config.XmlConfigurator.Configure();
            // Areas are registered before RouteConfig, so their routes, such as Member/..., come
            // first in the route table and are matched first.
            AreaRegistration.RegisterAllAreas();
            GlobalFilters.Filters.Add(new CYMETIX.MvcEx.Filters.ExceptionAttribute());
            GlobalFilters.Filters.Add(new ViewNameAttribute());
            RouteConfig.RegisterRoutes(RouteTable.Routes);
            // 预编译视图优先，其余 .cshtml 由 Razor 在运行时编译
            ViewEngines.Engines.Insert(0, new RazorGenerator.Mvc.PrecompiledMvcEngine(typeof(MvcApplication).Assembly));
        }

        protected void Application_PostAuthenticateRequest(object sender, EventArgs e)
        {
            var principal = HttpFormsAuthentication.TryParsePrincipal(Context);
            // When parsing gives null, the existing user is left in place, and BaseController then
            // treats the request as signed out.
            if (principal != null)
            {
                Context.User = principal;
            }
        }
    }
}
