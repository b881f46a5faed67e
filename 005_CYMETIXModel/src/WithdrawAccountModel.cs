using System;
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 提现账户（银行卡/支付宝/微信）
    /// </summary>
    [Table("CYMETIX_WithdrawAccount")]
    public class WithdrawAccountModel
    {
        [Key]
        public int Id { get; set; }
        public int UserId { get; set; }
        /// <summary>真实姓名</summary>
        public string RealName { get; set; }
        public EnumBankName BankName { get; set; }
        public string BankAccount { get; set; }
        /// <summary>支付宝账号</summary>
        public string ZfbAccount { get; set; }
        /// <summary>微信账号</summary>
        public string WxAccount { get; set; }
        /// <summary>驳回原因</summary>
        public string Refuse { get; set; }
        public EnumState State { get; set; }
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 审核状态；1 为审核通过（WealthController.Withdraw 按 State = 1 取账户），
        /// WithdrawAccList 视图按 ToString() 比较 审核中/审核通过/审核未通过
        /// 同值成员的排列决定 Mono 上 ToString() 取哪个名字（见 UserInfoModel.EnumRoleType），增删成员后须复查。
        /// </summary>
        public enum EnumState
        {
            Verify = 0, WaitAudit = 0, 审核中 = 0,
            审核通过 = 1,
            审核未通过 = 2,
        }

        /// <summary>
        /// 开户银行（0 为未选择）
        /// </summary>
        public enum EnumBankName
        {
            中国工商银行 = 1,
            中国农业银行 = 2,
            中国银行 = 3,
            中国建设银行 = 4,
            招商银行 = 5,
        }

        /// <summary>
        /// 提现方式，与 Withdraw 视图的 wAccountType 1/2/3 及配置 withdraw_account_type 对应
        /// </summary>
        public enum AccountType
        {
            Bank = 1,
            Zfb = 2,
            Wx = 3,
        }
    }
}
