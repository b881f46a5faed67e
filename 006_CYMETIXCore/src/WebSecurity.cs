/*
 * Reads request values from every source the Request indexer searches, with defaults, and the
 * logged-in user's id from the current principal.
 */
using System.Web;

namespace CYMETIX.Core
{
    /// <summary>
    /// 当前请求的参数（查询串、表单或 Cookie）与登录用户
    /// </summary>
    public static class WebSecurity
    {
        public static string GetParam(string name, string defValue)
        {
            return HttpContext.Current.Request[name] ?? defValue;
        }

        public static int GetIntParam(string name, int defValue)
        {
            int value;
            // A missing or non-numeric value gives defValue.
            return int.TryParse(HttpContext.Current.Request[name], out value) ? value : defValue;
        }

        /// <summary>登录票据（CYMETIX.MvcEx.Principal）中的用户编号</summary>
        public static int LoginUserId
        {
            // Resolved through dynamic at run time, so the call throws a binder exception when the
            // current user object has no Account member.
            get { return ((dynamic)HttpContext.Current.User).Account.UserId; }
        }
    }
}
