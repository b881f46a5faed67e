/*
 * Before each action of an authenticated request, resolves the user id, signing out and clearing
 * the session when it is zero; otherwise loads the administrator and transfers to a static error
 * page when no record exists or its role lacks permission for the page.
 */
using System;
using System.Web.Mvc;
using CYMETIX.MvcEx;
using CYMETIX.DAL;
using CYMETIX.Core;
using CYMETIX.Model;

namespace WebApp.Areas.GalbeNor.Controllers
{
    [FormAuthorize(Roles = "Manager")]
    public class BaseController : Controller
    {
        /// <summary>
        /// Set only by OnActionExecuting; stays null when the request is unauthenticated or the
        /// user id is zero.
        /// </summary>
        public AdminModel admin { get; set; }
        public BaseController()
            : base()
        { }


        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            if (HttpContext.Request.IsAuthenticated)
            {
                AdminDal dal = new AdminDal();
                int userId = AdminDal.GetUserId();
                if (userId == 0)
                {
                    System.Web.Security.FormsAuthentication.SignOut();
                    Session.Abandon();
                    Session.RemoveAll();
                }
                else
                {
                    
                    admin = dal.GetModel(userId);

                    if (admin == null) { 
                        Server.Transfer("/Scripts/GalbeNor/tpl/system/error.html");
                        return;
                    }

                    string controllerName = RouteData.Values["controller"].ToString().ToLower();
                    string actionName = RouteData.Values["action"].ToString().ToLower();
                    // Lowercased route values, e.g. Users/Edit becomes /users/edit, the key
                    // checked against the role's permissions.
                    string pageUrl = "/" + controllerName + "/" + actionName;
                    if (!dal.IsHavePermission(admin.RoleId, pageUrl))
                    {
                        Server.Transfer("/Scripts/GalbeNor/tpl/system/error.html");
                    }
                }
            }
        }



        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
