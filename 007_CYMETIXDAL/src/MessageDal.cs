/*
 * Pages a user's site messages. Each optional filter is added only when its key is present, and
 * the dictionary values are passed as SQL parameters.
 */
using CYMETIX.Model;
using CYMETIX.ORM;
using System.Collections.Generic;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 站内消息
    /// </summary>
    public class MessageDal : BaseRepository<MessageModel>
    {

        /// <summary>
        /// 分页；条件 UserId、MsgType、State，Start/End（发送时间）
        /// </summary>
        public IList<MessageModel> GetListPage(int pageIndex, int pageSize, Dictionary<string, string> where, string orderBy, out int recordCount)
        {
            // UserId is always in the SQL, so the dictionary must hold a UserId entry; the time
            // filters compare against the bracketed DateTime column.
            var sql = "select * from CYMETIX_Message where UserId=@UserId" + (where.ContainsKey("MsgType") ? " and MsgType=@MsgType" : "") + (where.ContainsKey("State") ? " and State=@State" : "")
                + (where.ContainsKey("Start") ? " and [DateTime]>=@Start" : "") + (where.ContainsKey("End") ? " and [DateTime]<=@End" : "");
            return this.Page(pageIndex, pageSize, sql, orderBy, where, out recordCount);
        }
    }
}
