/*
 * Builds the per-unit cost lines for a red-packet task without saving them; TaskId is left for the
 * caller to fill in.
 */
using System;
using System.Collections.Generic;
using CYMETIX.Model;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 任务费用明细（每份任务的费用，发布时按任务数量付清）
    /// </summary>
    public class TaskCostDal : CYMETIX.ORM.BaseRepository<TaskCostModel>
    {
        /// <summary>
        /// 红包任务每份的费用：商品本金、服务费（按单价、平台、频道配置），有则加追加红包和快递费
        /// </summary>
        public List<TaskCostModel> GetTaskMoneyCostList(TaskMoneyModel model, int channelId)
        {
            var list = new List<TaskCostModel>();
            Action<TaskCostModel.EnumCostType, decimal, string> add = (type, money, remark) =>
                list.Add(new TaskCostModel { ChannelId = channelId, CostType = type, Money = money, Remark = remark, CreateTime = DateTime.Now });
            add(TaskCostModel.EnumCostType.商品本金, model.UnitPrice, "商品本金");
            // A missing fee configuration for this unit price, platform and channel makes the
            // service fee 0 rather than failing.
            var config = new TaskServiceCostConfigDal().GetModel(model.UnitPrice, model.PlatformId, channelId);
            add(TaskCostModel.EnumCostType.服务费, config == null ? 0 : config.SellerCost, "服务费");
            if (model.AppendMoney > 0)
                add(TaskCostModel.EnumCostType.追加红包, model.AppendMoney, "追加红包");
            // Express freight is added only when ExpressCode is positive and a matching express
            // row exists, priced at its SellingPrice.
            var express = model.ExpressCode > 0 ? new ExpressDal().GetModel("where Code=@Code", new { Code = model.ExpressCode }) : null;
            if (express != null)
                add(TaskCostModel.EnumCostType.快递费, express.SellingPrice, "快递费(" + express.Name + ")");
            // Example: unit price 100, fee 5, append 2 and freight 3 give four lines summing to
            // 110 per unit.
            return list;
        }
    }
}
