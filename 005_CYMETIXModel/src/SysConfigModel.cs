/*
 * Maps one key/value setting, narrowed by platform and channel. Enum-coded settings such as
 * task_send_refund_type are kept as text in ConfigValue.
 */
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 系统配置；PlatformId、ChannelId 为 0 表示通用
    /// </summary>
    [Table("CYMETIX_SysConfig")]
    public class SysConfigModel
    {
        [Key]
        public int Id { get; set; }
        public string ConfigKey { get; set; }
        public string ConfigValue { get; set; }
        public int PlatformId { get; set; }
        public int ChannelId { get; set; }
    }
}
