/*
 * Maps one courier option and its price; TaskMoneyModel.ExpressCode matches the Code field here,
 * not Id.
 */
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 快递（PlatformId 为 0 时各平台通用）
    /// </summary>
    [Table("CYMETIX_Express")]
    public class ExpressModel
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// A platform lookup must also include rows whose PlatformId is 0, because those rows serve
        /// every platform.
        /// </summary>
        public int PlatformId { get; set; }
        public string Name { get; set; }
        /// <summary>快递编码</summary>
        public int Code { get; set; }
        /// <summary>售价</summary>
        public decimal SellingPrice { get; set; }
        public EnumState State { get; set; }

        /// <summary>
        /// 状态：显示/正常使用 同值
        /// </summary>
        public enum EnumState
        {
            /// <summary>
            /// Only the enabled value 1 is named.
            /// </summary>
            正常使用 = 1, 显示 = 1,
        }
    }
}
