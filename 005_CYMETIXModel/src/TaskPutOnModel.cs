/*
 * Maps one scheduled listing time for a task. A slot is claimed by writing the taking order's Id
 * into OrderId.
 */
using System;
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 定时上架时段（每单一条，接单后 OrderId 为订单号，未占用为 0）
    /// </summary>
    [Table("CYMETIX_TaskPutOn")]
    public class TaskPutOnModel
    {
        [Key]
        public int Id { get; set; }
        public int ChannelId { get; set; }
        public int TaskId { get; set; }
        public int OrderId { get; set; }
        /// <summary>上架时间</summary>
        public DateTime PutTime { get; set; }
    }
}
