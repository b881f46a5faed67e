/*
 * Member data access: balance changes with a fund-log entry, logins by password or mobile, invite
 * codes, registration with an optional referrer, and daily registration counts. ChangeMoney and
 * RegUser each write two tables under one transaction. ChangeMoney takes the caller's transaction
 * instead of opening its own, so withdrawal handling can include it in its own work.
 */
using System;
using System.Data;
using System.Collections.Generic;
using CYMETIX.Core;
using CYMETIX.Model;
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
            // The guard sits in the same UPDATE, so no separate read can race it. With a balance
            // of 50, money -80 matches no row and returns false, while -50 leaves 0.
            if (Execute("update CYMETIX_UserInfo set Money=Money+@Money where Id=@Id and Money+@Money>=0", new { Id = userId, Money = money }, trans) == 0)
                return false;
            // Re-read inside the transaction so the logged AccountMoney is the balance after this
            // change.
            var balance = GetModel(userId, trans).Money;
            new OperateLogDal().Insert(new OperateLogModel { UserId = userId, Money = money, AccountMoney = balance, Type = type, Remark = remark, CreateTime = DateTime.Now }, trans);
            return true;
        }

        /// <summary>
        /// 用户名或手机号加密码登录，不符时为 null
        /// </summary>
        public UserInfoModel GetPassWordLogin(string loginName, string passWord)
        {
            // The password is hashed with MD5Encode before the comparison. One value is tried as
            // both login name and mobile; if it matches two members, which one returns depends on
            // GetModel.
            return GetModel("where (LoginName=@LoginName or Mobile=@LoginName) and PassWord=@PassWord", new { LoginName = loginName, PassWord = MD5Encode.GetMd5Hash(passWord) });
        }

        /// <summary>
        /// 手机号对应的会员，没有时为 null
        /// </summary>
        public UserInfoModel GetMobileLogin(string mobile)
        {
            return GetModel("where Mobile=@Mobile", new { Mobile = mobile });
        }

        /// <summary>
        /// 生成一个未被使用的邀请码
        /// </summary>
        public string MakeInviteCode(int length)
        {
            string code;
            do
            {
                // ToString("N") gives 32 hex digits without dashes, so length must be 0 to 32 or
                // Substring throws. Each round queries Count, and a short length means more
                // clashes and more rounds.
                code = Guid.NewGuid().ToString("N").Substring(0, length).ToUpper();
            } while (Count("where InviteCode=@InviteCode", new { InviteCode = code }) > 0);
            return code;
        }

        /// <summary>
        /// 邀请码所属会员的 Id，没有时为 0
        /// </summary>
        public int InviteCodeToUserId(string inviteCode)
        {
            var model = GetModel("where InviteCode=@InviteCode", new { InviteCode = inviteCode });
            return model == null ? 0 : model.Id;
        }

        /// <summary>
        /// 注册会员，有推荐人时记下推广关系；Data 为新会员 Id
        /// </summary>
        public TransMessage RegUser(UserInfoModel model, int refereeId)
        {
            return ExecWithTrans(trans =>
            {
                // Insert returns the new Id, which links the referral row and becomes the
                // TransMessage Data.
                int id = Insert(model, trans);
                if (refereeId > 0)
                {
                    // Shares the transaction with the member insert, so the referral row commits
                    // only together with it.
                    new SpreadDal().Insert(new SpreadModel { UserId = refereeId, SpreadUserId = id, CreateTime = model.RegTime }, trans);
                }
                return new TransMessage(true, "注册成功", 0, id);
            });
        }

        /// <summary>
        /// 近 days 天（含今天）每天注册的该角色会员数：RegTime 为 yyyy-MM-dd，RegCount 为人数；无注册的天不返回
        /// </summary>
        public IList<dynamic> GetRegCountInDays(int days, UserInfoModel.EnumRoleType roleType)
        {
            // BeginTime is today at 00:00 minus days-1 days, so days 7 covers today and the six
            // days before and days 1 covers only today. Style 120 formats as yyyy-mm-dd hh:mi:ss,
            // and varchar(10) keeps the date part, which is both the grouping key and the returned
            // RegTime.
            return GetListByDynamic("select convert(varchar(10),RegTime,120) as RegTime, count(*) as RegCount from CYMETIX_UserInfo"
                + " where RoleType=@RoleType and RegTime>=@BeginTime group by convert(varchar(10),RegTime,120)", new { RoleType = roleType, BeginTime = DateTime.Today.AddDays(1 - days) });
        }
    }
}
