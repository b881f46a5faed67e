/*
 * Pages a user's money-flow log, joined to the user's login name, filtered by direction and time.
 */
using System.Collections.Generic;
using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 资金流水
    /// </summary>
    public class OperateLogDal : BaseRepository<OperateLogModel>
    {
        /// <summary>
        /// 分页；条件 UserId，Money 为类型（1 支出、2 收入），StartTime/EndTime
        /// </summary>
        public IList<OperateLogModel> GetListPage(int pageIndex, int pageSize, Dictionary<string, string> where, string orderBy, out int recordCount)
        {
            var sql = "select o.*, u.LoginName uLoginName from CYMETIX_OperateLog o left join CYMETIX_UserInfo u on u.Id=o.UserId where o.UserId=@UserId"
                + (where.ContainsKey("Money") ? (where["Money"] == "1" ? " and o.Money<0" : " and o.Money>0") : "") + PagedQuery.TimeWhere(where, "o.CreateTime");
            return this.Page(pageIndex, pageSize, sql, orderBy, where, out recordCount);
        }
    }
}
