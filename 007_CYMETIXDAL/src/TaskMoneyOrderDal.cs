using System;
using System.Collections.Generic;
using CYMETIX.Model;
using CYMETIX.ORM;
using System.Linq;
using static CYMETIX.Model.TaskMoneyOrderModel;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 任务订单
    /// </summary>
    public class TaskMoneyOrderDal : BaseRepository<TaskMoneyOrderModel>
    {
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

        /// <summary>
        /// 试客的订单（带店铺、买号、任务的图片/标题/单价/红包/提示、平台图标）；条件 accepterId、platformId、accountId、state、
        /// startTime/endTime（接单时间）；订单表别名 tOrder。State 为状态名，isCancelOrder/isComplaints 为可否取消、投诉
        /// </summary>
        public IList<object> GetMyOrderListPage(int pageIndex, int pageSize, Dictionary<string, string> where, string orderBy, out int recordCount)
        {
            var sql = "select tOrder.*, s.Name ShopName, b.Account BuyName, t.GoodsName, t.GoodsPic, t.UnitPrice, t.Commission, t.TaskTip, p.IconPath from CYMETIX_TaskMoneyOrder tOrder"
                + " join CYMETIX_TaskMoney t on t.Id=tOrder.TaskId left join CYMETIX_ShopAccount s on s.Id=tOrder.ShopId left join CYMETIX_BuyAccount b on b.Id=tOrder.AccountId"
                + " left join CYMETIX_TaskPlatform p on p.Id=t.PlatformId where tOrder.AccepterId=@accepterId"
                + (where.ContainsKey("platformId") ? " and t.PlatformId=@platformId" : "") + (where.ContainsKey("accountId") ? " and tOrder.AccountId=@accountId" : "")
                + (where.ContainsKey("state") ? " and tOrder.State=@state" : "") + (where.ContainsKey("startTime") ? " and tOrder.AcceptTime>=@startTime" : "")
                + (where.ContainsKey("endTime") ? " and tOrder.AcceptTime<=@endTime" : "");
            var param = where.ToDictionary(k => k.Key, k => (object)k.Value);
            recordCount = Convert.ToInt32(ExecuteScalar(PagingHelper.CreateCountingSql(sql), param));
            var names = new[] { "", "待审核", "已接单", "已找到", "已付款", "已发货", "已收货", "已完成", "已取消", "投诉中" };
            Func<object, string> time = t => t == null ? "" : ((DateTime)t).ToString("yyyy-MM-dd HH:mm:ss");
            return GetListByDynamic(PagingHelper.CreatePagingSql(recordCount, pageSize, pageIndex, sql, orderBy), param).Select(o =>
            {
                var state = (EnumState)(int)o.State;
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
            var channelId = TaskChannelDal.GetChannelId("MoneyTask");
            return ExecWithTrans(trans =>
            {
                if (Execute("update CYMETIX_TaskMoney set StockCount=StockCount-1 where Id=@Id and StockCount>0", new { task.Id }, trans) == 0)
                {
                    return new TransMessage(false, "任务库存不足", 3);
                }
                var now = DateTime.Now;
                var orderId = Insert(new TaskMoneyOrderModel
                {
                    TaskId = task.Id, TaskUserId = task.UserId, ShopId = task.ShopId, AccepterId = userId, AccountId = accountId,
                    State = task.LimitAuditAccount > 0 ? EnumState.待审核 : EnumState.WaitBrowse, AcceptTime = now, NotPayCancelTime = now.AddDays(1), OrderNo = "", ExpressCode = ""
                }, trans);
                void Take(string table, string more, TaskRemarkModel.EnumOptionType option = 0)
                {
                    Execute("update " + table + " set OrderId=@OrderId where Id=(select top 1 Id from " + table + " where TaskId=@TaskId and ChannelId=@ChannelId and OrderId=0" + more + ")",
                        new { OrderId = orderId, TaskId = task.Id, ChannelId = channelId, OptionType = option }, trans);
                }
                Take("CYMETIX_TaskPutOn", " order by PutTime, Id");
                Take("CYMETIX_TaskKeyWord", " order by Id");
                Take("CYMETIX_TaskRemark", " and OptionType=@OptionType order by Id", TaskRemarkModel.EnumOptionType.Normal);
                Take("CYMETIX_TaskRemark", " and OptionType=@OptionType order by Id", TaskRemarkModel.EnumOptionType.Append);
                return new TransMessage(true, "接单成功", 0, orderId);
            });
        }

        /// <summary>
        /// 订单截图附件（TableOpt 为订单表）
        /// </summary>
        public AttachmentModel GetAttachModel(AttachmentOption.EnumFieldOpt fieldOpt, string url, int tableId)
        {
            return new AttachmentModel { TableOpt = "CYMETIX_TaskMoneyOrder", TableId = tableId, FieldOpt = fieldOpt, Url = url };
        }

        /// <summary>
        /// 取消订单：一个事务中订单改为取消并记下取消方，任务库存加回一份，放回订单占用的上架时段、关键词和评价
        /// </summary>
        public TransMessage CancelTaskOrder(TaskMoneyModel task, TaskMoneyOrderModel order, EnumCancelRole role)
        {
            return ExecWithTrans(trans =>
            {
                order.State = EnumState.Cancel;
                order.CancelRole = role;
                if (!Update(order, trans))
                {
                    return new TransMessage(false, "取消失败", 6);
                }
                Execute("update CYMETIX_TaskMoney set StockCount=StockCount+1 where Id=@Id", new { task.Id }, trans);
                foreach (var table in new[] { "CYMETIX_TaskPutOn", "CYMETIX_TaskKeyWord", "CYMETIX_TaskRemark" })
                {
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
            var rows = GetListByDynamic("select convert(varchar(10), od.FinishTime, 120) FinishTime, sum(t.Commission) Money from CYMETIX_TaskMoneyOrder od join CYMETIX_TaskMoney t on t.Id=od.TaskId"
                + " where od.State=@State and od.FinishTime>=@Start" + andWhere + " group by convert(varchar(10), od.FinishTime, 120)", new { State = EnumState.Finish, Start = DateTime.Today.AddDays(1 - days) });
            foreach (IDictionary<string, object> row in rows)
            {
                row["Money"] = Convert.ToDecimal(row["Money"]);
            }
            return rows;
        }
    }
}
