/*
 * Serves the administrator back office: page actions build the main frame and the dashboard, JSON
 * actions feed the dashboard's news list and charts, and the remaining actions sign administrators
 * in and out. Index and Login render their view only when SelvaRix.IsAuthDomain() is true and
 * otherwise return the text from SelvaRix.GetUnverifiyDomainStr(). Dashboard figures are counts
 * fetched through one data-access object per table, with filter values passed as named parameters.
 * The seven-day chart actions build a list of dates, oldest first, and fill a zero for any day
 * with no rows so each series lines up with the dates. Login issues a forms-authentication cookie
 * that LogOut later removes together with the session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using CYMETIX.Core;
using CYMETIX.Core.Common;
using CYMETIX.DAL;
using CYMETIX.Model;
using CYMETIX.MvcEx;

namespace WebApp.Areas.GalbeNor.Controllers
{
    public class HomeController : BaseController
    {
        public ActionResult Index()
        {
            AdminMenuDal menuDal = new AdminMenuDal();
            AdminRoleDal roleDal = new AdminRoleDal();
            // The role comes from the inherited admin's RoleId, and a missing role sends the
            // browser back to the login page before any menu is read.
            AdminRoleModel adminRoleModel = roleDal.GetModel(admin.RoleId);
            if (adminRoleModel == null)
            {
                return new RedirectResult("/GalbeNor/home/Login");
            }
            // MenuIds is dropped straight into the IN list, so it has to be a comma-separated list
            // of ids, and the result comes back ordered by the sort column.
            IList<AdminMenuModel> allMenuList = menuDal.GetList("where Id in (" + adminRoleModel.MenuIds + ") order by sort asc");
            // Top-level entries have ParentId 0; the full list is passed as well so the view can
            // find each parent's children.
            ViewBag.pMenuList = allMenuList.Where(m => m.ParentId == 0).ToList();
            ViewBag.allMenuList = allMenuList;

            AdminDal adminDal = new AdminDal();
            // The administrator's full record is read by Id so the view can show its fields.
            ViewBag.adminModel = adminDal.GetModel(admin.Id);

            //授权域名
            if (SelvaRix.IsAuthDomain())
            {
                // The menu and admin lookups above have already run when this check decides
                // between the view and plain text.
                return View();
            }
            return Content(SelvaRix.GetUnverifiyDomainStr());
        }
        /// <summary>
        /// 主页数据
        /// </summary>
        /// <returns></returns>
        public ActionResult Console()
        {
            UserInfoDal userDal = new UserInfoDal();
            TaskMoneyDal taskDal = new TaskMoneyDal();
            TaskMoneyOrderDal orderDal = new TaskMoneyOrderDal();
            //跑量统计
            //买号数量
            ViewBag.TotalBuyCount = userDal.Count("where RoleType=@RoleType", new { RoleType = UserInfoModel.EnumRoleType.Buyer });
            //卖号数量
            ViewBag.TotalSellCount = userDal.Count("where RoleType=@RoleType", new { RoleType = UserInfoModel.EnumRoleType.Seller });
            //任务数量
            ViewBag.TotalTaskCount = taskDal.Count("where 1=1");
            //订单数量
            ViewBag.TotalOrderCount = orderDal.Count("where State=@State", new { State = TaskMoneyOrderModel.EnumState.Finish });
            //待办
            //买号待审核
            ViewBag.DsUserCount = userDal.Count("where Status=@Status", new { Status = UserInfoModel.EnumStatus.VerifyWait });
            //买手号待审核
            ViewBag.DsBuyUserCount = new BuyAccountDal().Count("where State=@State", new { State = BuyAccountModel.EnumState.WaitAudit });
            //店铺号待审核
            ViewBag.DsShopCount = new ShopAccountDal().Count("where State=@State", new { State = ShopAccountModel.EnumState.WaitAudit });
            //提现账号待审核
            ViewBag.DsWithdrawAccountCount = new WithdrawAccountDal().Count("where State=@State", new { State = WithdrawAccountModel.EnumState.WaitAudit });
            //任务单待审核
            ViewBag.DsTaskMoneyCount = taskDal.Count("where State=@State", new { State = TaskMoneyModel.EnumState.WaitAudit });
            //订单投诉处理
            ViewBag.DsComplaintsCount = new ComplaintsDal().Count("where State=@State", new { State = ComplaintsModel.EnumState.Init });

            //今日任务进度
            int todayTaskCount = taskDal.GetTaskCountToday();
            // The subquery limits finished orders to tasks created since midnight today, by
            // comparing CreateTime with today's date written as yyyy-MM-dd.
            int todayTaskCompCount = orderDal.GetOrderCountToday(" and TaskId in (select id from cymetix_taskMoney where CreateTime>='" + DateTime.Now.ToString("yyyy-MM-dd") + "')");
            // Without this guard, a day with no tasks would divide by zero, which for a double
            // gives NaN instead of a number.
            if (todayTaskCount == 0)
            {
                ViewBag.TaskMoneyJdl = 0;
            }
            else
            {
                // The ratio is rounded to four places and then scaled to a percent, so 3 of 8
                // gives 0.375 and 37.5, and 2 of 3 gives 0.6667 and about 66.67.
                ViewBag.TaskMoneyJdl = Math.Round((double)todayTaskCompCount / todayTaskCount, 4, MidpointRounding.AwayFromZero) * 100;
            }
            return View();
        }
        /// <summary>
        /// 获取滚动新闻数据
        /// </summary>
        public JsonResult GetNewsList()
        {
            NewsDal newsDal = new NewsDal();
            string safeSql = "where 1=1";
            string sqlColumn = "CreateTime desc";
            // The Type filter is added only when the query string has a non-empty Type; otherwise
            // every news type is listed.
            if (!string.IsNullOrEmpty(Request.QueryString["Type"]))
            {
                safeSql += " and Type in (" + EKRequest.GetQueryInt("Type") + ")";
            }
            // Only the newest four items are read, from page 1 sorted by CreateTime descending.
            var newsList = newsDal.GetListPage(1, 4, safeSql, sqlColumn);
            // The total uses the same filter as the page, so count covers every matching item, not
            // just the four returned.
            int totalCount = newsDal.Count(safeSql);
            var resultList = newsList.Select(x => new
            {
                Id = x.Id,
                Type = x.Type.ToString(),
                Class = x.Class.ToString(),
                Title = x.Title,
                Sort = x.Sort,
                CreateTime = x.CreateTime.ToString("yyyy-MM-dd HH:mm:ss")
            }).ToList();
            // code 0 signals success to the caller; Type and Class are sent as their enum names,
            // and times as text.
            return Json(new
            {
                code = 0,
                msg = "加载完成",
                count = totalCount,
                data = resultList
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 获取订单统计
        /// </summary>
        public JsonResult GetTaskOrderStatis()
        {
            int days = 7;
            var taskStatis = new TaskMoneyDal().GetCountInDays(days);
            var orderStatis = new TaskMoneyOrderDal().GetCountInDays(days);
            var daysDate = new List<string>();
            var taskCount = new List<int>();
            var orderCount = new List<int>();
            for (int i = 0; i < days; i++)
            {
                // With days 7, i runs 0 to 6 and AddDays runs -6 to 0, so the list holds six
                // earlier days and then today, oldest first.
                daysDate.Add(DateTime.Now.AddDays(-days + i + 1).ToString("yyyy-MM-dd"));
            }
            //天数自动补齐count=0
            foreach (var item in daysDate)
            {
                bool isExist = false;
                foreach (dynamic task in taskStatis)
                {
                    // Task rows carry CreateTime as a date, so it is formatted to yyyy-MM-dd
                    // before it is compared with the chart day.
                    if (item == task.CreateTime.ToString("yyyy-MM-dd"))
                    {
                        taskCount.Add(task.TaskCount);
                        isExist = true;
                    }
                }
                // A day with no row gets a 0, which keeps taskCount the same length and order as
                // daysDate.
                if (!isExist)
                {
                    taskCount.Add(0);
                }
            }
            foreach (var item in daysDate)
            {
                bool isExist = false;
                foreach (dynamic order in orderStatis)
                {
                    // Order rows are compared by AcceptTime directly, so a row matches only when
                    // AcceptTime is already text in yyyy-MM-dd form; otherwise that day shows 0.
                    if (item == order.AcceptTime)
                    {
                        orderCount.Add(order.OrderCount);
                        isExist = true;
                    }
                }
                if (!isExist)
                {
                    orderCount.Add(0);
                }
            }
            return Json(new
            {
                msg = "success",
                code = 0,
                data = new
                {
                    daysData = daysDate,
                    taskData = taskCount,
                    orderData = orderCount
                }
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 获取任务平台统计
        /// </summary>
        public JsonResult GetTaskPlatStatis()
        {
            int days = 7;
            TaskMoneyDal taskDal = new TaskMoneyDal();
            // dateadd with -7 and getdate() counts tasks created in the last seven times
            // twenty-four hours, measured back from the current moment rather than from midnight.
            int countTaoBao = taskDal.Count("where CreateTime >= dateadd(day, -" + days + ", getdate()) and PlatformId=@PlatformId", new { PlatformId = TaskPlatformDal.GetPlatformId("TaoBao", true) });
            int countJd = taskDal.Count("where CreateTime >= dateadd(day, -" + days + ", getdate()) and PlatformId=@PlatformId", new { PlatformId = TaskPlatformDal.GetPlatformId("Jd", true) });
            int countPdd = taskDal.Count("where CreateTime >= dateadd(day, -" + days + ", getdate()) and PlatformId=@PlatformId", new { PlatformId = TaskPlatformDal.GetPlatformId("Pdd", true) });
            // Only these three platforms are charted; tasks on any other platform never appear in
            // the share.
            var platData = new List<object>();
            platData.Add(new
            {
                name = "淘宝/天猫",
                value = countTaoBao
            });
            platData.Add(new
            {
                name = "京东",
                value = countJd
            });
            platData.Add(new
            {
                name = "拼多多",
                value = countPdd
            });
            return Json(new
            {
                msg = "success",
                code = 0,
                data = platData
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 获取用户注册统计
        /// </summary>
        public JsonResult GetRegUserCountStatis()
        {
            int days = 7;
            UserInfoDal regDal = new UserInfoDal();
            // Buyer and seller sign-ups are read as two separate series over the same seven days.
            var buyerRegCounts = regDal.GetRegCountInDays(days, UserInfoModel.EnumRoleType.Buyer);
            var sellerRegCounts = regDal.GetRegCountInDays(days, UserInfoModel.EnumRoleType.Seller);
            var daysDate = new List<string>();
            var buyerCounts = new List<int>();
            var sellerCounts = new List<int>();
            for (int i = 0; i < days; i++)
            {
                daysDate.Add(DateTime.Now.AddDays(-days + i + 1).ToString("yyyy-MM-dd"));
            }
            //天数自动补齐count=0
            foreach (var item in daysDate)
            {
                bool isExist = false;
                foreach (dynamic reg in buyerRegCounts)
                {
                    // RegTime is compared with the chart day as text, so it must be in yyyy-MM-dd
                    // form to match.
                    if (item == reg.RegTime)
                    {
                        buyerCounts.Add(reg.RegCount);
                        isExist = true;
                    }
                }
                if (!isExist)
                {
                    // Missing days get a 0 so buyData and sellData each stay aligned with
                    // daysData.
                    buyerCounts.Add(0);
                }
            }
            foreach (var item in daysDate)
            {
                bool isExist = false;
                foreach (dynamic reg in sellerRegCounts)
                {
                    if (item == reg.RegTime)
                    {
                        sellerCounts.Add(reg.RegCount);
                        isExist = true;
                    }
                }
                if (!isExist)
                {
                    sellerCounts.Add(0);
                }
            }
            return Json(new
            {
                msg = "success",
                code = 0,
                data = new
                {
                    daysData = daysDate,
                    buyData = buyerCounts,
                    sellData = sellerCounts
                }
            }, JsonRequestBehavior.AllowGet);
        }

        [AllowAnonymous]
        public ActionResult Login()
        {
            //授权域名
            if (SelvaRix.IsAuthDomain())
            {
                // Login is open to anonymous users, but it still shows the form only when
                // IsAuthDomain is true.
                return View();
            }
            return Content(SelvaRix.GetUnverifiyDomainStr());
        }
        [AllowAnonymous, HttpPost]
        public JsonResult Login(FormCollection form)
        {
            // Only Ajax posts are handled; a plain form post always receives the failure reply at
            // the end.
            if (Request.IsAjaxRequest())
            {
                AdminDal adminDal = new AdminDal();
                string loginName = EKRequest.GetFormString("username");
                string pwd = EKRequest.GetFormString("password");

                // A null result means no match for the name and password, and it gets the same
                // message whether the name or the password is wrong.
                AdminModel model = adminDal.GetLoginInfo(loginName, pwd);

                if (model != null)
                {
                    //状态
                    if (model.State == AdminModel.EnumState.Lock)
                    {
                        return Json(new { msg = "您的账号已被冻结!", success = false }, JsonRequestBehavior.AllowGet);
                    }
                    FormsUserModel user = new FormsUserModel();
                    user.UserId = model.Id;
                    user.LoginName = model.LoginName;
                    // Every administrator is given the fixed role "Manager"; menu access in Index
                    // still comes from the admin's RoleId.
                    user.Role = "Manager";
                    // The cookie is written only after the null and lock checks have passed.
                    HttpFormsAuthentication.SetAuthenticationCookie(user, 30);
                    return Json(new { msg = "登录成功!", success = true }, JsonRequestBehavior.AllowGet);
                }
                else
                {
                    return Json(new { msg = "用户名或者密码错误!", success = false }, JsonRequestBehavior.AllowGet);
                }
            }
            return Json(new { msg = "异常!", success = false }, JsonRequestBehavior.AllowGet);
        }

        [AllowAnonymous]
        public ActionResult LogOut()
        {
            // SignOut removes the forms-authentication cookie, so later requests are no longer
            // signed in.
            FormsAuthentication.SignOut();
            Session.Abandon();
            // Abandon ends the session only when the request finishes, and RemoveAll empties the
            // session items right away.
            Session.RemoveAll();
            // The redirect lands on the GET Login action, which shows the sign-in form again.
            return RedirectToAction("login");
        }
    }
}
