/*
 * Maps one fee line charged for a task, identified by ChannelId and TaskId. The cost of a task is
 * therefore spread over several rows, one for each kind of charge.
 */
using System;
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 任务费用明细
    /// </summary>
    [Table("CYMETIX_TaskCost")]
    public class TaskCostModel
    {
        [Key]
        public int Id { get; set; }
        public int ChannelId { get; set; }
        public int TaskId { get; set; }
        /// <summary>
        /// The cost type codes are stored in the database, so existing values must keep their
        /// numbers.
        /// </summary>
        public EnumCostType CostType { get; set; }
        public decimal Money { get; set; }
        public string Remark { get; set; }
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 费用类型
        /// </summary>
        public enum EnumCostType
        {
            /// <summary>达人赠送</summary>
            DarenPresent = 1,
            商品本金 = 2,
            服务费 = 3,
            追加红包 = 4,
            快递费 = 5,
        }
    }
}
