/*
 * Maps one balance movement. Money is the signed change and AccountMoney is the balance after it:
 * a Money of -50 applied to a balance of 200 records an AccountMoney of 150. The two login names
 * are not columns. Editable(false) makes inserts and updates skip them, and only a joined query
 * fills them.
 */
using System;
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 资金流水
    /// </summary>
    [Table("CYMETIX_OperateLog")]
    public class OperateLogModel
    {
        [Key]
        public int Id { get; set; }
        public int UserId { get; set; }
        /// <summary>变动金额（支出为负）</summary>
        public decimal Money { get; set; }
        /// <summary>变动后余额</summary>
        public decimal AccountMoney { get; set; }
        /// <summary>
        /// Type codes are stored as integers, so existing members must keep their numbers.
        /// </summary>
        public EnumType Type { get; set; }
        public string Remark { get; set; }
        public DateTime CreateTime { get; set; }
        /// <summary>用户名（关联 UserInfo）</summary>
        [Editable(false)]
        public string uLoginName { get; set; }
        /// <summary>操作管理员（关联 Admin）</summary>
        [Editable(false)]
        public string aLoginName { get; set; }

        /// <summary>
        /// 流水类型
        /// </summary>
        public enum EnumType
        {
            /// <summary>推广奖励</summary>
            TaskSpreadBonus = 1,
            /// <summary>充值（RechargeLogDal.AddPayCallBack）</summary>
            充值 = 2,
            /// <summary>提现申请（WithdrawLogDal.AddWithdraw）</summary>
            提现 = 3,
            /// <summary>发布任务、追加红包（商户支出）</summary>
            TaskPay = 4,
            /// <summary>取消任务退回</summary>
            TaskRefund = 5,
            /// <summary>完成订单返本金和佣金（试客收入）</summary>
            TaskCommission = 6,
        }
    }
}
