using System;
using System.Collections.Generic;
using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 会员
    /// </summary>
    public class UserInfoDal : BaseRepository<UserInfoModel>
    {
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
