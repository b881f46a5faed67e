using System.Web.Mvc;

namespace WebApp.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// 首页
        /// </summary>
        public ActionResult Index()
        {
            return View("~/Views/Shared/TempTwo/Index.cshtml");
        }

        /// <summary>
        /// 任务大厅
        /// </summary>
        public ActionResult List()
        {
            return View("~/Views/Shared/TempTwo/List.cshtml");
        }
    }
}
