/*
 * Builds the member dashboard and its shared page pieces from data-access calls keyed on the
 * signed-in user's id (this.userId). Index loads the user, their level and the unlocked level
 * table, then picks a merchant or individual view, fills ViewBag with order counts by state and
 * news lists, and renders it. LeftMenu and Header both count unread messages for the same user,
 * and Logout ends both the forms ticket and the session. The two JSON actions turn per-day
 * database rows into fixed-length series for charts, filling days that have no row with zero.
 */
using CYMETIX.DAL;
using CYMETIX.Model;
using CYMETIX.MvcEx;
using Gma.QrCodeNet.Encoding;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;

namespace WebApp.Areas.Member.Controllers
{
    /// <summary>
    /// 后台首页控制器
    /// </summary>
    [FormAuthorize(Roles = "Shokey,Business")]
    public class HomeController : BaseController
    {
        /// <summary>
        /// Shows the role-specific home page: merchants get "SellIndex", individuals get
        /// "BuyIndex". Both branches count orders by state, but merchants are matched as the task
        /// owner (UserId, TaskUserId) and individuals as the accepter (AccepterId).
        /// </summary>
        public ActionResult Index()
        {
            UserInfoDal userInfoDal = new UserInfoDal();

            //获取用户信息
            UserInfoModel userModel = userInfoDal.GetModel(this.userId);
            ViewBag.UserModel = userModel;

            //获取用户等级信息
            UserLevelDal userLevelDal = new UserLevelDal();
            // Only levels whose IsLock equals EnumIsLock.否 are loaded; this list is the only
            // source for the next-level threshold below.
            IList<UserLevelModel> userLevelList = userLevelDal.GetList(new { IsLock = UserLevelModel.EnumIsLock.否 }, null);

            //获取用户当前等级
            ViewBag.UserLevelModel = userLevelDal.GetModel(userModel.LevelId);

            //获取用户升级需要的积分
            int upgradePoint = userLevelList.Where(l => l.UserRole == userModel.RoleType && l.UpgradePoint > userModel.Point).Min(l => (int?)l.UpgradePoint) ?? userModel.Point;
            // The threshold is the smallest UpgradePoint above the user's points among levels of
            // the user's own role. With levels at 100, 500 and 1000 and a user at 320 points, the
            // minimum is 500 and the view shows 180. If no such level exists, the view shows 0.
            ViewBag.UpgradePoint = upgradePoint - userModel.Point;

            // The role decides both which columns the counts filter on and which view is returned,
            // so each ViewBag key below is only set for its own view.
            if (userModel.RoleType == UserInfoModel.EnumRoleType.商户)
            {
                TaskMoneyDal taskMoneyDal = new TaskMoneyDal();
                // Each count is a separate parameterized query on the user id and one state value.
                ViewBag.TaskMoneyDsh = taskMoneyDal.Count("where UserId=@UserId and State=@State", new { UserId = this.userId, State = TaskMoneyModel.EnumState.待审核 });
                ViewBag.TaskMoneyJxz = taskMoneyDal.Count("where UserId=@UserId and State=@State", new { UserId = this.userId, State = TaskMoneyModel.EnumState.进行中 });
                ViewBag.TaskMoneyYwc = taskMoneyDal.Count("where UserId=@UserId and State=@State", new { UserId = this.userId, State = TaskMoneyModel.EnumState.已完成 });

                TaskMoneyOrderDal taskMoneyOrderDal = new TaskMoneyOrderDal();
                ViewBag.TaskMoneyOrderDsh = taskMoneyOrderDal.Count("where TaskUserId=@TaskUserId and State=@State", new { TaskUserId = this.userId, State = TaskMoneyOrderModel.EnumState.待审核 });
                ViewBag.TaskMoneyOrderYjd = taskMoneyOrderDal.Count("where TaskUserId=@TaskUserId and State=@State", new { TaskUserId = this.userId, State = TaskMoneyOrderModel.EnumState.已接单 });
                ViewBag.TaskMoneyOrderDshh = taskMoneyOrderDal.Count("where TaskUserId=@TaskUserId and State=@State", new { TaskUserId = this.userId, State = TaskMoneyOrderModel.EnumState.审核失败 });
                ViewBag.TaskMoneyOrderDwc = taskMoneyOrderDal.Count("where TaskUserId=@TaskUserId and State=@State", new { TaskUserId = this.userId, State = TaskMoneyOrderModel.EnumState.待完成 });
                ViewBag.TaskMoneyOrderYwc = taskMoneyOrderDal.Count("where TaskUserId=@TaskUserId and State=@State", new { TaskUserId = this.userId, State = TaskMoneyOrderModel.EnumState.验收通过 });
                ViewBag.TaskMoneyOrderYqx = taskMoneyOrderDal.Count("where TaskUserId=@TaskUserId and State=@State", new { TaskUserId = this.userId, State = TaskMoneyOrderModel.EnumState.验收未通过 });

                NewsDal newsDal = new NewsDal();
                // The newest items come first because the order is "Id desc"; page 1 with size 6
                // or 5 limits each list.
                ViewBag.HelpList = newsDal.GetListPage(1, 6, "where Type=" + (int)NewsModel.EnumType.让他赚, "Id desc");
                ViewBag.NoticeList = newsDal.GetListPage(1, 5, "where Type=" + (int)NewsModel.EnumType.平台公告, "Id desc");
                ViewBag.SellNoticeList = newsDal.GetListPage(1, 5, "where Type=" + (int)NewsModel.EnumType.让他赚, "Id desc");
                return View("SellIndex");
            }
            else if (userModel.RoleType == UserInfoModel.EnumRoleType.个人)
            {
                TaskMoneyOrderDal taskMoneyOrderDal = new TaskMoneyOrderDal();
                // An individual's orders are the ones they accepted, so every count filters on
                // AccepterId instead of TaskUserId.
                ViewBag.TaskMoneyOrderDsh = taskMoneyOrderDal.Count("where AccepterId=@AccepterId and State=@State", new { AccepterId = this.userId, State = TaskMoneyOrderModel.EnumState.待审核 });
                ViewBag.TaskMoneyOrderYjd = taskMoneyOrderDal.Count("where AccepterId=@AccepterId and State=@State", new { AccepterId = this.userId, State = TaskMoneyOrderModel.EnumState.已接单 });
                ViewBag.TaskMoneyOrderYfk = taskMoneyOrderDal.Count("where AccepterId=@AccepterId and State=@State", new { AccepterId = this.userId, State = TaskMoneyOrderModel.EnumState.已付款 });
                ViewBag.TaskMoneyOrderYsh = taskMoneyOrderDal.Count("where AccepterId=@AccepterId and State=@State", new { AccepterId = this.userId, State = TaskMoneyOrderModel.EnumState.拒绝 });
                ViewBag.TaskMoneyOrderYwc = taskMoneyOrderDal.Count("where AccepterId=@AccepterId and State=@State", new { AccepterId = this.userId, State = TaskMoneyOrderModel.EnumState.验收通过 });
                ViewBag.TaskMoneyOrderYqx = taskMoneyOrderDal.Count("where AccepterId=@AccepterId and State=@State", new { AccepterId = this.userId, State = TaskMoneyOrderModel.EnumState.验收未通过 });

                NewsDal newsDal = new NewsDal();
                ViewBag.HelpList = newsDal.GetListPage(1, 6, "where Type=" + (int)NewsModel.EnumType.赚他钱, "Id desc");
                ViewBag.NoticeList = newsDal.GetListPage(1, 5, "where Type=" + (int)NewsModel.EnumType.平台公告, "Id desc");
                ViewBag.BuyNoticeList = newsDal.GetListPage(1, 5, "where Type=" + (int)NewsModel.EnumType.赚他钱, "Id desc");
                return View("BuyIndex");
            }



            // Reached only for a role that is neither 商户 nor 个人; the default view gets the user
            // and level data but no counts or news.
            return View();
        }


