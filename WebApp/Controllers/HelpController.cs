/*
 * Loads the help articles of both types in Sort order and picks one of them by id.
 */
using System.Linq;
using System.Web.Mvc;
using CYMETIX.DAL;
using CYMETIX.Model;

namespace WebApp.Controllers
{
    /// <summary>
    /// 帮助中心
    /// </summary>
    public class HelpController : BaseController
    {
        /// <summary>
        /// 试客（h5）和商家（pc）的帮助列表；id 为其中一篇时显示该篇，否则显示入门说明
        /// </summary>
        public ActionResult Index(int? id)
        {
            var helpList = new NewsDal().GetList("where Type in (@h5, @pc) order by Sort", new { h5 = NewsModel.EnumType.h5, pc = NewsModel.EnumType.pc });
            ViewBag.HelpList = helpList;
            // FirstOrDefault yields null when id is null or not in the list. The whole list still
            // reaches the view through ViewBag.
            return View("~/Views/Help/Index.cshtml", helpList.FirstOrDefault(x => x.Id == id));
        }
    }
}
