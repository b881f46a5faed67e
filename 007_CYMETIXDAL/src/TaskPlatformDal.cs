/*
 * Reads task platforms and maps between a platform Id and its call key. Repeated lookups are
 * answered from one static list that every instance shares. The first read of CachePlatformList or
 * GetPlatformId loads that list. GetPlatformId with isCache false reloads and replaces it, and
 * GetPlatformModel always queries the table directly.
 */
using System.Collections.Generic;
using System.Linq;
using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 任务平台
    /// </summary>
    public class TaskPlatformDal : BaseRepository<TaskPlatformModel>
    {
        /// <summary>
        /// Static, so it is shared by all instances and lives for the process. It is never cleared,
        /// so later table edits are seen only after GetPlatformId runs with isCache false.
        /// </summary>
        private static IList<TaskPlatformModel> cacheList;

        /// <summary>
        /// 全部平台（缓存）
        /// </summary>
        public IList<TaskPlatformModel> CachePlatformList
        {
            get { return cacheList ?? (cacheList = GetList("where 1=1")); }
        }

        /// <summary>
        /// 平台的调用标识（TaoBao、Jd、Pdd），没有时为 ""
        /// </summary>
        public static string GetPlatformCallKey(int platformId)
        {
            var model = new TaskPlatformDal().CachePlatformList.FirstOrDefault(x => x.Id == platformId);
            return model == null ? "" : model.CallKey;
        }

        /// <summary>
        /// 按调用标识（TaoBao、Jd、Pdd）取平台 Id，没有时为 0；isCache 时用缓存的平台列表
        /// </summary>
        public static int GetPlatformId(string callKey, bool isCache)
        {
            // With isCache false the query runs even when a list is cached, and the result
            // replaces the cache that CachePlatformList also returns.
            var list = isCache && cacheList != null ? cacheList : (cacheList = new TaskPlatformDal().GetList("where 1=1"));
            var model = list.FirstOrDefault(x => x.CallKey == callKey);
            return model == null ? 0 : model.Id;
        }

        /// <summary>
        /// 按调用标识（TaoBao、Jd、Pdd）取平台，找不到为 null
        /// </summary>
        public TaskPlatformModel GetPlatformModel(string callKey)
        {
            return GetModel("where CallKey=@CallKey", new { CallKey = callKey });
        }
    }
}
