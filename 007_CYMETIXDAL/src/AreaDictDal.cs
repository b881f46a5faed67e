/*
 * Serves area rows from a static list loaded on first use and filters children by parent code in
 * memory.
 */
using System.Collections.Generic;
using System.Linq;
using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 省市区字典
    /// </summary>
    public class AreaDictDal : BaseRepository<AreaDictModel>
    {
        private static IList<AreaDictModel> areaList;

        /// <summary>
        /// 全部地区（缓存）
        /// </summary>
        public IList<AreaDictModel> AreaList
        {
            // The list is shared by all instances and never reloaded, so later table changes are
            // not seen while the process runs.
            get { return areaList ?? (areaList = GetList("where 1=1")); }
        }

        /// <summary>
        /// 上级代码为 upid 的地区（省的上级为 100000）
        /// </summary>
        public IList<AreaDictModel> GetArea(int upid)
        {
            return AreaList.Where(a => a.ParentId == upid).ToList();
        }
    }
}
