/*
 * Makes four-digit numeric codes from one shared Random, locking it because Random is not
 * thread-safe.
 */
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
        /// 生成 4 位数字验证码（账户安全页的表单只收 4 位短信验证码）
        /// </summary>
        public static string CheckCode()
        {
            lock (random)
            {
                // Next(0, 10000) gives 0 to 9999 and D4 pads, so 7 becomes "0007".
                return random.Next(0, 10000).ToString("D4");
            }
        }
    }
}
