/*
 * Looks up service-fee settings. It returns either the one row whose price range covers a total
 * for a channel and platform, or a page of rows with channel and platform names joined in.
 */
using System.Collections.Generic;
using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 服务费配置
    /// </summary>
    public class TaskServiceCostConfigDal : BaseRepository<TaskServiceCostConfigModel>
    {
        /// <summary>
        /// 商品价格所在区间的服务费配置（频道、平台），没有时为 null
        /// </summary>
        public TaskServiceCostConfigModel GetModel(decimal totalPrice, int platformId, int channelId)
        {
            // Both bounds are inclusive, so with ranges 0–100 and 100–200 a price of 100 matches
            // both rows. Which one comes back then depends on GetModel.
            return GetModel("where ChannelId=@ChannelId and PlatformId=@PlatformId and MinMoney<=@Price and MaxMoney>=@Price", new { ChannelId = channelId, PlatformId = platformId, Price = totalPrice });
        }

        /// <summary>
        /// 分页，带频道名、平台名；条件 ChannelId、PlatformId
        /// </summary>
        public IList<TaskServiceCostConfigModel> GetListPage(int pageIndex, int pageSize, Dictionary<string, string> where, string orderBy, out int recordCount)
        {
            // Only the presence of ChannelId or PlatformId in the dictionary adds a clause, and
            // the values reach the query as parameters through Page. The left joins keep configs
            // whose channel or platform row is missing, with a null name.
            var sql = "select s.*, c.Name ChannelName, p.Name PlatformName from CYMETIX_TaskServiceCostConfig s left join CYMETIX_TaskChannel c on c.Id=s.ChannelId left join CYMETIX_TaskPlatform p on p.Id=s.PlatformId where 1=1"
                + (where.ContainsKey("ChannelId") ? " and s.ChannelId=@ChannelId" : "") + (where.ContainsKey("PlatformId") ? " and s.PlatformId=@PlatformId" : "");
            return this.Page(pageIndex, pageSize, sql, orderBy, where, out recordCount);
        }
    }
}
