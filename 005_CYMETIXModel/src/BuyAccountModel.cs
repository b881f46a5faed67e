/*
 * Maps one shopping-platform account that a tester registers for taking tasks, with its shipping
 * details and audit state. The nested enums supply the codes stored in Sex, Ages and State.
 * AccountLevel holds a value from whichever level enum matches PlatformId. TaskMoneyModel's
 * LimitSex, LimitAge and LimitBuyLevel use the same codes, so renumbering anything here changes
 * what those task limits mean.
 */
using System;
using System.ComponentModel;
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 试客买号（购物平台账号）
    /// </summary>
    [Table("CYMETIX_BuyAccount")]
    public class BuyAccountModel
    {
        [Key]
        public int Id { get; set; }
        public int UserId { get; set; }
        /// <summary>平台账号</summary>
        public string Account { get; set; }
        public int PlatformId { get; set; }
        public EnumSex Sex { get; set; }
        public EnumAges Ages { get; set; }
        /// <summary>信誉等级（EnumTbAccountLevel / EnumJdAccountLevel 的值）</summary>
        public int AccountLevel { get; set; }
        /// <summary>收货人</summary>
        public string GoodsName { get; set; }
        public string GoodsTel { get; set; }
        public string GoodsProvince { get; set; }
        public string GoodsCity { get; set; }
        public string GoodsArea { get; set; }
        public string GoodsAddress { get; set; }
        /// <summary>驳回原因</summary>
        public string Refuse { get; set; }
        public EnumState State { get; set; }
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 审核状态；BuyList 视图按 ToString() 比较 待审核/审核通过/审核未通过
        /// 同值成员的排列决定 Mono 上 ToString() 取哪个名字（见 UserInfoModel.EnumRoleType），增删成员后须复查。
        /// </summary>
        public enum EnumState
        {
            /// <summary>
            /// 0 is the default, so a newly built account is waiting for audit without anyone
            /// setting State.
            /// </summary>
            Verify = 0, AuditIng = 0, WaitAudit = 0, 待审核 = 0,
            Success = 1, 审核通过 = 1,
            审核未通过 = 2, AuditNotPass = 2,
        }

        /// <summary>
        /// 性别
        /// </summary>
        public enum EnumSex
        {
            男 = 1,
            女 = 2,
        }

        /// <summary>
        /// 年龄段
        /// </summary>
        public enum EnumAges
        {
            /// <summary>
            /// The Description attributes carry the display text; reading it needs reflection,
            /// because ToString() returns the member name, such as Age18To24.
            /// </summary>
            [Description("18-24岁")]
            Age18To24 = 1,
            [Description("25-29岁")]
            Age25To29 = 2,
            [Description("30-39岁")]
            Age30To39 = 3,
            [Description("40岁以上")]
            Age40Plus = 4,
        }

        /// <summary>
        /// 淘宝信誉等级（值越大等级越高）
        /// </summary>
        public enum EnumTbAccountLevel
        {
            /// <summary>
            /// The numbers rise with the level, so a numeric comparison orders them: 一钻 is 6 and
            /// ranks above 五心 at 5.
            /// </summary>
            一心 = 1, 二心 = 2, 三心 = 3, 四心 = 4, 五心 = 5,
            一钻 = 6, 二钻 = 7, 三钻 = 8, 四钻 = 9, 五钻 = 10,
            皇冠 = 11,
        }

        /// <summary>
        /// 京东会员等级（值越大等级越高）
        /// </summary>
        public enum EnumJdAccountLevel
        {
            注册会员 = 1, 铜牌会员 = 2, 银牌会员 = 3, 金牌会员 = 4, 钻石会员 = 5,
        }
    }
}
