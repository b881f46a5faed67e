/*
 * The signed-in buyer's inbox page, linked from the header's notice count; the list and the
 * mark-as-read calls are served by Api/Message.
 */
using System.Web.Mvc;
using CYMETIX.MvcEx;

namespace WebApp.Areas.Member.Controllers
{
    [FormAuthorize(Roles = "Shokey")]
    public class MessageController : BaseController
    {
        /// <summary>
        /// 站内消息
        /// </summary>
        public ActionResult Index()
        {
            return View();
        }
    }
}
