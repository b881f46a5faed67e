/*
 * Maps a role's point total to a level: the one with the highest UpgradePoint not above it. For
 * example, thresholds 0, 100 and 500 with 250 points give the 100 level.
 */
using System.Linq;
using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 会员等级
    /// </summary>
    public class UserLevelDal : BaseRepository<UserLevelModel>
    {
        /// <summary>
        /// 该角色有 point 积分时所在的等级（所需积分最高的已达等级），没有时为 0
        /// </summary>
        public int GetPointToLevelId(int point, int roleType)
        {
            var model = GetList("where UserRole=@UserRole and UpgradePoint<=@Point order by UpgradePoint desc", new { UserRole = roleType, Point = point }).FirstOrDefault();
            return model == null ? 0 : model.Id;
        }
    }
}
