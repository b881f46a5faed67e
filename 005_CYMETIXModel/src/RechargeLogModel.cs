/*
 * Maps one top-up record: the amount, the payment method, the card number and the payment trade
 * number, with State marking whether it completed. uLoginName comes from a join and is skipped on
 * insert and update.
 */
using System;
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 充值记录
    /// </summary>
    [Table("CYMETIX_RechargeLog")]
    public class RechargeLogModel
    {
        [Key]
        public int Id { get; set; }
        public int UserId { get; set; }
        public EnumPayType PayType { get; set; }
        public string CardNumber { get; set; }
        public decimal Money { get; set; }
        /// <summary>交易号</summary>
        public string TradeNo { get; set; }
        public EnumState State { get; set; }
        public DateTime CreateTime { get; set; }
        /// <summary>用户名（关联 UserInfo）</summary>
        [Editable(false)]
        public string uLoginName { get; set; }

        /// <summary>
        /// 充值状态
        /// </summary>
        public enum EnumState
        {
            /// <summary>
            /// Only Success is named; any other stored number has no name, and ToString() prints it
            /// as digits.
            /// </summary>
            Success = 1,
        }

        /// <summary>
        /// 支付方式
        /// </summary>
        public enum EnumPayType
        {
            支付宝 = 1,
        }
    }
}
