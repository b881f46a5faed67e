using System;
using System.Data;
using CYMETIX.Model;
using System.Collections.Generic;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 会员
    /// </summary>
    public class UserInfoDal : CYMETIX.ORM.BaseRepository<UserInfoModel>
    {
        /// <summary>
        /// 在事务中增减余额并记资金明细；余额不够扣时不改动，返回 false
        /// </summary>
        public bool ChangeMoney(int userId, decimal money, OperateLogModel.EnumType type, string remark, IDbTransaction trans)
        {
            if (Execute("update CYMETIX_UserInfo set Money=Money+@Money where Id=@Id and Money+@Money>=0", new { Id = userId, Money = money }, trans) == 0)
                return false;
            var balance = GetModel(userId, trans).Money;
            new OperateLogDal().Insert(new OperateLogModel { UserId = userId, Money = money, AccountMoney = balance, Type = type, Remark = remark, CreateTime = DateTime.Now }, trans);
            return true;
        }

        /// <summary>
        /// 近 days 天（含今天）每天注册的该角色会员数：RegTime 为 yyyy-MM-dd，RegCount 为人数；无注册的天不返回
        /// </summary>
        public IList<dynamic> GetRegCountInDays(int days, UserInfoModel.EnumRoleType roleType)
        {
            return GetListByDynamic("select convert(varchar(10),RegTime,120) as RegTime, count(*) as RegCount from CYMETIX_UserInfo"
                + " where RoleType=@RoleType and RegTime>=@BeginTime group by convert(varchar(10),RegTime,120)", new { RoleType = roleType, BeginTime = DateTime.Today.AddDays(1 - days) });
        }
    }
}
