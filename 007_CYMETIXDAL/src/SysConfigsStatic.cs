/*
 * Gives static shortcuts for reading configuration values. They read either straight from the
 * database through SysConfigDal or from a process-wide copy of the whole table that is reloaded
 * once it is over a minute old.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYMETIX.Model;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 系统配置读取，没有的配置为 ""
    /// </summary>
    public static class SysConfigsStatic
    {
        /// <summary>
        /// Shared by every caller of the cached path and replaced wholesale on reload.
        /// </summary>
        private static IList<SysConfigModel> cacheList;
        private static DateTime cacheTime;

        public static string ConfigValue(string key)
        {
            return ConfigValue(key, 0, 0, false);
        }

        public static string ConfigValue(string key, bool isCache)
        {
            return ConfigValue(key, 0, 0, isCache);
        }

        public static string ConfigValue(string key, int platformId)
        {
            return ConfigValue(key, platformId, 0, false);
        }

        public static string ConfigValue(string key, int platformId, int channelId)
        {
            return ConfigValue(key, platformId, channelId, false);
        }

        /// <summary>
        /// 某平台、某渠道的配置值（0 为通用）；isCache 时从整表缓存里取，缓存一分钟后重读
        /// </summary>
        public static string ConfigValue(string key, int platformId, int channelId, bool isCache)
        {
            if (!isCache)
            {
                return new SysConfigDal().GetValue(key, platformId, channelId);
            }
            // Example: loaded at 10:00:00, a call at 10:00:59 reuses the list, while one at
            // 10:01:01 finds cacheTime earlier than 10:00:01 and reloads.
            if (cacheList == null || cacheTime < DateTime.Now.AddMinutes(-1))
            {
                cacheList = new SysConfigDal().GetList("where 1=1");
                cacheTime = DateTime.Now;
            }
            // Unlike the database path, the key here is compared ignoring case.
            var model = cacheList.FirstOrDefault(x => string.Equals(x.ConfigKey, key, StringComparison.OrdinalIgnoreCase) && x.PlatformId == platformId && x.ChannelId == channelId);
            return model == null ? "" : model.ConfigValue ?? "";
        }
    }
}
