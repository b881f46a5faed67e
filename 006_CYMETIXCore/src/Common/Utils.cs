using System;

namespace CYMETIX.Core.Common
{
    /// <summary>
    /// 常用工具
    /// </summary>
    public static class Utils
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// 生成 6 位数字验证码
        /// </summary>
        public static string CheckCode()
        {
            lock (random)
            {
                return random.Next(0, 1000000).ToString("D6");
            }
        }
    }
}
