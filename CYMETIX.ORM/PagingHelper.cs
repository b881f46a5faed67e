using System;
using System.Linq;
using System.Text;

namespace CYMETIX.ORM
{
    /// <summary>
    /// 分页帮助类
    /// </summary>
    public static class PagingHelper
    {
        /// <summary>
        /// 拼出分页sql
        /// </summary>
        /// <returns>The paging sql.</returns>
        /// <param name="_recordCount">记录条数.</param>
        /// <param name="_pageSize">每页多少条记录.</param>
        /// <param name="_pageIndex">第几页.</param>
        /// <param name="_safeSql">安全的sql语句.</param>
        /// <param name="_orderField">排序字段.</param>
        public static string CreatePagingSql(int _recordCount, int _pageSize, int _pageIndex, string _safeSql, string _orderField)
        {
            StringBuilder sbPageSql = new StringBuilder();
            sbPageSql.Append(_safeSql + " ORDER BY " + _orderField);
            // A tiebreaker on id keeps row order stable between pages; it is skipped when the
            // order field already mentions "id desc" or "id asc" in any case, or is id alone.
            if (!_orderField.ToLower().Contains("id desc") && !_orderField.ToLower().Contains("id asc") && _orderField.Trim().ToLower() != "id")//所有表id都为Id,不管大小写
            {
                sbPageSql.Append(",id desc");
            }
            // pageIndex is 1-based: page 3 with size 20 skips (3-1)*20 = 40 rows and takes 20.
            // OFFSET/FETCH needs SQL Server 2012 or later.
            sbPageSql.AppendFormat(" offset (({0}-1)*{1}) rows fetch next {1} rows only", _pageIndex, _pageSize);

            return sbPageSql.ToString();

        }
        /// <summary>
        /// 拼出分页总数sql
        /// </summary>
        /// <returns>The counting sql.</returns>
        /// <param name="_safeSql">安全的sql.</param>
        public static string CreateCountingSql(string _safeSql)
        {
            // The inner SQL is wrapped as a derived table, so it must not carry its own ORDER BY
            // unless it also has TOP or OFFSET.
            return string.Format(" SELECT COUNT(1) AS RecordCount FROM ({0}) AS T ", _safeSql);
        }
    }
}