        /// <summary>
        /// 默认页
        /// </summary>
        /// <returns></returns>
        public ActionResult Default()
        {
            return View();
        }

        /// <summary>
        /// 左菜单区域
        /// </summary>
        /// <returns></returns>
        [AllowAnonymous]
        public ActionResult LeftMenu()
        {
            MessageDal messageDal = new MessageDal();
            // The unread count feeds a badge in the left menu partial.
            ViewBag.needReadMsg = messageDal.Count("where UserId=@UserId and State=@State", new { UserId = this.userId, State = MessageModel.EnumState.未读 });
            return PartialView("_Left");
        }

        /// <summary>
        /// 头部区域
        /// </summary>
        /// <returns></returns>
        [AllowAnonymous]
        public ActionResult Header()
        {
            MessageDal messageDal = new MessageDal();
            // Same unread-message count as LeftMenu, because the header partial is rendered on its
            // own.
            ViewBag.needReadMsg = messageDal.Count("where UserId=@UserId and State=@State", new { UserId = this.userId, State = MessageModel.EnumState.未读 });
            return PartialView("_Header");
        }

        /// <summary>
        /// 底部区域
        /// </summary>
        /// <returns></returns>
        [AllowAnonymous]
        public ActionResult Footer()
        {
            return PartialView("_Footer");
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        /// <returns></returns>
        [AllowAnonymous]
        public RedirectResult Logout()
        {
            // SignOut removes the forms authentication ticket; the session is handled separately
            // because it is not tied to that ticket.
            FormsAuthentication.SignOut();
            // Abandon ends the session only when the request finishes, so RemoveAll also clears
            // its items for the rest of this request.
            Session.Abandon();
            Session.RemoveAll();
            return Redirect("/");
        }

        /// <summary>
        /// 商家发布任务订单统计
        /// </summary>
        /// <returns></returns>
        public JsonResult GetTaskOrderStatis()
        {
            // The chart covers seven days; both data calls and the date loop use this value, so
            // changing it changes the series length.
            int days = 7;
            var taskCountList = new TaskMoneyDal().GetCountInDays(days, " and UserId=" + this.userId);
            var taskOrderCountList = new TaskMoneyOrderDal().GetCountInDays(days, " and TaskUserId=" + this.userId);
            List<string> dates = new List<string>();
            List<int> taskCounts = new List<int>();
            List<int> taskOrderCounts = new List<int>();
            for (var i = 0; i < days; i++)
            {
                // Offsets run from -days+1 to 0: for i = 0 the date is six days ago and for i = 6
                // it is today, giving oldest-to-newest labels.
                dates.Add(DateTime.Now.AddDays(-days + i + 1).ToString("yyyy-MM-dd"));
            }
            foreach (var date in dates)
            {
                bool flag = false;
                // Every row whose CreateTime formats to this date adds its count, so taskData
                // lines up with daysData only when each day has at most one row; a day with none
                // gets 0.
                foreach (dynamic t in taskCountList)
                {
                    if (date == t.CreateTime.ToString("yyyy-MM-dd"))
                    {
                        taskCounts.Add(t.TaskCount);
                        flag = true;
                    }
                }
                if (!flag)
                {
                    taskCounts.Add(0);
                }
            }
            foreach (var date in dates)
            {
                bool flag = false;
                foreach (dynamic t in taskOrderCountList)
                {
                    // AcceptTime is compared directly with the "yyyy-MM-dd" string, so a row
                    // matches only if that field already holds a date string in that form.
                    if (date == t.AcceptTime)
                    {
                        taskOrderCounts.Add(t.OrderCount);
                        flag = true;
                    }
                }
                if (!flag)
                {
                    taskOrderCounts.Add(0);
                }
            }

            return this.Json(new
            {
                msg = "success",
                code = 0,
                data = new
                {
                    daysData = dates,
                    taskData = taskCounts,
                    orderData = taskOrderCounts
                }
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 个人任务订单金额统计
        /// </summary>
        /// <returns></returns>
        public JsonResult GetTaskOrderMoneyStatis()
        {
            // Thirty days of commission totals for the signed-in accepter.
            int days = 30;
            var commissionList = new TaskMoneyOrderDal().GetOrderCommissionInDays(days, " and od.AccepterId=" + this.userId);
            List<string> dates = new List<string>();
            List<decimal> commissions = new List<decimal>();
            for (var i = 0; i < days; i++)
            {
                // These "MM-dd" strings are only chart labels; matching uses the separate full
                // dates below.
                dates.Add(DateTime.Now.AddDays(-days + i + 1).ToString("MM-dd"));
            }
            List<string> fulldates = new List<string>();
            for (var i = 0; i < days; i++)
            {
                // Built with the same offsets as the labels, so index i of fulldates and of
                // daysData refer to the same day (i = 0 is 29 days ago, i = 29 is today).
                fulldates.Add(DateTime.Now.AddDays(-days + i + 1).ToString("yyyy-MM-dd"));
            }
            foreach (var date in fulldates)
            {
                bool flag = false;
                foreach (dynamic t in commissionList)
                {
                    // FinishTime must be a "yyyy-MM-dd" string to match; the matching row's Money
                    // is appended, and an unmatched day adds 0 so the series stays thirty entries
                    // long.
                    if (date == t.FinishTime)
                    {
                        commissions.Add(t.Money);
                        flag = true;
                    }
                }
                if (!flag)
                {
                    commissions.Add(0);
                }
            }

            // The response uses the same msg/code/data shape as GetTaskOrderStatis and allows GET
            // so the chart can fetch it directly.
            return this.Json(new
            {
                msg = "success",
                code = 0,
                data = new
                {
                    daysData = dates,
                    orderMoneyData = commissions
                }
            }, JsonRequestBehavior.AllowGet);
        }
    }
}
