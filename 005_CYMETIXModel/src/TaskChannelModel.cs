using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 任务频道（如 MoneyTask 红包任务）
    /// </summary>
    [Table("CYMETIX_TaskChannel")]
    public class TaskChannelModel
    {
        [Key]
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>调用标识，如 MoneyTask</summary>
        public string CallKey { get; set; }
        public EnumState State { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public enum EnumState
        {
            Normal = 1,
        }
    }
}
