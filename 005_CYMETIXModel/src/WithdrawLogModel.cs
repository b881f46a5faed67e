/*
 * Maps one withdrawal record of the CYMETIX_WithdrawLog table: the payee account and bank name as
 * text, the amount, the fee, the balance left, and a state of in progress, done or failed.
 */
using System;
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 提现记录
    /// </summary>
    [Table("CYMETIX_WithdrawLog")]
    public class WithdrawLogModel
    {
        [Key]
        public int Id { get; set; }
        public int UserId { get; set; }
        /// <summary>收款账号</summary>
        public string Account { get; set; }
        public string RealName { get; set; }
        /// <summary>收款方式/银行名称（文字）</summary>
        public string BankName { get; set; }
        /// <summary>提现金额</summary>
        public decimal Money { get; set; }
        /// <summary>手续费</summary>
        public decimal ServiceCharge { get; set; }
        /// <summary>提现后余额</summary>
        public decimal AccountMoney { get; set; }
        /// <summary>失败原因</summary>
        public string FailContent { get; set; }
        public EnumState State { get; set; }
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// FinishTime is nullable, so a record can be stored without a finish time.
        /// </summary>
        public DateTime? FinishTime { get; set; }

        /// <summary>
        /// 状态；WithdrawList 视图比较 提现中/提现完成/提现失败
        /// 同值成员的排列决定 Mono 上 ToString() 取哪个名字（见 UserInfoModel.EnumRoleType），增删成员后须复查。
        /// </summary>
        public enum EnumState
        {
            提现中 = 1,
            /// <summary>
            /// Success and 提现完成 are the same value, so comparing a state with either gives the same
            /// result; only ToString() can tell them apart.
            /// </summary>
            提现完成 = 2, Success = 2,
            提现失败 = 3,
        }
    }
}
