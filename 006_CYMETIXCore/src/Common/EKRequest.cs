/*
 * Reads query-string and form values of the current HTTP request and turns a missing key into an
 * empty string, so callers never receive null. The int and decimal readers parse that string and
 * fall back to a default, so an absent, empty or non-numeric value all give the same result. Every
 * method goes through HttpContext.Current, which is null outside a request, so these calls then
 * throw.
 */
using System.Web;

namespace CYMETIX.Core.Common
{
    /// <summary>
    /// 请求参数读取：取不到时字符串返回 ""，数字返回默认值
    /// </summary>
    public static class EKRequest
    {
        /// <summary>
        /// sqlSafeCheck 为 true 时去掉可用于拼接 SQL 的字符
        /// </summary>
        public static string GetQueryString(string key, bool sqlSafeCheck)
        {
            var value = GetQueryString(key);
            // The three Replace calls run in order on the already null-free value, so "a';--b"
            // becomes "ab"; all other characters are kept.
            return sqlSafeCheck ? value.Replace("'", "").Replace(";", "").Replace("--", "") : value;
        }

        public static string GetQueryString(string key)
        {
            return HttpContext.Current.Request.QueryString[key] ?? "";
        }

        public static int GetQueryInt(string key)
        {
            return GetQueryInt(key, 0);
        }

        public static int GetQueryInt(string key, int defValue)
        {
            int value;
            // int.TryParse turns "12" into 12, while "12.5", "" or a value beyond int range gives
            // defValue.
            return int.TryParse(GetQueryString(key), out value) ? value : defValue;
        }

        public static string GetFormString(string key)
        {
            return HttpContext.Current.Request.Form[key] ?? "";
        }

        /// <summary>
        /// sqlSafeCheck 为 true 时去掉可用于拼接 SQL 的字符
        /// </summary>
        public static string GetFormString(string key, bool sqlSafeCheck)
        {
            var value = GetFormString(key);
            // The stripping is the same as in the query-string overload.
            return sqlSafeCheck ? value.Replace("'", "").Replace(";", "").Replace("--", "") : value;
        }

        public static int GetFormInt(string key)
        {
            return GetFormInt(key, 0);
        }

        public static int GetFormInt(string key, int defValue)
        {
            int value;
            return int.TryParse(GetFormString(key), out value) ? value : defValue;
        }

        public static decimal GetFormDecimal(string key, decimal defValue)
        {
            decimal value;
            // decimal.TryParse uses the current culture, so the decimal separator it accepts
            // follows the server's culture.
            return decimal.TryParse(GetFormString(key), out value) ? value : defValue;
        }
    }
}
