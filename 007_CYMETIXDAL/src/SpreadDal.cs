/*
 * Counts and pages promotion records, where UserId is the promoting member and SpreadUserId the
 * promoted one.
 */
using CYMETIX.Model;
using CYMETIX.ORM;
using System.Collections.Generic;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 推广关系
    /// </summary>
    public class SpreadDal : BaseRepository<SpreadModel>
    {
        /// <summary>
        /// 会员已推广的人数
        /// </summary>
        public int GetSpreadCount(int userId)
        {
            return Count("where UserId=@UserId", new { UserId = userId });
        }

        /// <summary>
        /// 邀请码所属会员已推广的人数
        /// </summary>
        public int GetSpreadCount(string inviteCode)
        {
            // The invite code is first turned into a member Id, then counted the same way as the
            // Id overload.
            return GetSpreadCount(new UserInfoDal().InviteCodeToUserId(inviteCode));
        }

        /// <summary>
        /// 推广记录分页（带被推广人用户名）；where 以 and 开头
        /// </summary>
        public IList<SpreadModel> GetListPage(int pageIndex, int pageSize, string where, string orderBy, out int recordCount, object param)
        {
            // The fixed "where 1=1" lets the caller's fragment begin with "and". Its placeholders
            // are bound from param, and the left join keeps records whose promoted member is
            // missing.
            return this.Page(pageIndex, pageSize, "select s.*, u.LoginName SpreadUserName from CYMETIX_Spread s left join CYMETIX_UserInfo u on u.Id=s.SpreadUserId where 1=1 " + where, orderBy, param, out recordCount);
        }
    }
}
