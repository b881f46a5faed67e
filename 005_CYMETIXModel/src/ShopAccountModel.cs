/*
 * Maps one merchant store on a platform, with its backend screenshot, the sender details used for
 * shipping and an audit state. Refuse holds the reason text when the store is rejected.
 * RepeatBuyDay and the sender fields are per store, so a merchant with several stores can set each
 * one differently.
 */
using System;
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 商户店铺
    /// </summary>
    [Table("CYMETIX_ShopAccount")]
    public class ShopAccountModel
    {
        [Key]
        public int Id { get; set; }
        public int UserId { get; set; }
        public int PlatformId { get; set; }
        /// <summary>店铺名</summary>
        public string Name { get; set; }
        /// <summary>掌柜名/账号</summary>
        public string Account { get; set; }
        public string ShopUrl { get; set; }
        /// <summary>店铺后台截图</summary>
        public string ShopPic { get; set; }
        /// <summary>复购间隔天数</summary>
        public int RepeatBuyDay { get; set; }
        /// <summary>发货人</summary>
        public string SendName { get; set; }
        public string SendTel { get; set; }
        public string SendProvince { get; set; }
        public string SendCity { get; set; }
        public string SendArea { get; set; }
        public string SendAddress { get; set; }
        /// <summary>驳回原因</summary>
        public string Refuse { get; set; }
        /// <summary>
        /// The State enum has no 0, so a ShopAccountModel whose State is never set holds a number
        /// outside the named members, and ToString() prints it as 0.
        /// </summary>
        public EnumState State { get; set; }
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 状态：新绑定为 1（ShopController 写 (EnumState)1），审核通过为 2（正常/启用/Success）
        /// 同值成员的排列决定 Mono 上 ToString() 取哪个名字（见 UserInfoModel.EnumRoleType），增删成员后须复查。
        /// </summary>
        public enum EnumState
        {
            待审核 = 1, WaitAudit = 1,
            /// <summary>
            /// Three names share the value 2, so a comparison against 正常, 启用 or Success matches the
            /// same approved stores.
            /// </summary>
            正常 = 2, 启用 = 2, Success = 2,
        }
    }
}
