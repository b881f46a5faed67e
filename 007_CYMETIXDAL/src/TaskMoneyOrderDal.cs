using System;
using System.Collections.Generic;
using CYMETIX.Model;
using CYMETIX.ORM;
using Dapper;
using static CYMETIX.Model.TaskMoneyOrderModel;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 任务订单
    /// </summary>
    public class TaskMoneyOrderDal : BaseRepository<TaskMoneyOrderModel>
    {
        /// <summary>
        /// 分页列表：订单加店铺名、买号、任务单价/红包/图片/提示/备注、快递名、试客等级，及买号 90 天本店/平台完成数、
        /// 30 天与全部的接单数和完成数；筛选键为列名，StartTime/EndTime 按 AcceptTime，BuyName 模糊
        /// </summary>
        public IList<dynamic> GetListPage(int page, int limit, Dictionary<string, string> filter, string order, ref int total)
        {
            var param = new DynamicParameters();
            const string done = "x.AccountId=o.AccountId and x.State=7";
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
                + DicWhere.Build(filter, "AcceptTime", param, "BuyName");
            return GetListPageByDynamic(page, limit, sql, order, out total, param);
        }

        /// <summary>商户发货：已付款（待发货）的订单改为已发货</summary>
        public TransMessage Send(int orderId)
        {
            var order = GetModel(orderId);
            if (order == null || order.State != EnumState.WaitDeliver)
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
                if (order == null || order.TaskUserId != userId || order.State != EnumState.WaitAudit)
                    return new TransMessage(false, "订单状态错误，无法完成", 1);
                var task = new TaskMoneyDal().GetModel(order.TaskId, trans);
                order.State = EnumState.Finish;
                order.FinishTime = DateTime.Now;
                if (!Update(order, trans) || !new UserInfoDal().ChangeMoney(order.AccepterId, task.UnitPrice + task.Commission, OperateLogModel.EnumType.TaskCommission, "完成订单" + orderId, trans))
                    return new TransMessage(false, "完成失败", 2);
                Execute("update CYMETIX_TaskMoney set State=@Done where Id=@Id and StockCount=0 and not exists (select 1 from CYMETIX_TaskMoneyOrder where TaskId=@Id and State not in (@Finish,@Cancel))",
                    new { Done = TaskMoneyModel.EnumState.已完成, Id = task.Id, Finish = EnumState.Finish, Cancel = EnumState.Cancel }, trans);
                return new TransMessage(true, "订单已完成");
            });
        }

        /// <summary>订单进行到的步骤：1 接单，2 找到商品，3 付款，4 发货，5 收货评价，6 完成；取消、投诉、退货只显示接单</summary>
        private static int Step(EnumState state)
        {
            return state <= EnumState.Finish ? (int)state - 1 : 1;
        }
        public bool IsShowStep1(EnumState state) { return Step(state) >= 1; }
        public bool IsShowStep2(EnumState state) { return Step(state) >= 2; }
        public bool IsShowStep3(EnumState state) { return Step(state) >= 3; }
        public bool IsShowStep4(EnumState state) { return Step(state) >= 4; }
        public bool IsShowStep5(EnumState state) { return Step(state) >= 5; }
        public bool IsShowStep6(EnumState state) { return Step(state) >= 6; }

        /// <summary>没有待处理的投诉时流程继续显示</summary>
        public bool IsContinue(ComplaintsModel complaints)
        {
            return complaints == null || complaints.State != ComplaintsModel.EnumState.Wait;
        }

        /// <summary>付款后 2 天</summary>
        public string GetAutoSendTime(TaskMoneyOrderModel order)
        {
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
            return Count("where State=@State" + strWhere, new { State = TaskMoneyOrderModel.EnumState.Finish });
        }

        /// <summary>
        /// 近 days 天（含今天）每天接的订单数：AcceptTime 为 yyyy-MM-dd，OrderCount 为订单数；无订单的天不返回
        /// </summary>
        public IList<dynamic> GetCountInDays(int days, string strWhere = "")
        {
            return GetListByDynamic("select convert(varchar(10),AcceptTime,120) as AcceptTime, count(*) as OrderCount from CYMETIX_TaskMoneyOrder"
                + " where AcceptTime>=@BeginTime" + strWhere + " group by convert(varchar(10),AcceptTime,120)", new { BeginTime = DateTime.Today.AddDays(1 - days) });
        }
    }
}
