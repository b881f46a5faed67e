/*
 * Buyer task pages: the task hall, the buyer's own orders and the steps of one order. The lists and
 * every step are served as JSON by Api/TaskMoney; these actions give the pages what they print.
 */
using System.Linq;
using System.Web.Mvc;
using CYMETIX.DAL;
using CYMETIX.Model;
using CYMETIX.MvcEx;

namespace WebApp.Areas.Member.Controllers
{
    [FormAuthorize(Roles = "Shokey")]
    public class BuyTaskMoneyController : BaseController
    {
        /// <summary>
        /// 任务大厅
        /// </summary>
        public ActionResult Index()
        {
            ViewBag.PlatformList = new TaskPlatformDal().CachePlatformList.Where(p => p.State == TaskPlatformModel.EnumState.Enable).ToList();
            return View();
        }

        /// <summary>
        /// 我的红包任务
        /// </summary>
        public ActionResult MyTaskList()
        {
            ViewBag.PlatformList = new TaskPlatformDal().CachePlatformList.Where(p => p.State == TaskPlatformModel.EnumState.Enable).ToList();
            ViewBag.ChannelCallKey = "MoneyTask";
            return View();
        }

        /// <summary>
        /// 做任务：一个订单的浏览、付款、收货各步
        /// </summary>
        public ActionResult DoTask(int? orderId)
        {
            var order = new TaskMoneyOrderDal().GetModel(orderId ?? 0);
            if (order == null || order.AccepterId != userId)
            {
                return Redirect("/Member/BuyTaskMoney/MyTaskList");
            }
            var task = new TaskMoneyDal().GetModel(order.TaskId);
            ViewBag.TaskInfo = task;
            ViewBag.PlatformInfo = new TaskPlatformDal().GetModel(task.PlatformId);
            ViewBag.BuyAccountInfo = new BuyAccountDal().GetModel(order.AccountId);
            return View(order);
        }
    }
}
