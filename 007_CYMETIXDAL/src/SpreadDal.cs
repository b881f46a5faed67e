using CYMETIX.Model;
using CYMETIX.ORM;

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
            return GetSpreadCount(new UserInfoDal().InviteCodeToUserId(inviteCode));
        }
    }
}
