/*
 * Reads filter and paging values from the request, asks the data layer for one page of the
 * signed-in merchant's tasks, newest first, and turns each row into an anonymous object with enum
 * codes shown as names or descriptions. The list is wrapped in a one-item tuple, so the partial
 * view must read Item1 as a list of objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using CYMETIX.ORM;
using CYMETIX.DAL;
using CYMETIX.Model;
using System.Security.Cryptography;
using CYMETIX.MvcEx;
using CYMETIX.Core;
using System.Web.UI;
using System.Configuration.Provider;
using System.Web.Security;
using System.Web.Configuration;
using CYMETIX.Core.Extensions;
using Newtonsoft.Json;
using CYMETIX.MvcEx.Filters;


namespace WebApp.Areas.Member.Controllers
{
    /// <summary>
    /// 卖家任务
    /// </summary>
    [FormAuthorize(Roles = "Business")]
    public partial class SellTaskMoneyController : BaseController
    {
        #region 获取任务列表
        /// <summary>
        /// 获取任务列表
        /// </summary>
        /// <returns></returns>
        public ActionResult GetListPartial()
        {
            var dal = new TaskMoneyDal();
            int state = WebSecurity.GetIntParam("state", -1);//-1:查询全部，非-1：查询对应状态任务
            string taskNo = WebSecurity.GetParam("taskNo", "");//任务编号
            string taskTitle = WebSecurity.GetParam("taskTitle", "");//任务标题（产品名）

            //分页数据
            int limit = WebSecurity.GetIntParam("limit", 20);//每页数量
            int page = WebSecurity.GetIntParam("page", 1);//当前页码
            // Example: page 3 with limit 20 gives offset 40, so rows 41 to 60 are requested.
            int offset = (page - 1) * limit;//当前第1条数据序号


            // Set by the data call below through its out parameter.
            int total = 0;


            // Passed to the data layer as sort text so the newest tasks come first.
            string _order = " CreateTime DESC";

            // The signed-in user's id serves as the merchant id, so only that merchant's tasks are
            // listed.
            int bid=WebSecurity.LoginUserId;
            // Takes the filters, limit and offset from above and returns the rows of the requested
            // page.
            var tasks= dal.GetTaskMoneyTbByBid(bid, state, "",taskNo,taskTitle, out total, limit, offset, _order);

            List<Object> rows = new List<Object>();
            // Enum codes are cast to their enum types for display. Buyer level uses the TaoBao
            // level enum when the platform key equals "TaoBao" and the JD enum otherwise. Level,
            // sex and age become an empty string when their limit is 0 or less. The sharing flag
            // is read from configuration for each row by platform and channel.
            rows.AddRange(tasks.Select(x =>
                    new
                    {
                        Id = x.Id,
                        PlatformId = x.PlatformId,
                        OrderTerminal = x.OrderTerminal,

                        PlatName = x.PlatName,
                        PlatIcon = x.PlatIcon,
                        uLoginName = x.uLoginName,

                        ShopName = x.ShopName,
                        GoodsName = x.GoodsName,
                        GoodsPic = x.GoodsPic,
                        GoodsUrl = x.GoodsUrl,


                        UnitPrice = x.UnitPrice,

                        EnterShopType = ((TaskMoneyModel.EnumEnterShopType)x.EnterShopType).ToString(),

                        TaskCount = x.TaskCount,

                        StockCount = x.StockCount,
                        TaskTip = x.TaskTip,
                        RemarkType = x.RemarkType,
                        AppendRemarkType = x.AppendRemarkType,

                        ContrastNum = x.ContrastNum,

                        BrowseNum = x.BrowseNum,
                        DelayBuyDay = x.DelayBuyDay,
                        AppendMoney = x.AppendMoney,
                        LimitBuyLevel = x.LimitBuyLevel,
                        BuyLevel = x.LimitBuyLevel > 0 ? (TaskPlatformDal.GetPlatformCallKey(x.PlatformId) == "TaoBao" ? ((BuyAccountModel.EnumTbAccountLevel)x.LimitBuyLevel).ToString() : ((BuyAccountModel.EnumJdAccountLevel)x.LimitBuyLevel).ToString()) : "",
                        LimitCollectShop = x.LimitCollectShop,
                        LimitCollectGoods = x.LimitCollectGoods,
                        LimitChat = x.LimitChat,
                        LimitAuditAccount = x.LimitAuditAccount,
                        LimitSex = x.LimitSex,
                        Sex = x.LimitSex > 0 ? ((BuyAccountModel.EnumSex)x.LimitSex).ToString() : "",
                        LimitAge = x.LimitAge,
                        Age = x.LimitAge > 0 ? ((BuyAccountModel.EnumAges)x.LimitAge).GetDescription() : "",
                        LimitArea = x.LimitArea,
                        TaskRemarkFlag= x.TaskRemarkFlag,
                        TaskRemark=x.TaskRemark,
                        State =((TaskMoneyModel.EnumState)x.State).ToString(),
                        ShareTaskEnable = SysConfigsStatic.ConfigValue("task_share_enable", (int)x.PlatformId, dal.ChannelId, true),
                        CreateTime = x.CreateTime.ToString("yyyy-MM-dd HH:mm:ss")
                    }
                  ));
            // The view's model is a tuple holding the list as its single item.
            Tuple<Object> tp = new Tuple<Object>(rows);

            // Renders the partial view named after this action with the tuple as its model.
            return PartialView(tp);
        }
        #endregion
    }
}
