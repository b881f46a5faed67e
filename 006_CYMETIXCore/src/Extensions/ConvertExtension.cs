/*
 * Extension helpers that parse text to int with a fallback and cut a DateTime down to whole
 * seconds.
 */
using System;

namespace CYMETIX.Core.Extensions
{
    /// <summary>
    /// 类型转换扩展
    /// </summary>
    public static class ConvertExtension
    {
        /// <summary>
        /// 转为整数，转不了时返回 defValue；allowDecimal 时小数文本取整数部分
        /// </summary>
        public static int ToInt(this string value, int defValue = 0, bool allowDecimal = false)
        {
            int i;
            decimal d;
            if (int.TryParse(value, out i)) return i;
            // With allowDecimal, "12.9" becomes 12 because the cast truncates toward zero; a
            // decimal beyond int range makes the cast throw.
            return allowDecimal && decimal.TryParse(value, out d) ? (int)d : defValue;
        }

        /// <summary>
        /// 去掉秒以下的部分（数据库按秒存时间）
        /// </summary>
        public static DateTime ToDateFormat(this DateTime value)
        {
            // Ticks modulo TicksPerSecond is the sub-second remainder; subtracting it turns
            // 10:00:05.750 into 10:00:05.
            return value.AddTicks(-(value.Ticks % TimeSpan.TicksPerSecond));
        }
    }
}
