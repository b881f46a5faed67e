/*
 * Reflection helpers over enums. One lists every value with its name and number for drop-downs.
 * The other reads a Description attribute for display and falls back to the member name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CYMETIX.Core.Extensions
{
    /// <summary>
    /// 枚举扩展
    /// </summary>
    public static class EnumExtension
    {
        /// <summary>
        /// 枚举的全部成员（名字与数值），按数值排列，供下拉框列出
        /// </summary>
        public static List<EnumItem> GetAllItems(this Type enumType)
        {
            // Enum.GetValues sorts by value and keeps one entry per member, so a value shared by
            // several names appears several times, each showing the name ToString() picks.
            return Enum.GetValues(enumType).Cast<Enum>().Select(e => new EnumItem { Name = e.ToString(), Value = Convert.ToInt32(e) }).ToList();
        }

        /// <summary>
        /// 取枚举值的 Description，没有时取名字
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            // An undefined value such as 9 prints as "9", GetField finds no field, and "9" is
            // returned unchanged.
            var field = value.GetType().GetField(value.ToString());
            var attr = field == null ? null : field.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault();
            return attr == null ? value.ToString() : attr.Description;
        }
    }

    /// <summary>
    /// 枚举成员：名字与数值
    /// </summary>
    public class EnumItem
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }
}
