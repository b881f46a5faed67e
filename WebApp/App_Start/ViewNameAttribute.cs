using System.Web.Mvc;

namespace WebApp
{
    /// <summary>
    /// Mono finds plain .cshtml files case-sensitively: views are looked up by the controller's and action's own names,
    /// not by the case of the URL (/member/home, /GalbeNor/home/console)
    /// </summary>
    public class ViewNameAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var values = filterContext.RouteData.Values;
            values["controller"] = filterContext.ActionDescriptor.ControllerDescriptor.ControllerName;
            values["action"] = (filterContext.ActionDescriptor as ReflectedActionDescriptor)?.MethodInfo.Name ?? filterContext.ActionDescriptor.ActionName;
        }
    }
}
