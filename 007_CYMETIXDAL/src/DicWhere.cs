using System.Collections.Generic;
using Dapper;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 列表筛选字典转 where 子句：键为列名（由代码给出），值作参数；StartTime/EndTime 为 timeColumn 的区间，likeKeys 中的键模糊匹配
    /// </summary>
    internal static class DicWhere
    {
        public static string Build(Dictionary<string, string> dic, string timeColumn, DynamicParameters param, params string[] likeKeys)
        {
            var where = " where 1=1";
            foreach (var kv in dic)
            {
                if (kv.Key == "StartTime") where += " and " + timeColumn + ">=@StartTime";
                else if (kv.Key == "EndTime") where += " and " + timeColumn + "<=@EndTime";
                else where += " and " + kv.Key + (System.Array.IndexOf(likeKeys, kv.Key) >= 0 ? " like " : "=") + "@" + kv.Key;
                param.Add(kv.Key, System.Array.IndexOf(likeKeys, kv.Key) >= 0 ? "%" + kv.Value + "%" : kv.Value);
            }
            return where;
        }
    }
}
