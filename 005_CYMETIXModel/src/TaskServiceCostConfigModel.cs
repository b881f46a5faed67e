/*
 * Maps one fee bracket. For a given channel and platform, goods priced between MinMoney and
 * MaxMoney pay the tester BuyerCost and charge the merchant SellerCost. For example, a 0-100
 * bracket with BuyerCost 5 and SellerCost 8 applies to a 60-yuan item. The two name fields come
 * from joins.
 */
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 服务费配置：按频道、平台和商品价格区间
    /// </summary>
    [Table("CYMETIX_TaskServiceCostConfig")]
    public class TaskServiceCostConfigModel
    {
        [Key]
        public int Id { get; set; }
        public int ChannelId { get; set; }
        public int PlatformId { get; set; }
        /// <summary>价格下限</summary>
        public decimal MinMoney { get; set; }
        /// <summary>价格上限</summary>
        public decimal MaxMoney { get; set; }
        /// <summary>试客佣金</summary>
        public decimal BuyerCost { get; set; }
        /// <summary>商户服务费</summary>
        public decimal SellerCost { get; set; }
        /// <summary>频道名称（关联 TaskChannel）</summary>
        [Editable(false)]
        public string ChannelName { get; set; }
        /// <summary>平台名称（关联 TaskPlatform）</summary>
        [Editable(false)]
        public string PlatformName { get; set; }
    }
}
