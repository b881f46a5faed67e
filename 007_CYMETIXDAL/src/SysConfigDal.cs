/*
 * Looks up one configuration value by key, platform and channel.
 */
using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 系统配置
    /// </summary>
    public class SysConfigDal : BaseRepository<SysConfigModel>
    {
        /// <summary>
        /// 某平台、某渠道的配置值（0 为通用），没有时为 ""
        /// </summary>
        public string GetValue(string key, int platformId, int channelId)
        {
            // All three must match exactly, with no fallback to the 0 rows; a missing row or a
            // null value yields an empty string.
            var model = GetModel("where ConfigKey=@ConfigKey and PlatformId=@PlatformId and ChannelId=@ChannelId", new { ConfigKey = key, PlatformId = platformId, ChannelId = channelId });
            return model == null ? "" : model.ConfigValue ?? "";
        }
    }
}
