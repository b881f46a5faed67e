/*
 * Maps one member account, which RoleType marks as a tester or a merchant. It carries the balance,
 * points, referral data and four separate restriction flags. Money and Point hold the current
 * figures that the balance and point logs copy as AccountMoney and AccountPoint. RefereeId names
 * the referring user. Every Limit field uses EnumLimit, where the default 0 means no restriction.
 */
using System;
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 会员信息
    /// </summary>
    [Table("CYMETIX_UserInfo")]
    public class UserInfoModel
    {
        [Key]
        public int Id { get; set; }
        /// <summary>用户名</summary>
        public string LoginName { get; set; }
        /// <summary>登录密码（MD5）</summary>
        public string PassWord { get; set; }
        /// <summary>安全密码（MD5）</summary>
        public string PrivatePassWord { get; set; }
        public string Mobile { get; set; }
        public string QQ { get; set; }
        public string Email { get; set; }
        /// <summary>头像</summary>
        public string HeadPic { get; set; }
        /// <summary>余额</summary>
        public decimal Money { get; set; }
        /// <summary>积分</summary>
        public int Point { get; set; }
        /// <summary>等级</summary>
        public int LevelId { get; set; }
        public EnumRoleType RoleType { get; set; }
        public EnumStatus Status { get; set; }
        /// <summary>邀请码</summary>
        public string InviteCode { get; set; }
        /// <summary>推荐人</summary>
        public int RefereeId { get; set; }
        /// <summary>
        /// The four flags are independent, so a member can be blocked from withdrawing while still
        /// able to log in and take tasks.
        /// </summary>
        public EnumLimit LimitLogin { get; set; }
        public EnumLimit LimitReceiveTask { get; set; }
        public EnumLimit LimitReleaseTask { get; set; }
        public EnumLimit LimitWithdraw { get; set; }
        /// <summary>注册时间</summary>
        public DateTime RegTime { get; set; }

        /// <summary>
        /// 角色：1 试客（接任务），2 商户（发任务）；同值别名。
        /// _Header 输出 ToString() 并与 试客 比较。Mono 的 Enum.ToString() 对同值成员按二分查找取名，
        /// 成员顺序使其返回 试客 / 商户。
        /// </summary>
        public enum EnumRoleType
        {
            Shokey = 1, Buyer = 1, 个人 = 1, 试客 = 1,
            Business = 2, 商户 = 2, Seller = 2,
        }

        /// <summary>
        /// 状态：Ok/Normal 正常，VerifyWait/Verifing 待审核
        /// </summary>
        public enum EnumStatus
        {
            /// <summary>
            /// EnumStatus has no 0, so a Status that is never set falls outside both named states.
            /// </summary>
            Normal = 1, Ok = 1,
            VerifyWait = 2, Verifing = 2,
        }

        /// <summary>
        /// 限制：Normal 不限，Forbidden/Limit 限制
        /// </summary>
        public enum EnumLimit
        {
            Normal = 0,
            Forbidden = 1, Limit = 1,
        }
    }
}
