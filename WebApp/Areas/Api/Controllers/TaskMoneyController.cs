/*
 * Serves JSON endpoints that take a member through a shopping task. Members list the open task
 * hall and their own orders, accept a task with one of their buy accounts, then move the accepted
 * order through browse, pay and receive steps, or cancel it. Each step action loads the order,
 * requires that it belongs to the current userId and is in the exact state that step expects, then
 * sets the next state and stores screenshot attachments inside one ExecWithTrans call. Orders move
 * WaitBrowse → IsBrowse → WaitDeliver, and later IsDeliver → WaitAudit; no action here moves
 * WaitDeliver to IsDeliver.
 */
using CYMETIX.Core.Common;
using CYMETIX.Core.Extensions;
using CYMETIX.DAL;
using CYMETIX.Model;
using CYMETIX.MvcEx;
using CYMETIX.ORM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Collections;
using Newtonsoft.Json;
namespace WebApp.Areas.Api.Controllers
{
    /// <summary>
    /// 会员任务接口
    /// </summary>
    [FormAuthorizeAttribute(Roles = "Shokey")]
    public class TaskMoneyController : WebApp.Controllers.BaseController
    {
        /// <summary>
        /// 会员赚钱任务列表
        /// </summary>
        [AllowAnonymous]
        public JsonResult GetTaskList()
        {
            // Newest tasks come first unless the caller names a sort field.
            var order = "Id desc";
            var field = Request.QueryString["field"];
            // The field name is pasted into the order clause, so only letters, digits, underscore
            // and dot are accepted; a value such as "Id desc" contains a space and keeps the
            // default order.
            if (!string.IsNullOrEmpty(field) && field.All(ch => char.IsLetterOrDigit(ch) || ch == '_' || ch == '.'))
            {
                // UnitPrice sorts ascending, cheapest first; any other accepted field sorts
                // descending, so field=Id gives "Id desc".
                order = field + " " + (field == "UnitPrice" ? "asc" : "desc");
            }
            var dic = new Dictionary<string, string>();
            // The platform filter applies only when platformId is present and parses to a positive
            // number; 0 or a non-number lists every platform.
            if (!string.IsNullOrEmpty(Request["platformId"]) && EKRequest.GetQueryInt("platformId") > 0)
            {
                dic.Add("platformId", EKRequest.GetQueryString("platformId"));
            }
            var rowCount = 0;
            // page defaults to 1 and limit to 10; rowCount receives the total number of matches so
            // the client can paginate.
            var list = taskDal.GetTaskHallListPage(EKRequest.GetQueryInt("page", 1), EKRequest.GetQueryInt("limit", 10), dic, order, out rowCount);


            return Json(new { code = 0, msg = "加载完成", count = rowCount, list = list }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 会员我的任务列表
        /// </summary>
        public JsonResult GetMyTaskList()
        {
            TaskMoneyOrderDal orderDal = new TaskMoneyOrderDal();
            // Newest orders come first, ordered by Id under the tOrder alias that this sort string
            // uses.
            var order = "tOrder.Id desc";

            var dic = new Dictionary<string, string>();
            // The accepter filter is always added, so the list only ever holds the caller's own
            // orders.
            dic.Add("accepterId", userId.ToString());
            if (!string.IsNullOrEmpty(Request["platformId"]) && EKRequest.GetQueryInt("platformId") > 0)
            {
                dic.Add("platformId", EKRequest.GetQueryString("platformId"));
            }
            if (!string.IsNullOrEmpty(Request["accountId"]))
            {
                dic.Add("accountId", EKRequest.GetQueryString("accountId"));
            }
            // A state of 0, or none at all, lists orders in every state.
            if (EKRequest.GetQueryInt("state") > 0)
            {
                dic.Add("state", EKRequest.GetQueryString("state"));
            }
            if (!string.IsNullOrEmpty(Request["startTime"]))
            {
                // Date-only inputs are widened to whole days: startTime=D becomes "D 00:00:00" and
                // endTime=D becomes "D 23:59:59", so the same date for both returns that one day's
                // orders.
                dic.Add("startTime", EKRequest.GetQueryString("startTime") + " 00:00:00");
            }
            if (!string.IsNullOrEmpty(Request["endTime"]))
            {
                dic.Add("endTime", EKRequest.GetQueryString("endTime") + " 23:59:59");
            }
            var rowCount = 0;
            var list = orderDal.GetMyOrderListPage(EKRequest.GetQueryInt("page", 1), EKRequest.GetQueryInt("limit", 10), dic, order, out rowCount);
            IList<BuyAccountModel> buyAccountList = new List<BuyAccountModel>();
            // Along with the orders, the caller's Success-state buy accounts are returned,
            // narrowed to the same platform when platformId > 0, so the client can offer them as
            // filters.
            if (EKRequest.GetQueryInt("platformId") > 0)
            {
                buyAccountList = new BuyAccountDal().GetList(new { UserId = userId, State = BuyAccountModel.EnumState.Success, PlatformId = EKRequest.GetQueryInt("platformId") });
            }
            else
            {
                buyAccountList = new BuyAccountDal().GetList(new { UserId = userId, State = BuyAccountModel.EnumState.Success });

            }
            return Json(new { code = 0, msg = "加载完成", count = rowCount, list = list, buyAccList = buyAccountList }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Shared by the hall list, ApplyTask, GoLookGoods and CancelOrder; a new instance is made
        /// with each controller.
        /// </summary>
        private TaskMoneyDal taskDal = new TaskMoneyDal();
        /// <summary>
        /// 会员接单
        /// </summary>
        [HttpPost]
        public JsonResult ApplyTask()
        {
            // The checks below run in a fixed order, and the first failure returns: member
            // restriction, task state, account ownership and audit, merchant blacklist, duplicate
            // acceptance, repeat-buy interval, put-on slot, stock, then account profile limits.
            var taskId = EKRequest.GetFormInt("taskId");
            var accountId = EKRequest.GetFormInt("accountId");
            var user = new UserInfoDal().GetModel(userId);
            // Accepting is blocked unless the member's status is Normal and LimitReceiveTask is
            // not Limit.
            if (user.Status != UserInfoModel.EnumStatus.Normal || user.LimitReceiveTask == UserInfoModel.EnumLimit.Limit)
            {
                return Json(new { code = 1, msg = "您已被限制接取任务" }, JsonRequestBehavior.AllowGet);
            }
            // The task must be in the OnsaleNotAccept state; an unknown id or any other state
            // gives code 3.
            var taskModel = taskDal.GetModel("where Id=@id and State=@state", new { id = taskId, state = TaskMoneyModel.EnumState.OnsaleNotAccept });
            if (taskModel == null)
            {
                return Json(new { code = 3, msg = "目前任务状态不可接单" }, JsonRequestBehavior.AllowGet);
            }
            var buyAccountModel = new BuyAccountDal().GetModel(accountId);
            // The account must exist and belong to the caller, so a member cannot accept with
            // someone else's account.
            if (buyAccountModel == null || buyAccountModel.UserId != userId)
            {
                return Json(new { code = 1, msg = "异常请求" }, JsonRequestBehavior.AllowGet);
            }
            if (buyAccountModel.State == BuyAccountModel.EnumState.AuditIng)
            {
                return Json(new { code = 1, msg = "您的买号正在审核中，暂时无法接单" }, JsonRequestBehavior.AllowGet);
            }
            if (buyAccountModel.State == BuyAccountModel.EnumState.AuditNotPass)
            {
                return Json(new { code = 1, msg = "您的买号审核未通过，暂时无法接单" }, JsonRequestBehavior.AllowGet);
            }
            //检查买号是否在商家黑名单中
            var rowBlack = new BlackUserDal().Count("where UserId=@userId and Account=@account", new { userId = taskModel.UserId, account = buyAccountModel.Account });
            // The blacklist is looked up under the task owner's UserId and matched on the buy
            // account's Account string.
            if (rowBlack > 0)
            {
                return Json(new { code = 1, msg = "您的买号不符合任务要求" }, JsonRequestBehavior.AllowGet);
            }

            //查找是否存在用户及买号已接此任务
            var row = new TaskMoneyOrderDal().Count("where TaskId=@taskId and AccountId=@accountId and State<>@state", new { taskId = taskId, accountId = accountId, state = TaskMoneyOrderModel.EnumState.Cancel });
            // Cancelled orders are left out of the count, so an account that cancelled this task
            // may accept it again.
            if (row > 0)
            {
                return Json(new { code = 2, msg = "您选择的买号已接过此任务" }, JsonRequestBehavior.AllowGet);
            }
            //商家设置限制买号长时间接单判断
            var shopModel = new ShopAccountDal().GetModel(taskModel.ShopId);
            // Finds the latest non-cancelled order this account placed at the same shop, for any
            // task.
            var checkModel = new TaskMoneyOrderDal().GetModel("where AccountId=@AccountId and ShopId=@ShopId and State<>@State order by AcceptTime desc", new { AccountId = accountId, ShopId = taskModel.ShopId, State = TaskMoneyOrderModel.EnumState.Cancel });
            if (checkModel != null)
            {
                // The earliest allowed time is the last AcceptTime plus RepeatBuyDay days.
                // Accepted 3 days ago with RepeatBuyDay 7 means waiting 4 more days; with
                // RepeatBuyDay 0 the time is already past, so the account may accept again.
                var canUseTime = checkModel.AcceptTime.ToDateFormat().AddDays(shopModel.RepeatBuyDay);
                if (canUseTime > DateTime.Now)
                {
                    return Json(new { code = 2, msg = "该店铺限制了复购天数，据上次接单间隔" + shopModel.RepeatBuyDay + "天才可再次接单！" }, JsonRequestBehavior.AllowGet);
                }
            }

            //商家任务是否需要上架时间
            if (taskModel.LimitPutOn > 0)
            {
                // Put-on slots are looked up under the channel id for "MoneyTask".
                var taskChannelId = TaskChannelDal.GetChannelId("MoneyTask");
                //查询是否有指定任务上架时间
                var modelPuton = new TaskPutOnDal().GetModel("where ChannelId=@ChannelId and TaskId=@TaskId and OrderId=0 order by PutTime", new { ChannelId = taskChannelId, TaskId = taskId });
                // Only the earliest unassigned slot (OrderId=0) is considered; with none left, the
                // task reports out of stock even when StockCount is positive.
                if (modelPuton == null)
                {
                    return Json(new { code = 3, msg = "任务库存不足" }, JsonRequestBehavior.AllowGet);
                }
                else
                {
                    // When the earliest free slot lies in the future, the member is rejected and
                    // told the time it opens.
                    if (modelPuton != null && modelPuton.PutTime > DateTime.Now)
                    {
                        return Json(new { code = 3, msg = "任务还未上架，请 " + modelPuton.PutTime.ToString("yyyy-MM-dd HH:mm:ss") + " 以后再申请！" }, JsonRequestBehavior.AllowGet);
                    }
                }

            }
            var accountModel = new BuyAccountDal().GetModel(accountId);
            // Stock is checked only after the put-on slot, and the order itself is created later
            // by AddTaskOrder.
            if (taskModel.StockCount < 1)
            {
                return Json(new { code = 3, msg = "任务库存不足" }, JsonRequestBehavior.AllowGet);
            }
            // A limit of 0 means no requirement; otherwise the account's enum value must equal the
            // limit exactly.
            if (taskModel.LimitSex > 0 && (int)accountModel.Sex != taskModel.LimitSex)
            {
                return Json(new { code = 3, msg = "您选择的买号性别不符合任务要求" }, JsonRequestBehavior.AllowGet);
            }
            if (taskModel.LimitAge > 0 && (int)accountModel.Ages != taskModel.LimitAge)
            {
                return Json(new { code = 3, msg = "您选择的买号年龄段不符合任务要求" }, JsonRequestBehavior.AllowGet);
            }
            // The credit level is a minimum: LimitBuyLevel 3 accepts levels 3 and above.
            if (taskModel.LimitBuyLevel > 0 && accountModel.AccountLevel < taskModel.LimitBuyLevel)
            {
                return Json(new { code = 3, msg = "您选择的买号信誉等级不符合任务要求" }, JsonRequestBehavior.AllowGet);
            }
            if (!string.IsNullOrEmpty(taskModel.LimitArea))
            {
                var inLimitArea = false;
                // LimitArea is split on commas and each entry is compared to GoodsProvince
                // exactly, with no trimming; a match on any entry returns the area rejection.
                var areaArr = taskModel.LimitArea.Split(',');
                foreach (var a in areaArr)
                {
                    if (a == accountModel.GoodsProvince) { inLimitArea = true; }
                }
                if (inLimitArea)
                {
                    return Json(new { code = 3, msg = "您选择的买号收货地区不符合任务要求" }, JsonRequestBehavior.AllowGet);
                }
            }

            // AddTaskOrder creates the order. On code 0 its Data holds the new order id, which the
            // client passes as orderId to the step actions; other codes and messages are passed
            // through unchanged.
            var payVal = new TaskMoneyOrderDal().AddTaskOrder(taskModel, userId, accountId);
            if (payVal.Code == 0)
            {
                return Json(new { code = payVal.Code, msg = payVal.Message, orderId = (int)payVal.Data });
            }
            return Json(new { code = payVal.Code, msg = payVal.Message });
        }

        /// <summary>
        /// 会员去浏览宝贝
        /// </summary>
        [HttpPost]
        public JsonResult GoLookGoods()
        {
            // Missing orders, other members' orders and orders in the wrong state are told apart
            // by codes 4, 1 and 2.
            var orderId = EKRequest.GetFormInt("orderId");
            var orderModel = taskOrderDal.GetModel(orderId);
            if (orderModel == null) { return Json(new { msg = "异常请求", code = 4 }); }
            if (orderModel.AccepterId != userId) { return Json(new { msg = "异常请求", code = 1 }); }
            if (orderModel.State != TaskMoneyOrderModel.EnumState.WaitBrowse) { return Json(new { msg = "任务状态错误", code = 2 }); }
            var taskModel = taskDal.GetModel(orderModel.TaskId);
            if (taskModel == null) { return Json(new { msg = "任务不存在", code = 3 }); }
            var collectGoodsPic = EKRequest.GetFormString("collectGoodsPic");
            // A collect screenshot is required only when the task flag equals 1; with any other
            // value an empty upload is allowed and is simply not stored.
            if (taskModel.LimitCollectGoods == 1 && collectGoodsPic == string.Empty)
            {
                return Json(new { msg = "请上传收藏宝贝截图", code = 4 });
            }
            var collectShopPic = EKRequest.GetFormString("collectShopPic");
            if (taskModel.LimitCollectShop == 1 && collectShopPic == string.Empty)
            {
                return Json(new { msg = "请上传收藏店铺截图", code = 5 });
            }
            // The new state and LookGoodsTime are set on the model before the transaction, so the
            // single Update writes both.
            orderModel.LookGoodsTime = DateTime.Now.ToDateFormat();
            orderModel.State = TaskMoneyOrderModel.EnumState.IsBrowse;
            var transData = taskOrderDal.ExecWithTrans((trans) =>
            {
                if (!taskOrderDal.Update(orderModel, trans))
                {
                    return new TransMessage(false, "确认失败！", 6, null);
                }
                // Each screenshot becomes an attachment under a fixed field option (TaskPic16 for
                // goods, TaskPic17 for shop) and the order id.
                var arrModel = new List<AttachmentModel>();
                if (collectGoodsPic != string.Empty)
                {
                    arrModel.Add(taskOrderDal.GetAttachModel(AttachmentOption.EnumFieldOpt.TaskPic16, collectGoodsPic, orderId));
                }
                if (collectShopPic != string.Empty)
                {
                    arrModel.Add(taskOrderDal.GetAttachModel(AttachmentOption.EnumFieldOpt.TaskPic17, collectShopPic, orderId));
                }
                var dalAttach = new AttachmentDal();
                foreach (var am in arrModel)
                {
                    //保存附件信息到数据库
                    if (!dalAttach.GetModelInsertOrUpdate(am, trans))
                    {
                        return new TransMessage(false, "图片上传失败", 4, null);
                    }
                }
                return new TransMessage(true, "确认成功！", 0, null);

            });
            // The response carries the TransMessage returned by the lambda; code 0 means the order
            // moved to IsBrowse.
            return Json(new { msg = transData.Message, code = transData.Code });
        }
        /// <summary>
        /// Shared order DAL used by the step actions and CheckTile.
        /// </summary>
        private TaskMoneyOrderDal taskOrderDal = new TaskMoneyOrderDal();
        /// <summary>
        /// 会员核对任务标题
        /// </summary>
        [HttpPost]
        public JsonResult CheckTile()
        {
            // Passes when the submitted title is a substring of the task's GoodsName: for
            // GoodsName "红色连衣裙 夏季", the title "连衣裙" succeeds. The check reads only the task and
            // never looks at the caller's orders.
            int taskId = EKRequest.GetFormInt("taskId");
            string title = EKRequest.GetFormString("title");
            if (taskId > 0)
            {
                var goodsName = Convert.ToString(taskOrderDal.ExecuteScalar("select GoodsName from CYMETIX_TaskMoney where Id=@Id", new { Id = taskId }));
                // A taskId of 0 or less, or an empty GoodsName, falls through to the failure
                // answer with code 1.
                if (goodsName != string.Empty)
                {
                    if (title != string.Empty && goodsName.Contains(title))
                    {
                        return Json(new { msg = "核对成功!", code = 0 });
                    }
                    else
                    {
                        return Json(new { msg = "核对失败!", code = 1 });
                    }
                }
            }
            return Json(new { msg = "核对失败!", code = 1 });
        }
        /// <summary>
        /// 会员去付款
        /// </summary>
        [HttpPost]
        public JsonResult GoPayGoods()
        {
            var orderId = EKRequest.GetFormInt("orderId");
            var orderModel = taskOrderDal.GetModel(orderId);
            if (orderModel == null) { return Json(new { msg = "异常请求", code = 5 }); }
            if (orderModel.AccepterId != userId) { return Json(new { msg = "异常请求", code = 1 }); }
            // Payment is accepted only from IsBrowse, the state that GoLookGoods sets.
            if (orderModel.State != TaskMoneyOrderModel.EnumState.IsBrowse) { return Json(new { msg = "任务状态错误", code = 2 }); }
            var taskModel = new TaskMoneyDal().GetModel(orderModel.TaskId);
            if (taskModel == null) { return Json(new { msg = "任务不存在", code = 3 }); }


            var transData = taskOrderDal.ExecWithTrans((trans) =>
            {
                // Form values are read inside the lambda; payMoney defaults to 0 when it is
                // missing or unparsable.
                orderModel.PayMoney = EKRequest.GetFormDecimal("payMoney", 0);
                orderModel.PayTime = DateTime.Now.ToDateFormat();
                orderModel.State = TaskMoneyOrderModel.EnumState.WaitDeliver;
                orderModel.OrderNo = EKRequest.GetFormString("orderNo");
                // The order row is updated before the screenshot checks below, and both happen
                // inside the same ExecWithTrans call.
                if (taskOrderDal.Update(orderModel, trans))
                {
                    var arrModel = new List<AttachmentModel>();
                    // The payment screenshot (TaskPic12) is always added, without the empty check
                    // the other screenshots get.
                    arrModel.Add(taskOrderDal.GetAttachModel(AttachmentOption.EnumFieldOpt.TaskPic12, EKRequest.GetFormString("payPic"), orderId));
                    //货比截图
                    if (taskModel.ContrastNum >= 1)
                    {
                        if (string.IsNullOrEmpty(EKRequest.GetFormString("contrastPic[pic1]")))
                            return new TransMessage(false, "请上传货比截图", 4, null);
                        arrModel.Add(taskOrderDal.GetAttachModel(AttachmentOption.EnumFieldOpt.TaskPic6, EKRequest.GetFormString("contrastPic[pic1]"), orderId));
                    }
                    if (taskModel.ContrastNum >= 2)
                    {
                        if (string.IsNullOrEmpty(EKRequest.GetFormString("contrastPic[pic2]")))
                            return new TransMessage(false, "请上传货比截图", 4, null);
                        arrModel.Add(taskOrderDal.GetAttachModel(AttachmentOption.EnumFieldOpt.TaskPic7, EKRequest.GetFormString("contrastPic[pic2]"), orderId));
                    }
                    if (taskModel.ContrastNum >= 3)
                    {
                        if (string.IsNullOrEmpty(EKRequest.GetFormString("contrastPic[pic3]")))
                            return new TransMessage(false, "请上传货比截图", 4, null);
                        arrModel.Add(taskOrderDal.GetAttachModel(AttachmentOption.EnumFieldOpt.TaskPic8, EKRequest.GetFormString("contrastPic[pic3]"), orderId));
                    }
                    //浏览副宝贝截图
                    if (taskModel.BrowseNum >= 1)
                    {
                        if (string.IsNullOrEmpty(EKRequest.GetFormString("browsePic[pic1]")))
                            return new TransMessage(false, "请上传浏览副宝贝截图", 4, null);
                        arrModel.Add(taskOrderDal.GetAttachModel(AttachmentOption.EnumFieldOpt.TaskPic9, EKRequest.GetFormString("browsePic[pic1]"), orderId));
                    }
                    if (taskModel.BrowseNum >= 2)
                    {
                        if (string.IsNullOrEmpty(EKRequest.GetFormString("browsePic[pic2]")))
                            return new TransMessage(false, "请上传浏览副宝贝截图", 4, null);
                        arrModel.Add(taskOrderDal.GetAttachModel(AttachmentOption.EnumFieldOpt.TaskPic10, EKRequest.GetFormString("browsePic[pic2]"), orderId));
                    }
                    if (taskModel.BrowseNum >= 3)
                    {
                        if (string.IsNullOrEmpty(EKRequest.GetFormString("browsePic[pic3]")))
                            return new TransMessage(false, "请上传浏览副宝贝截图", 4, null);
                        arrModel.Add(taskOrderDal.GetAttachModel(AttachmentOption.EnumFieldOpt.TaskPic11, EKRequest.GetFormString("browsePic[pic3]"), orderId));
                    }
                    var dalAttach = new AttachmentDal();
                    foreach (var am in arrModel)
                    {
                        //保存附件信息到数据库
                        if (!dalAttach.GetModelInsertOrUpdate(am, trans))
                        {
                            return new TransMessage(false, "上传截图失败", 4, null);
                        }
                    }
                    return new TransMessage(true, "付款成功", 0, null);

                }
                // Reached only when the order Update itself returns false.
                return new TransMessage(false, "付款失败", 4, null);
            });
            return Json(new { msg = transData.Message, code = transData.Code });
        }
        /// <summary>
        /// 会员去确认收货
        /// </summary>
        [HttpPost]
        public JsonResult GoReceivGoods()
        {
            var orderId = EKRequest.GetFormInt("orderId");
            var orderModel = taskOrderDal.GetModel(orderId);
            if (orderModel == null) { return Json(new { msg = "异常请求", code = 5 }); }
            if (orderModel.AccepterId != userId) { return Json(new { msg = "异常请求", code = 1 }); }
            // Receipt is accepted only from IsDeliver, and it moves the order to WaitAudit along
            // with RecTime.
            if (orderModel.State != TaskMoneyOrderModel.EnumState.IsDeliver) { return Json(new { msg = "任务状态错误", code = 2 }); }
            var taskModel = new TaskMoneyDal().GetModel(orderModel.TaskId);
            if (taskModel == null) { return Json(new { msg = "任务不存在", code = 3 }); }

            var transData = taskOrderDal.ExecWithTrans((trans) =>
            {
                orderModel.RecTime = DateTime.Now.ToDateFormat();
                orderModel.State = TaskMoneyOrderModel.EnumState.WaitAudit;
                if (taskOrderDal.Update(orderModel, trans))
                {
                    var arrModel = new List<AttachmentModel>();
                    //好评截图
                    if (string.IsNullOrEmpty(EKRequest.GetFormString("remarkPic")))
                        return new TransMessage(false, "请上传好评截图", 4, null);
                    // The review screenshot is always required and is stored as TaskPic13.
                    arrModel.Add(taskOrderDal.GetAttachModel(AttachmentOption.EnumFieldOpt.TaskPic13, EKRequest.GetFormString("remarkPic"), orderId));
                    // An append-review screenshot (TaskPic14) is required whenever the task sets
                    // any AppendRemarkType other than NotSet.
                    if (taskModel.AppendRemarkType != TaskMoneyModel.EnumRemarkType.NotSet)
                    {
                        if (string.IsNullOrEmpty(EKRequest.GetFormString("appendRemarkPic")))
                            return new TransMessage(false, "请上传追评截图", 4, null);
                        arrModel.Add(taskOrderDal.GetAttachModel(AttachmentOption.EnumFieldOpt.TaskPic14, EKRequest.GetFormString("appendRemarkPic"), orderId));
                    }
                    var dalAttach = new AttachmentDal();
                    foreach (var am in arrModel)
                    {
                        //保存附件信息到数据库
                        if (!dalAttach.GetModelInsertOrUpdate(am, trans))
                        {
                            return new TransMessage(false, "上传截图失败", 4, null);
                        }
                    }
                    return new TransMessage(true, "收货成功", 0, null);

                }
                return new TransMessage(false, "收货失败", 4, null);
            });
            return Json(new { msg = transData.Message, code = transData.Code });
        }

        /// <summary>
        /// 接单后可以取消订单
        /// </summary>
        [HttpPost]
        public JsonResult CancelOrder()
        {

            var orderId = EKRequest.GetFormInt("orderId");
            //判断接单是否是此订单
            var orderModel = new TaskMoneyOrderDal().GetModel(orderId);
            if (orderModel == null)
            {
                return Json(new { msg = "异常请求", code = 4 });
            }
            var taskModel = taskDal.GetModel(orderModel.TaskId);
            if (taskModel == null)
            {
                return Json(new { msg = "异常请求", code = 4 });
            }
            if (orderModel.AccepterId != userId)
            {
                return Json(new { msg = "任务订单异常", code = 1 });
            }
            // The enum values are compared as numbers: any state whose value is above IsBrowse,
            // such as WaitDeliver, is refused, so cancelling is only possible before payment.
            if (orderModel.State > TaskMoneyOrderModel.EnumState.IsBrowse)
            {
                return Json(new { msg = "订单状态异常", code = 2 });
            }
            // A StockCount equal to TaskCount means no unit of the task is taken. With TaskCount
            // 10, a StockCount of 10 is refused while 7 is allowed; a negative stock is refused as
            // well.
            if (taskModel.StockCount == taskModel.TaskCount || taskModel.StockCount < 0)
            {
                return Json(new { msg = "任务库存异常", code = 3 });
            }
            // Tasks in the Ing, DaiShenHe or ShenHeNotPass states cannot have orders cancelled.
            if (taskModel.State == TaskMoneyModel.EnumState.Ing || taskModel.State == TaskMoneyModel.EnumState.DaiShenHe || taskModel.State == TaskMoneyModel.EnumState.ShenHeNotPass)
            {
                return Json(new { msg = "任务状态异常", code = 5 });
            }

            // CancelTaskOrder receives both models and the Accepter role, and its Code and Message
            // are returned unchanged.
            var result = new TaskMoneyOrderDal().CancelTaskOrder(taskModel, orderModel, TaskMoneyOrderModel.EnumCancelRole.Accepter);
            return Json(new { code = result.Code, msg = result.Message });
        }
    }
}
