/*
 * Handles the money side of red-packet tasks. Publishing charges the merchant for every unit up
 * front and stores the task with its keywords, reviews, time slots and cost lines. Appending money
 * and cancelling charge or refund through those per-unit cost lines, each inside one ExecWithTrans
 * transaction. The remaining methods are joined listings and daily counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYMETIX.Model;
using CYMETIX.ORM;
using Dapper;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 红包任务
    /// </summary>
    public class TaskMoneyDal : BaseRepository<TaskMoneyModel>
    {
        /// <summary>红包任务频道（MoneyTask）编号</summary>
        public int ChannelId
        {
            // Queried on every access, enabled or not; 0 when no MoneyTask channel exists.
            get { return TaskChannelDal.GetChannelId("MoneyTask"); }
        }

        /// <summary>
        /// 发布：一个事务中扣款（每份费用合计 × 任务数量），付清即上架，并保存关键词、评价、上架时段和费用明细
        /// </summary>
        public TransMessage Add(TaskMoneyModel model, List<TaskKeyWordModel> keyWordList, List<TaskRemarkModel> reviewList, List<TaskRemarkModel> appendReviewList, List<TaskPutOnModel> putonList, List<TaskCostModel> costList)
        {
            int channelId = ChannelId;
            return ExecWithTrans(trans =>
            {
                model.State = TaskMoneyModel.EnumState.已上架;
                // Insert returns the new Id, which the child rows and the charge remark need, so
                // the task row is written first.
                model.Id = Insert(model, trans);
                // The charge is the per-unit cost total times TaskCount: lines of 100, 5, 2 and 3
                // with TaskCount 10 debit 1100. A false result returns code 2.
                if (!new UserInfoDal().ChangeMoney(model.UserId, -costList.Sum(c => c.Money) * model.TaskCount, OperateLogModel.EnumType.TaskPay, "发布任务" + model.Id, trans))
                    return new TransMessage(false, "余额不足，请先充值", 2);
                // Normal and append reviews go into the same remark table in one batch;
                // AddTaskOrder later tells them apart by OptionType.
                var remarks = reviewList.Concat(appendReviewList).ToList();
                // These loops write TaskId and ChannelId into the caller's own list items.
                keyWordList.ForEach(k => { k.TaskId = model.Id; k.ChannelId = channelId; });
                remarks.ForEach(k => { k.TaskId = model.Id; k.ChannelId = channelId; });
                putonList.ForEach(k => { k.TaskId = model.Id; k.ChannelId = channelId; });
                costList.ForEach(k => { k.TaskId = model.Id; k.ChannelId = channelId; });
                // All four batches must succeed; && stops at the first failure, skipping the rest
                // and returning code 3.
                if (new TaskKeyWordDal().AddBatch(keyWordList, trans) && new TaskRemarkDal().AddBatch(remarks, trans)
                    && new TaskPutOnDal().AddBatch(putonList, trans) && new TaskCostDal().AddBatch(costList, trans))
                    return new TransMessage(true, "发布成功", 0, model.Id);
                return new TransMessage(false, "发布失败", 3);
            });
        }

        /// <summary>
        /// 分页列表（带平台名、图标、店铺名、商户名）；筛选键为列名，StartTime/EndTime 按 CreateTime，GoodsName 模糊
        /// </summary>
        public IList<dynamic> GetListPage(int page, int limit, Dictionary<string, string> filter, string order, out int count)
        {
            var param = new DynamicParameters();
            // The joins are wrapped in derived table T so filter keys can name joined columns such
            // as ShopName or uLoginName directly.
            var sql = "select * from (select t.*, p.Name PlatName, p.IconPath PlatIcon, s.Name ShopName, u.LoginName uLoginName from CYMETIX_TaskMoney t"
                + " left join CYMETIX_TaskPlatform p on p.Id=t.PlatformId left join CYMETIX_ShopAccount s on s.Id=t.ShopId left join CYMETIX_UserInfo u on u.Id=t.UserId) T"
                + PagedQuery.Where(filter, "CreateTime", param, "GoodsName");
            return GetListPageByDynamic(page, limit, sql, order, out count, param);
        }

        /// <summary>
        /// 商户的任务：state 为 -1 时不限状态，taskNo 为任务编号，taskTitle 模糊匹配商品名；按偏移量取 limit 条
        /// </summary>
        public IList<dynamic> GetTaskMoneyTbByBid(int bid, int state, string shopName, string taskNo, string taskTitle, out int total, int limit, int offset, string order)
        {
            var filter = new Dictionary<string, string> { { "UserId", bid.ToString() } };
            if (state != -1) filter.Add("State", state.ToString());
            if (shopName != "") filter.Add("ShopName", shopName);
            if (taskNo != "") filter.Add("Id", taskNo);
            if (taskTitle != "") filter.Add("GoodsName", taskTitle);
            // Converts offset to a 1-based page: offset 20 with limit 10 is page 3, so limit must
            // not be 0. Empty strings and state -1 add no filter, and taskNo filters on Id.
            return GetListPage(offset / limit + 1, limit, filter, order, out total);
        }

        /// <summary>
        /// 追加红包：一个事务中按任务数量扣款，加到任务的红包和佣金，并记一条费用明细
        /// </summary>
        public TransMessage AddAppendMoney(int taskId, decimal money)
        {
            int channelId = ChannelId;
            return ExecWithTrans(trans =>
            {
                var task = GetModel(taskId, trans);
                // The charge uses TaskCount, not the remaining StockCount: 2 more per unit on a
                // 10-unit task debits 20.
                if (!new UserInfoDal().ChangeMoney(task.UserId, -money * task.TaskCount, OperateLogModel.EnumType.TaskPay, "任务" + taskId + "追加红包", trans))
                    return new TransMessage(false, "余额不足，请先充值", 5);
                task.AppendMoney += money;
                task.Commission += money;
                // This extra cost line makes Cancel also refund the appended amount for each
                // unsold unit.
                new TaskCostDal().Insert(new TaskCostModel { ChannelId = channelId, TaskId = taskId, CostType = TaskCostModel.EnumCostType.追加红包, Money = money, Remark = "追加红包", CreateTime = DateTime.Now }, trans);
                return Update(task, trans) ? new TransMessage(true, "追加成功") : new TransMessage(false, "追加失败", 6);
            });
        }

        /// <summary>
        /// 取消：一个事务中退回剩余份数的费用，库存清零，状态改为已取消
        /// </summary>
        public TransMessage Cancel(int taskId)
        {
            int channelId = ChannelId;
            return ExecWithTrans(trans =>
            {
                var task = GetModel(taskId, trans);
                // The refund is the sum of this task's cost lines in the channel times the units
                // still in stock, read before StockCount is zeroed: 110 per unit with 4 left
                // refunds 440.
                var refund = new TaskCostDal().GetList(new { TaskId = taskId, ChannelId = channelId }, trans).Sum(c => c.Money) * task.StockCount;
                task.StockCount = 0;
                task.State = TaskMoneyModel.EnumState.已取消;
                if (Update(task, trans) && new UserInfoDal().ChangeMoney(task.UserId, refund, OperateLogModel.EnumType.TaskRefund, "取消任务" + taskId, trans))
                    return new TransMessage(true, "取消成功");
                return new TransMessage(false, "取消失败", 5);
            });
        }

        /// <summary>
        /// 今日发布任务的单数（今天 0 点以后创建的任务的 TaskCount 之和）
        /// </summary>
        public int GetTaskCountToday()
        {
            // isnull makes a day with no tasks return 0 instead of null.
            return Convert.ToInt32(ExecuteScalar("select isnull(sum(TaskCount),0) from CYMETIX_TaskMoney where CreateTime>=@Today", new { Today = DateTime.Today }));
        }

        /// <summary>
        /// 近 days 天（含今天）每天发布的任务数：CreateTime 为当天某任务的创建时间，TaskCount 为任务数；无任务的天不返回
        /// </summary>
        public IList<dynamic> GetCountInDays(int days, string strWhere = "")
        {
            // BeginTime is today minus days-1, so days 7 covers seven calendar days including
            // today. Each day's lowest Id is joined back to supply its CreateTime. TaskCount here
            // counts task rows, not their TaskCount sum.
            return GetListByDynamic("select a.CreateTime, b.TaskCount from CYMETIX_TaskMoney a inner join (select min(Id) as Id, count(*) as TaskCount from CYMETIX_TaskMoney"
                + " where CreateTime>=@BeginTime" + strWhere + " group by convert(varchar(10),CreateTime,120)) b on a.Id=b.Id", new { BeginTime = DateTime.Today.AddDays(1 - days) });
        }

        /// <summary>
        /// 任务大厅：上架中且有库存的任务（带平台名和图标），条件 platformId
        /// </summary>
        public IList<object> GetTaskHallListPage(int pageIndex, int pageSize, Dictionary<string, string> where, string orderBy, out int recordCount)
        {
            var sql = "select t.*, p.Name PlatName, p.IconPath PlatIcon from CYMETIX_TaskMoney t left join CYMETIX_TaskPlatform p on p.Id=t.PlatformId where t.State=@State and t.StockCount>0"
                + (where.ContainsKey("platformId") ? " and t.PlatformId=@platformId" : "");
            // The caller's dictionary is copied, so it is not changed; a State key already in it
            // makes the initializer's Add throw.
            var param = new Dictionary<string, string>(where) { { "State", ((int)TaskMoneyModel.EnumState.OnsaleNotAccept).ToString() } };
            return this.Page(pageIndex, pageSize, sql, orderBy, param, out recordCount).Select(t => (object)new
            {
                t.Id, t.PlatformId, t.PlatName, t.PlatIcon, t.GoodsName, t.GoodsPic, t.UnitPrice, t.Commission, t.TaskCount, t.StockCount, CreateTime = t.CreateTime.ToString("yyyy-MM-dd HH:mm:ss")
            }).ToList();
        }
    }
}
