/*
 * Maps one search keyword belonging to one order slot of a task. ChannelId and TaskId name the
 * task, and OrderId links the keyword to an order once that order takes it.
 */
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 任务关键词（每单一条，接单后 OrderId 为订单号）
    /// </summary>
    [Table("CYMETIX_TaskKeyWord")]
    public class TaskKeyWordModel
    {
        [Key]
        public int Id { get; set; }
        public int ChannelId { get; set; }
        public int TaskId { get; set; }
        public int OrderId { get; set; }
        public string KeyWord { get; set; }
        /// <summary>关键词描述</summary>
        public string Describe { get; set; }
    }
}
