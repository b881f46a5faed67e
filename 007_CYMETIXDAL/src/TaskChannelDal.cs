/*
 * Looks up task channels by their CallKey, either only enabled ones (State Normal) or any,
 * returning the model or its Id.
 */
using System.Collections.Generic;
using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 任务频道
    /// </summary>
    public class TaskChannelDal : BaseRepository<TaskChannelModel>
    {
        /// <summary>
        /// 启用的频道，没有时为 null
        /// </summary>
        public TaskChannelModel GetEnableChannel(string callKey)
        {
            return GetModel("where CallKey=@CallKey and State=@State", new { CallKey = callKey, State = TaskChannelModel.EnumState.Normal });
        }

        /// <summary>
        /// 按调用标识取频道 Id，onlyEnable 时只认启用的频道；找不到为 0
        /// </summary>
        public static int GetChannelId(string callKey, bool onlyEnable = false)
        {
            // The State parameter is always supplied but is only used when onlyEnable adds the
            // condition; an unmatched key gives 0.
            var model = new TaskChannelDal().GetModel("where CallKey=@CallKey" + (onlyEnable ? " and State=@State" : ""), new { CallKey = callKey, State = TaskChannelModel.EnumState.Normal });
            return model == null ? 0 : model.Id;
        }

        /// <summary>
        /// 启用频道的 Id
        /// </summary>
        public int GetEnableChannelId(string callKey)
        {
            return GetChannelId(callKey, true);
        }

        /// <summary>
        /// 全部频道
        /// </summary>
        public IList<TaskChannelModel> CacheChannelList
        {
            // Each read queries the table with an empty condition object; nothing is kept between
            // reads.
            get { return GetList(new { }); }
        }
    }
}
