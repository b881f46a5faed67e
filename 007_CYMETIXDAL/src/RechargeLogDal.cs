/*
 * Reads and writes recharge records. A paged, filtered listing covers one member. The
 * payment-callback path records a recharge and credits the member's balance inside one
 * transaction, keyed on the trade number so a repeated callback credits nothing.
 */
using System;
using System.Collections.Generic;
using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 充值记录
    /// </summary>
    public class RechargeLogDal : BaseRepository<RechargeLogModel>
    {
        /// <summary>
        /// 分页；条件 UserId、PayType、CardNumber、Money、TradeNo、State，StartTime/EndTime
        /// </summary>
        public IList<RechargeLogModel> GetListPage(int pageIndex, int pageSize, Dictionary<string, string> where, string orderBy, out int recordCount)
        {
            var sql = "select r.*, u.LoginName uLoginName from CYMETIX_RechargeLog r left join CYMETIX_UserInfo u on u.Id=r.UserId where r.UserId=@UserId";
            // Each listed key present in where adds an equality test on the same-named column,
            // bound from the same dictionary passed to Page.
            foreach (var key in new[] { "PayType", "CardNumber", "Money", "TradeNo", "State" })
            {
                if (where.ContainsKey(key)) sql += " and r." + key + "=@" + key;
            }
            return this.Page(pageIndex, pageSize, sql + PagedQuery.TimeWhere(where, "r.CreateTime"), orderBy, where, out recordCount);
        }

        /// <summary>
        /// 支付回调入账：记充值记录、加余额并记资金流水，在一个事务里；同一交易号只入账一次（重复回调答成功，不再入账）
        /// </summary>
        public TransMessage AddPayCallBack(int userId, string tradeNo, decimal money)
        {
            return ExecWithTrans(trans =>
            {
                // The duplicate check runs before validation, so a trade number already recorded
                // answers success with code 0 even if the other arguments are bad.
                if (Count("where TradeNo=@TradeNo", new { TradeNo = tradeNo }, trans) > 0)
                {
                    return new TransMessage(true, "该交易已入账", 0);
                }
                var user = new UserInfoDal().GetModel(userId, trans);
                if (user == null || money <= 0 || string.IsNullOrEmpty(tradeNo))
                {
                    return new TransMessage(false, "订单信息错误", 1);
                }
                // The record is stored as a successful 支付宝 payment with an empty card number, and
                // the balance change follows in the same transaction.
                Insert(new RechargeLogModel { UserId = userId, PayType = RechargeLogModel.EnumPayType.支付宝, CardNumber = "", Money = money, TradeNo = tradeNo, State = RechargeLogModel.EnumState.Success, CreateTime = DateTime.Now }, trans);
                new UserInfoDal().ChangeMoney(userId, money, OperateLogModel.EnumType.充值, "支付宝充值，交易号：" + tradeNo, trans);
                return new TransMessage(true, "充值成功", 0);
            });
        }
    }
}
