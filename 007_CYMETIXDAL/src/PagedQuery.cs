/*
 * Shared paging for repositories. Page runs a count query and a page query that PagingHelper
 * builds from one base SELECT, with the same parameters for both. Where and TimeWhere turn a
 * filter dictionary into SQL conditions whose values are passed as parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYMETIX.ORM;
using Dapper;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 列表页按条件字典分页：SQL 由各 Dal 拼好（值只以参数传入），这里取总数并取一页实体
    /// </summary>
    internal static class PagedQuery
    {
        public static IList<T> Page<T>(this BaseRepository<T> dal, int pageIndex, int pageSize, string sql, string orderBy, object param, out int recordCount)
        {
            var dic = param as Dictionary<string, string>;
            // A string-valued dictionary is copied into an object-valued one so Dapper treats its
            // entries as named parameters.
            if (dic != null) param = dic.ToDictionary(k => k.Key, k => (object)k.Value);
            // The count comes first because CreatePagingSql needs recordCount.
            recordCount = Convert.ToInt32(dal.ExecuteScalar(PagingHelper.CreateCountingSql(sql), param));
            return dal.GetListBySql(PagingHelper.CreatePagingSql(recordCount, pageSize, pageIndex, sql, orderBy), param);
        }

        /// <summary>
        /// 列表筛选字典转 where 子句：键为列名（由代码给出），值作参数；StartTime/EndTime 为 timeColumn 的区间，likeKeys 中的键模糊匹配
        /// </summary>
        public static string Where(Dictionary<string, string> dic, string timeColumn, DynamicParameters param, params string[] likeKeys)
        {
            var where = " where 1=1";
            foreach (var kv in dic)
            {
                var like = Array.IndexOf(likeKeys, kv.Key) >= 0;
                // Keys go into the SQL as written, so a Name entry adds " and Name like @Name"
                // when Name is in likeKeys.
                if (kv.Key != "StartTime" && kv.Key != "EndTime") where += " and " + kv.Key + (like ? " like " : "=") + "@" + kv.Key;
                // Every key, including StartTime and EndTime, becomes a parameter; like values are
                // wrapped in %, so "ab" becomes "%ab%".
                param.Add(kv.Key, like ? "%" + kv.Value + "%" : kv.Value);
            }
            return where + TimeWhere(dic, timeColumn);
        }

        /// <summary>StartTime/EndTime 条件落到时间列 column 上</summary>
        public static string TimeWhere(Dictionary<string, string> where, string column)
        {
            // Both bounds are inclusive, and either may appear alone.
            return (where.ContainsKey("StartTime") ? " and " + column + ">=@StartTime" : "") + (where.ContainsKey("EndTime") ? " and " + column + "<=@EndTime" : "");
        }
    }
}
