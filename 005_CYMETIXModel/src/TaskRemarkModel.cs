/*
 * Maps the review text and up to five images that one order must post, either as the first review
 * or as the follow-up. ChannelId and TaskId tie the row to its task, and OptionType tells the two
 * kinds apart.
 */
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 任务评价内容（每单一条，接单后 OrderId 为订单号）
    /// </summary>
    [Table("CYMETIX_TaskRemark")]
    public class TaskRemarkModel
    {
        [Key]
        public int Id { get; set; }
        public int ChannelId { get; set; }
        public int TaskId { get; set; }
        public int OrderId { get; set; }
        public EnumOptionType OptionType { get; set; }
        /// <summary>评语</summary>
        public string Remark { get; set; }
        /// <summary>
        /// The pictures sit in five fixed columns rather than in a list.
        /// </summary>
        public string Pic1 { get; set; }
        public string Pic2 { get; set; }
        public string Pic3 { get; set; }
        public string Pic4 { get; set; }
        public string Pic5 { get; set; }

        /// <summary>
        /// 评价类别：1 好评，2 追评（SellTaskMoneyController.TaskActions 以字面值 1/2 查询）
        /// </summary>
        public enum EnumOptionType
        {
            主留言 = 1, Normal = 1, 常规评价 = 1,
            追单留言 = 2, 追加评价 = 2, Append = 2,
        }
    }
}
