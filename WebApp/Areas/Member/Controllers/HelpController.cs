/*
 * Shows one help or notice article from the member dashboard's news lists.
 */
using System.Web.Mvc;
using CYMETIX.DAL;
using CYMETIX.MvcEx;

namespace WebApp.Areas.Member.Controllers
{
    [FormAuthorize(Roles = "Shokey,Business")]
    public class HelpController : BaseController
    {
        /// <summary>
        /// 文章详情
        /// </summary>
        public ActionResult Details(int? id)
        {
            var model = new NewsDal().GetModel(id ?? 0);
            if (model == null)
            {
                return Redirect("/Member/Home/Index");
            }
            return View(model);
        }
    }
}
