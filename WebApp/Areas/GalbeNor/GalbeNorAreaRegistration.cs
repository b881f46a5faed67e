/*
 * Maps GalbeNor-prefixed URLs to this area's controllers, defaulting the action to Index.
 */
using System.Web.Mvc;

namespace WebApp.Areas.GalbeNor
{
    public class GalbeNorAreaRegistration : AreaRegistration 
    {
        public override string AreaName 
        {
            get 
            {
                return "GalbeNor";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {
            // No controller default is given, so a URL needs at least GalbeNor/{controller} to
            // match.
            context.MapRoute(
                "GalbeNor_default",
                "GalbeNor/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
