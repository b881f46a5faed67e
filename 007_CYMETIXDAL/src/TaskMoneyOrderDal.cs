/*
 * Manages the orders members take on red-packet tasks. Taking an order reserves one stock unit and
 * the next free time slot, keyword and reviews, and cancelling returns them. The merchant ships
 * and finishes orders; finishing pays the taker and may close the task. Order state drives these
 * checks and the step and button flags shown to members.
 */
using System;
using System.Collections.Generic;
using CYMETIX.Model;
using CYMETIX.ORM;
using System.Linq;
using Dapper;
using static CYMETIX.Model.TaskMoneyOrderModel;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 任务订单
    /// </summary>
    public class TaskMoneyOrderDal : AttachableDal<TaskMoneyOrderModel>
    {
        /// <summary>
        /// 分页列表：订单加店铺名、买号、任务单价/红包/图片/提示/备注、快递名、试客等级，及买号 90 天本店/平台完成数、
        /// 30 天与全部的接单数和完成数；筛选键为列名，StartTime/EndTime 按 AcceptTime，BuyName 模糊
        /// </summary>
        public IList<dynamic> GetListPage(int page, int limit, Dictionary<string, string> filter, string order, ref int total)
        {
            var param = new DynamicParameters();
            // Condition shared by the completion counts below: same buy account as the outer order
            // and State 7.
            const string done = "x.AccountId=o.AccountId and x.State=7";
            // Per buy account: BuySCount counts finished orders in this shop within 90 days and
            // BuyGCount finished orders anywhere within 90 days. MonthFinish counts finished
            // orders accepted within 30 days, MonthAccept all orders accepted within 30 days, and
            // AllFinish and AllAccept cover all time. Complaints counts this order's complaints.
            var sql = "select * from (select o.*, t.PlatformId, t.UnitPrice, t.AppendMoney, t.GoodsPic, t.TaskTip, t.TaskRemark, t.ExpressCode taskExpressCode, s.Name ShopName, b.Account BuyName, l.Icon LevelIcon, l.Name LevelName,"
                + " (select top 1 Name from CYMETIX_Express where Code=t.ExpressCode) ExpressName,"
                + " (select count(1) from CYMETIX_TaskMoneyOrder x where " + done + " and x.ShopId=o.ShopId and x.FinishTime>=dateadd(day,-90,getdate())) BuySCount,"
                + " (select count(1) from CYMETIX_TaskMoneyOrder x where " + done + " and x.FinishTime>=dateadd(day,-90,getdate())) BuyGCount,"
                + " (select count(1) from CYMETIX_TaskMoneyOrder x where " + done + " and x.AcceptTime>=dateadd(day,-30,getdate())) MonthFinish,"
                + " (select count(1) from CYMETIX_TaskMoneyOrder x where x.AccountId=o.AccountId and x.AcceptTime>=dateadd(day,-30,getdate())) MonthAccept,"
                + " (select count(1) from CYMETIX_TaskMoneyOrder x where " + done + ") AllFinish,"
                + " (select count(1) from CYMETIX_TaskMoneyOrder x where x.AccountId=o.AccountId) AllAccept,"
                + " (select count(1) from CYMETIX_Complaints c where c.OrderId=o.Id) Complaints"
                + " from CYMETIX_TaskMoneyOrder o left join CYMETIX_TaskMoney t on t.Id=o.TaskId left join CYMETIX_ShopAccount s on s.Id=o.ShopId"
                + " left join CYMETIX_BuyAccount b on b.Id=o.AccountId left join CYMETIX_UserInfo u on u.Id=o.AccepterId left join CYMETIX_UserLevel l on l.Id=u.LevelId) T"
                + PagedQuery.Where(filter, "AcceptTime", param, "BuyName");
            return GetListPageByDynamic(page, limit, sql, order, out total, param);
        }

        /// <summary>商户发货：自己任务的已付款（待发货）订单改为已发货</summary>
        public TransMessage Send(int orderId, int userId)
        {
            var order = GetModel(orderId);
            // Only the task's own merchant may ship, and only from WaitDeliver; a missing order,
            // another merchant or any other state gives code 1.
            if (order == null || order.TaskUserId != userId || order.State != EnumState.WaitDeliver)
                return new TransMessage(false, "订单状态错误，无法发货", 1);
            order.State = EnumState.IsDeliver;
            order.SendTime = DateTime.Now;
            return Update(order) ? new TransMessage(true, "发货成功") : new TransMessage(false, "发货失败", 2);
        }

        /// <summary>
        /// 商户完成订单：一个事务中把待完成订单改为已完成，给试客返本金和佣金；任务份数用完且订单都已结束时任务改为已完成
        /// </summary>
        public TransMessage Finish(int orderId, int userId)
        {
            return ExecWithTrans(trans =>
            {
                var order = GetModel(orderId, trans);
                // Finishing starts from WaitAudit, with the same ownership check as Send.
                if (order == null || order.TaskUserId != userId || order.State != EnumState.WaitAudit)
                    return new TransMessage(false, "订单状态错误，无法完成", 1);
                var task = new TaskMoneyDal().GetModel(order.TaskId, trans);
                order.State = EnumState.Finish;
                order.FinishTime = DateTime.Now;
                // The taker is credited UnitPrice plus Commission, for example 100 + 7 credits
                // 107; a failed order update or credit returns code 2.
                if (!Update(order, trans) || !new UserInfoDal().ChangeMoney(order.AccepterId, task.UnitPrice + task.Commission, OperateLogModel.EnumType.TaskCommission, "完成订单" + orderId, trans))
                    return new TransMessage(false, "完成失败", 2);
                // This runs after the order became Finish in the same transaction, so the order no
                // longer blocks the check. The task closes only when StockCount is 0 and every
                // order is finished or cancelled; the row count is not used, so the order still
                // finishes if the task stays open.
                Execute("update CYMETIX_TaskMoney set State=@Done where Id=@Id and StockCount=0 and not exists (select 1 from CYMETIX_TaskMoneyOrder where TaskId=@Id and State not in (@Finish,@Cancel))",
                    new { Done = TaskMoneyModel.EnumState.已完成, Id = task.Id, Finish = EnumState.Finish, Cancel = EnumState.Cancel }, trans);
                return new TransMessage(true, "订单已完成");
            });
        }

        /// <summary>订单进行到的步骤：1 接单，2 找到商品，3 付款，4 发货，5 收货评价，6 完成；取消、投诉、退货只显示接单</summary>
        private static int Step(EnumState state)
        {
            // States up to Finish map to their value minus one, so a state valued 3 shows steps 1
            // and 2; any later state shows only step 1.
            return state <= EnumState.Finish ? (int)state - 1 : 1;
        }
        /// <summary>
        /// Each of these flags is true once the order has reached that step.
        /// </summary>
        public bool IsShowStep1(EnumState state) { return Step(state) >= 1; }
        public bool IsShowStep2(EnumState state) { return Step(state) >= 2; }
        public bool IsShowStep3(EnumState state) { return Step(state) >= 3; }
        public bool IsShowStep4(EnumState state) { return Step(state) >= 4; }
        public bool IsShowStep5(EnumState state) { return Step(state) >= 5; }
        public bool IsShowStep6(EnumState state) { return Step(state) >= 6; }

        /// <summary>没有待处理的投诉时流程继续显示</summary>
        public bool IsContinue(ComplaintsModel complaints)
        {
            // A missing complaint, or one no longer in Wait, lets the flow continue.
            return complaints == null || complaints.State != ComplaintsModel.EnumState.Wait;
        }

        /// <summary>付款后 2 天</summary>
        public string GetAutoSendTime(TaskMoneyOrderModel order)
        {
            // A null PayTime counts from DateTime's default value; the text shows month, day, hour
            // and minute but no year.
            return order.PayTime.GetValueOrDefault().AddDays(2).ToString("MM月dd号HH点mm分");
        }

        /// <summary>收货后 7 天</summary>
        public string GetAutoFinishTime(TaskMoneyOrderModel order)
        {
            return order.RecTime.GetValueOrDefault().AddDays(7).ToString("MM月dd号HH点mm分");
        }

        /// <summary>
        /// 已完成的订单数，strWhere 以 " and ..." 追加条件（如限定今日任务）
        /// </summary>
        public int GetOrderCountToday(string strWhere)
        {
            // Without strWhere this counts every finished order, not only today's; strWhere is
            // appended as is.
            return Count("where State=@State" + strWhere, new { State = TaskMoneyOrderModel.EnumState.Finish });
        }

        /// <summary>
        /// 近 days 天（含今天）每天接的订单数：AcceptTime 为 yyyy-MM-dd，OrderCount 为订单数；无订单的天不返回
        /// </summary>
        public IList<dynamic> GetCountInDays(int days, string strWhere = "")
        {
            // With days 7 the range starts at midnight six days back; each row is one accept date
            // as yyyy-MM-dd text.
            return GetListByDynamic("select convert(varchar(10),AcceptTime,120) as AcceptTime, count(*) as OrderCount from CYMETIX_TaskMoneyOrder"
                + " where AcceptTime>=@BeginTime" + strWhere + " group by convert(varchar(10),AcceptTime,120)", new { BeginTime = DateTime.Today.AddDays(1 - days) });
        }

        /// <summary>
        /// 试客的订单（带店铺、买号、任务的图片/标题/单价/红包/提示、平台图标）；条件 accepterId、platformId、accountId、state、
        /// startTime/endTime（接单时间）；订单表别名 tOrder。State 为状态名，isCancelOrder/isComplaints 为可否取消、投诉
        /// </summary>
        public IList<object> GetMyOrderListPage(int pageIndex, int pageSize, Dictionary<string, string> where, string orderBy, out int recordCount)
        {
            // The inner join drops orders whose task row is gone. accepterId is always required;
            // every other condition is added only when its key is present, and all bind from the
            // same dictionary.
            var sql = "select tOrder.*, s.Name ShopName, b.Account BuyName, t.GoodsName, t.GoodsPic, t.UnitPrice, t.Commission, t.TaskTip, p.IconPath from CYMETIX_TaskMoneyOrder tOrder"
                + " join CYMETIX_TaskMoney t on t.Id=tOrder.TaskId left join CYMETIX_ShopAccount s on s.Id=tOrder.ShopId left join CYMETIX_BuyAccount b on b.Id=tOrder.AccountId"
                + " left join CYMETIX_TaskPlatform p on p.Id=t.PlatformId where tOrder.AccepterId=@accepterId"
                + (where.ContainsKey("platformId") ? " and t.PlatformId=@platformId" : "") + (where.ContainsKey("accountId") ? " and tOrder.AccountId=@accountId" : "")
                + (where.ContainsKey("state") ? " and tOrder.State=@state" : "") + (where.ContainsKey("startTime") ? " and tOrder.AcceptTime>=@startTime" : "")
                + (where.ContainsKey("endTime") ? " and tOrder.AcceptTime<=@endTime" : "");
            var param = where.ToDictionary(k => k.Key, k => (object)k.Value);
            // The count runs first because the paging SQL builder takes the total along with page
            // size and index.
            recordCount = Convert.ToInt32(ExecuteScalar(PagingHelper.CreateCountingSql(sql), param));
            // Indexed by state value; a value past the end falls back to the enum name.
            var names = new[] { "", "待审核", "已接单", "已找到", "已付款", "已发货", "已收货", "已完成", "已取消", "投诉中" };
            Func<object, string> time = t => t == null ? "" : ((DateTime)t).ToString("yyyy-MM-dd HH:mm:ss");
            return GetListByDynamic(PagingHelper.CreatePagingSql(recordCount, pageSize, pageIndex, sql, orderBy), param).Select(o =>
            {
                var state = (EnumState)(int)o.State;
                // Cancel is offered up to IsBrowse, and complaints from WaitDeliver through
                // WaitAudit or while already in Complaint, where the link text switches to viewing
                // it.
                return (object)new
                {
                    o.Id, o.TaskId, o.TaskUserId, o.ShopName, o.BuyName, o.OrderNo, o.GoodsName, o.GoodsPic, o.UnitPrice, o.Commission, TaskTip = o.TaskTip ?? "", o.IconPath,
                    AcceptTime = time(o.AcceptTime), LookGoodsTime = time(o.LookGoodsTime), PayTime = time(o.PayTime), SendTime = time(o.SendTime), RecTime = time(o.RecTime), FinishTime = time(o.FinishTime),
                    State = (int)state < names.Length ? names[(int)state] : state.ToString(),
                    isCancelOrder = state <= EnumState.IsBrowse,
                    isComplaints = (state >= EnumState.WaitDeliver && state <= EnumState.WaitAudit) || state == EnumState.Complaint,
                    ComplaintsText = state == EnumState.Complaint ? "查看投诉" : "投诉商家"
                };
            }).ToList();
        }

        /// <summary>
        /// 接单：一个事务中扣一份库存并建订单（任务要求审核买号时待商家审核，否则待浏览），占用最早的空闲上架时段和一条关键词、评价、追评；
        /// 成功时 Data 为订单 Id
        /// </summary>
        public TransMessage AddTaskOrder(TaskMoneyModel task, int userId, int accountId)
        {
            // Any MoneyTask channel is used here, enabled or not, as in TaskMoneyDal.ChannelId.
            var channelId = TaskChannelDal.GetChannelId("MoneyTask");
            return ExecWithTrans(trans =>
            {
                // Checking and decrementing stock in one statement means a task with no stock
                // changes no rows, returning code 3 before any order is written.
                if (Execute("update CYMETIX_TaskMoney set StockCount=StockCount-1 where Id=@Id and StockCount>0", new { task.Id }, trans) == 0)
                {
                    return new TransMessage(false, "任务库存不足", 3);
                }
                var now = DateTime.Now;
                // Built from the task passed in, not a fresh read. A positive LimitAuditAccount
                // sends the order to merchant audit, otherwise straight to WaitBrowse.
                // NotPayCancelTime is one day after acceptance.
                var orderId = Insert(new TaskMoneyOrderModel
                {
                    TaskId = task.Id, TaskUserId = task.UserId, ShopId = task.ShopId, AccepterId = userId, AccountId = accountId,
                    State = task.LimitAuditAccount > 0 ? EnumState.待审核 : EnumState.WaitBrowse, AcceptTime = now, NotPayCancelTime = now.AddDays(1), OrderNo = "", ExpressCode = ""
                }, trans);
                // Marks the first free row (OrderId 0) of this task and channel as taken by the
                // new order, with more adding the filter and ordering. If no row is free nothing
                // changes and the order still succeeds.
                void Take(string table, string more, TaskRemarkModel.EnumOptionType option = 0)
                {
                    Execute("update " + table + " set OrderId=@OrderId where Id=(select top 1 Id from " + table + " where TaskId=@TaskId and ChannelId=@ChannelId and OrderId=0" + more + ")",
                        new { OrderId = orderId, TaskId = task.Id, ChannelId = channelId, OptionType = option }, trans);
                }
                // Time slots are taken earliest PutTime first, with Id breaking ties; the remark
                // table is taken twice, once for a normal review and once for an append review.
                Take("CYMETIX_TaskPutOn", " order by PutTime, Id");
                Take("CYMETIX_TaskKeyWord", " order by Id");
                Take("CYMETIX_TaskRemark", " and OptionType=@OptionType order by Id", TaskRemarkModel.EnumOptionType.Normal);
                Take("CYMETIX_TaskRemark", " and OptionType=@OptionType order by Id", TaskRemarkModel.EnumOptionType.Append);
                return new TransMessage(true, "接单成功", 0, orderId);
            });
        }

        /// <summary>
        /// 取消订单：一个事务中订单改为取消并记下取消方，任务库存加回一份，放回订单占用的上架时段、关键词和评价
        /// </summary>
        public TransMessage CancelTaskOrder(TaskMoneyModel task, TaskMoneyOrderModel order, EnumCancelRole role)
        {
            return ExecWithTrans(trans =>
            {
                // The order object is updated first; a failed update returns code 6 before stock
                // or reserved rows change.
                order.State = EnumState.Cancel;
                order.CancelRole = role;
                if (!Update(order, trans))
                {
                    return new TransMessage(false, "取消失败", 6);
                }
                Execute("update CYMETIX_TaskMoney set StockCount=StockCount+1 where Id=@Id", new { task.Id }, trans);
                foreach (var table in new[] { "CYMETIX_TaskPutOn", "CYMETIX_TaskKeyWord", "CYMETIX_TaskRemark" })
                {
                    // Frees every slot, keyword and review row this order held so the next
                    // AddTaskOrder can take them.
                    Execute("update " + table + " set OrderId=0 where TaskId=@TaskId and OrderId=@OrderId", new { TaskId = task.Id, OrderId = order.Id }, trans);
                }
                return new TransMessage(true, "订单已取消", 0);
            });
        }

        /// <summary>
        /// 近 days 天里每天完成订单的红包合计：FinishTime 为 yyyy-MM-dd 文本，Money 为 decimal；andWhere 以 od 指订单表
        /// </summary>
        public IList<dynamic> GetOrderCommissionInDays(int days, string andWhere)
        {
            // Sums the task's Commission, not a per-order amount, for each finish date text; with
            // days 7 the range starts six days back.
            var rows = GetListByDynamic("select convert(varchar(10), od.FinishTime, 120) FinishTime, sum(t.Commission) Money from CYMETIX_TaskMoneyOrder od join CYMETIX_TaskMoney t on t.Id=od.TaskId"
                + " where od.State=@State and od.FinishTime>=@Start" + andWhere + " group by convert(varchar(10), od.FinishTime, 120)", new { State = EnumState.Finish, Start = DateTime.Today.AddDays(1 - days) });
            // Each row is handled as a name-to-value dictionary so Money can be replaced with a
            // decimal value.
            foreach (IDictionary<string, object> row in rows)
            {
                row["Money"] = Convert.ToDecimal(row["Money"]);
            }
            return rows;
        }
    }
}
