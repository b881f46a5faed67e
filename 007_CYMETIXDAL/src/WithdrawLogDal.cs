/*
 * Lists one member's withdrawal records and creates withdrawal requests. AddWithdraw first checks
 * the approved account, the configured limits and the fee. Inside a transaction it checks the
 * member's limit flag and debits the balance through UserInfoDal.ChangeMoney, which also writes
 * the fund log. It then inserts the withdrawal record in that same transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 提现记录
    /// </summary>
    public class WithdrawLogDal : BaseRepository<WithdrawLogModel>
    {
        /// <summary>
        /// 分页；条件 UserId、Account、RealName、Money、State，StartTime/EndTime
        /// </summary>
        public IList<WithdrawLogModel> GetListPage(int pageIndex, int pageSize, Dictionary<string, string> where, string orderBy, out int recordCount)
        {
            // UserId is always filtered on, while the other keys add equality clauses only when
            // present. PagedQuery.TimeWhere appends the CreateTime bounds.
            var sql = "select * from CYMETIX_WithdrawLog where UserId=@UserId";
            foreach (var key in new[] { "Account", "RealName", "Money", "State" })
            {
                if (where.ContainsKey(key)) sql += " and " + key + "=@" + key;
            }
            return this.Page(pageIndex, pageSize, sql + PagedQuery.TimeWhere(where, "CreateTime"), orderBy, where, out recordCount);
        }

        /// <summary>
        /// 申请提现到审核通过的提现账户：金额在单次限额内且不超过余额；按配置的费率算手续费（低于 withdraw_lessthen_money、
        /// 高于 withdraw_greaterthen_money 时收取），记录的 Money 为实际到账；扣余额、记提现记录和资金流水在一个事务里
        /// </summary>
        public TransMessage AddWithdraw(int userId, WithdrawAccountModel.AccountType accountType, decimal money)
        {
            // Only the first approved account of the user is used. The requested type picks which
            // of its numbers to pay to, and an empty number for that type rejects with code 2.
            var account = new WithdrawAccountDal().GetList(new { UserId = userId, State = WithdrawAccountModel.EnumState.审核通过 }).FirstOrDefault();
            var accountNo = account == null ? null : accountType == WithdrawAccountModel.AccountType.Bank ? account.BankAccount : accountType == WithdrawAccountModel.AccountType.Zfb ? account.ZfbAccount : accountType == WithdrawAccountModel.AccountType.Wx ? account.WxAccount : null;
            if (string.IsNullOrEmpty(accountNo))
            {
                return new TransMessage(false, "请先绑定审核通过的提现账户", 2);
            }
            // A missing or non-numeric setting reads as 0. With withdraw_user_max_money unset
            // every positive amount fails the limit check, and with the fee rates unset no fee is
            // charged.
            decimal Config(string key) => decimal.TryParse(SysConfigsStatic.ConfigValue(key), out var value) ? value : 0;
            if (money < Config("withdraw_user_min_money") || money > Config("withdraw_user_max_money"))
            {
                return new TransMessage(false, "单次提现限额 " + Config("withdraw_user_min_money") + " - " + Config("withdraw_user_max_money"), 3);
            }
            // Rounded to two places. With withdraw_lessthen_money 100 at rate 0.02, withdrawing 50
            // charges 1.00 and the record shows 49. Amounts from the lower threshold to the upper
            // one, inclusive, are free.
            var charge = Math.Round(money < Config("withdraw_lessthen_money") ? money * Config("withdraw_lessthen_money_service_charge")
                : money > Config("withdraw_greaterthen_money") ? money * Config("withdraw_greaterthen_money_service_charge") : 0, 2);
            return ExecWithTrans(trans =>
            {
                var user = new UserInfoDal().GetModel(userId, trans);
                // This rejection comes before any write, so nothing is changed.
                if (user.LimitWithdraw == UserInfoModel.EnumLimit.Limit)
                {
                    return new TransMessage(false, "您已被限制提现", 5);
                }
                // Debits the full amount, not the amount minus the fee. A false result means the
                // conditional UPDATE found too little balance and wrote nothing.
                if (!new UserInfoDal().ChangeMoney(userId, -money, OperateLogModel.EnumType.提现, "申请提现，手续费" + charge + "元", trans))
                {
                    return new TransMessage(false, "余额不足", 4);
                }
                // AccountMoney uses the balance read before the debit to give the balance after
                // it: 200 read and 50 withdrawn records 150.
                Insert(new WithdrawLogModel
                {
                    UserId = userId, Account = accountNo, RealName = account.RealName, BankName = accountType == WithdrawAccountModel.AccountType.Bank ? account.BankName.ToString() : accountType == WithdrawAccountModel.AccountType.Zfb ? "支付宝" : "微信",
                    Money = money - charge, ServiceCharge = charge, AccountMoney = user.Money - money, FailContent = "", State = WithdrawLogModel.EnumState.提现中, CreateTime = DateTime.Now
                }, trans);
                return new TransMessage(true, "提现申请已提交，请等待处理", 0);
            });
        }
    }
}
