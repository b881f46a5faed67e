/*
 * Serves the merchant form for advance-payment tasks and accepts what it submits. The GET action
 * puts the enabled platforms, top-level regions, the enabled channel id and the ids of three
 * platforms chosen by call key into ViewBag. If the query names a template owned by the current
 * user, it passes that template to the view. The POST action builds the task and four child lists
 * from the form, validates them and prices them from the service cost configuration and the cost
 * list. It then stores everything in one Add call and returns a code and message as JSON.
 */
namespace WebApp.Areas.Member.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.Mvc;
    using CYMETIX.Core.Extensions;

    /// <summary>
    /// 垫付活动 
    /// </summary>
    [CYMETIX.MvcEx.FormAuthorizeAttribute(Roles = "Business")]
    public partial class SellTaskMoneyController : BaseController
    {
        #region 添加垫付活动
        public ActionResult Add()
        {
            ViewBag.PlatformList = new CYMETIX.DAL.TaskPlatformDal().CachePlatformList.Where(p => p.State == CYMETIX.Model.TaskPlatformModel.EnumState.Enable).ToList();
            ViewBag.Arealist = new CYMETIX.DAL.AreaDictDal().AreaList.Where(a => a.LevelType == 1).ToList();

            var PlatformList = new CYMETIX.DAL.TaskPlatformDal().CachePlatformList.Where(p => p.State == CYMETIX.Model.TaskPlatformModel.EnumState.Enable).ToList();
            // Each of the three ids falls back to 0 when no enabled platform has that call key, so
            // the view gets 0 instead of failing on null.
            CYMETIX.Model.TaskPlatformModel platTb = PlatformList.Where(p => p.CallKey == "TaoBao").FirstOrDefault();
            ViewBag.TaobaoPlatId = platTb == null ? 0 : platTb.Id;
            CYMETIX.Model.TaskPlatformModel platJd = PlatformList.Where(p => p.CallKey == "Jd").FirstOrDefault();
            ViewBag.JdPlatId = platJd == null ? 0 : platJd.Id;
            CYMETIX.Model.TaskPlatformModel platPdd = PlatformList.Where(p => p.CallKey == "Pdd").FirstOrDefault();
            ViewBag.PddPlatId = platPdd == null ? 0 : platPdd.Id;

            ViewBag.ChannelId = new CYMETIX.DAL.TaskChannelDal().GetEnableChannelId("MoneyTask");
            // Prefill runs only for a positive tmpl value. The lookup also filters on userId and
            // IsTaskTemp = 1, so another user's task or a non-template task finds no model and the
            // empty form is shown.
            if (CYMETIX.Core.Common.EKRequest.GetQueryInt("tmpl", 0) > 0)
            {
                int id = CYMETIX.Core.Common.EKRequest.GetQueryInt("tmpl", 0);
                CYMETIX.Model.TaskMoneyModel model = new CYMETIX.DAL.TaskMoneyDal().GetModel("where Id=@Id and UserId=@UserId and IsTaskTemp=@IsTaskTemp", new { Id = id, UserId = userId, IsTaskTemp = 1 }, null);
                if (model != null)
                {
                    return View(model);
                }
            }
            return View();
        }
        [HttpPost]
        public JsonResult Add(FormCollection form)
        {
            // The channel is resolved first because its Id is needed for both the cost
            // configuration and the cost list.
            CYMETIX.Model.TaskChannelModel channel = new CYMETIX.DAL.TaskChannelDal().GetEnableChannel("MoneyTask");
            if (channel == null)
            {
                return Json(new { code = 1, msg = "读取频道错误" });
            }
            //- 关键词
            List<CYMETIX.Model.TaskKeyWordModel> keyWordList = new List<CYMETIX.Model.TaskKeyWordModel>();
            //- 好评备注
            List<CYMETIX.Model.TaskRemarkModel> reviewList = new List<CYMETIX.Model.TaskRemarkModel>();
            //- 追评备注
            List<CYMETIX.Model.TaskRemarkModel> appendReviewList = new List<CYMETIX.Model.TaskRemarkModel>();
            //- 定时上架
            List<CYMETIX.Model.TaskPutOnModel> putonList = new List<CYMETIX.Model.TaskPutOnModel>();
            //- 组合Model
            CYMETIX.Model.TaskMoneyModel model = GetModel(form, keyWordList, reviewList, appendReviewList, putonList);
            //- 验证Model
            var vResult = ValidModel(model, keyWordList, reviewList, appendReviewList, putonList);
            // Any nonzero validation code is returned as it is, before pricing or saving.
            if (vResult.Code != 0)
            {
                return Json(new { code = vResult.Code, msg = vResult.Msg });
            }
            //- 成本
            CYMETIX.Model.TaskServiceCostConfigModel costConfig = new CYMETIX.DAL.TaskServiceCostConfigDal().GetModel(model.UnitPrice, model.PlatformId, channel.Id);
            if (costConfig == null)
            {
                return Json(new { code = 1, msg = "读取服务费配置错误" });
            }
            List<CYMETIX.Model.TaskCostModel> costList = new CYMETIX.DAL.TaskCostDal().GetTaskMoneyCostList(model, channel.Id);
            #region 佣金
            //- 订单返款类型
            int sendrefundtype = (CYMETIX.DAL.SysConfigsStatic.ConfigValue("task_send_refund_type", model.PlatformId, new CYMETIX.DAL.TaskMoneyDal().ChannelId, true)).ToInt();
            // With refund type 4 the commission is only AppendMoney; otherwise BuyerCost is added
            // to it. Example: BuyerCost 5 and AppendMoney 2 give 7 normally, or 2 with type 4.
            if (sendrefundtype == 4)
            {
                model.Commission = model.AppendMoney;
            }
            else
            {
                model.Commission = costConfig.BuyerCost + model.AppendMoney;
            }
            //- 中间商服务费 - 佣金
            model.ServiceFee = costList.Where(c => c.CostType != CYMETIX.Model.TaskCostModel.EnumCostType.DarenPresent).Sum(c => c.Money);
            model.ServiceFee -= model.Commission;
            #endregion
            //- 组合Model
            model.RefundType = CYMETIX.Model.TaskBase.EnumRefundType.PlatformRefund;
            // Stock starts equal to TaskCount, and the task is saved as WaitPay for the current
            // user.
            model.StockCount = model.TaskCount;
            model.UserId = userId;
            model.State = CYMETIX.Model.TaskMoneyModel.EnumState.WaitPay;
            model.CreateTime = DateTime.Now.ToDateFormat();
            //- 保存Model
            var result = new CYMETIX.DAL.TaskMoneyDal().Add(model, keyWordList, reviewList, appendReviewList, putonList, costList);
            // The save result's Code and Message pass straight through to the client.
            return Json(new { code = result.Code, msg = result.Message });
        }
        #endregion
    }
}
