/*
 * Pages one member's point log joined to the member's login name, narrowing by point direction and
 * creation time before passing the SQL and the where dictionary to the shared Page helper.
 */
using System.Collections.Generic;
using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 积分流水
    /// </summary>
    public class PointLogDal : BaseRepository<PointLogModel>
    {
        /// <summary>
        /// 分页；条件 UserId，Point 为类型（1 支出、2 收入），StartTime/EndTime
        /// </summary>
        public IList<PointLogModel> GetListPage(int pageIndex, int pageSize, Dictionary<string, string> where, string orderBy, out int recordCount)
        {
            // Point "1" keeps spending rows (negative Point); any other value keeps income rows,
            // so "2" and "3" both give Point>0.
            var sql = "select p.*, u.LoginName uLoginName from CYMETIX_PointLog p left join CYMETIX_UserInfo u on u.Id=p.UserId where p.UserId=@UserId"
                + (where.ContainsKey("Point") ? (where["Point"] == "1" ? " and p.Point<0" : " and p.Point>0") : "") + PagedQuery.TimeWhere(where, "p.CreateTime");
            return this.Page(pageIndex, pageSize, sql, orderBy, where, out recordCount);
        }
    }
}
