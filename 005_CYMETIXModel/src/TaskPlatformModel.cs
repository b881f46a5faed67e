using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 任务平台（淘宝/京东/拼多多）
    /// </summary>
    [Table("CYMETIX_TaskPlatform")]
    public class TaskPlatformModel
    {
        [Key]
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>调用标识：TaoBao、Jd、Pdd（与 PlatformType 名字一致）</summary>
        public string CallKey { get; set; }
        public string IconPath { get; set; }
        public EnumState State { get; set; }

        /// <summary>
        /// 状态：Enable/启用/显示/Normal 同为启用
        /// </summary>
        public enum EnumState
        {
            Enable = 1, 启用 = 1, 显示 = 1, Normal = 1,
        }

        /// <summary>
        /// 平台类型，ToString() 与 CallKey 比较
        /// </summary>
        public enum PlatformType
        {
            TaoBao = 1,
            Jd = 2,
            Pdd = 3,
        }
    }
}
