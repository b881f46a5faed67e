/*
 * Keeps a signed-in user in the forms authentication cookie and restores it on later requests. The
 * whole FormsUserModel is serialized to JSON as the ticket's user data, and the ticket is
 * encrypted into the cookie. TryParsePrincipal decrypts the ticket, deserializes the model and
 * wraps both in the Principal type that FormAuthorizeAttribute requires. Both methods need a live
 * HttpContext.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Web.Security;
using System.Runtime.Serialization.Json;

using System.Web;
using CYMETIX.Model;
using Newtonsoft.Json;

namespace CYMETIX.MvcEx
{
    /// <summary>
    /// 表格窗体认证
    /// </summary>
    public class HttpFormsAuthentication
    {
  
        /// <summary>
        /// 设置认证信息
        /// </summary>
        /// <param name="account"></param>
        public static void SetAuthenticationCookie(FormsUserModel account, int rememberDay = 0)
        {
            if (account == null)
            {
                throw new ArgumentNullException("account");
            }
            
            string userdata = JsonConvert.SerializeObject(account);
            // The ticket is non-persistent and expires rememberDay days after now; the cookie's
            // own lifetime is set separately below.
            string ticket = FormsAuthentication.Encrypt(new FormsAuthenticationTicket(1, account.LoginName, DateTime.Now, DateTime.Now.AddDays(rememberDay), false, userdata));
            var cookie = new HttpCookie(FormsAuthentication.FormsCookieName, ticket)
            {
                HttpOnly = true,
                Secure = FormsAuthentication.RequireSSL,
                Domain = FormsAuthentication.CookieDomain,
                Path = FormsAuthentication.FormsCookiePath
            };
            // With rememberDay of 7, for example, the cookie expires 7 days ahead and survives
            // browser restarts; otherwise it stays a session cookie.
            if (rememberDay > 0)
            {
                cookie.Expires = DateTime.Now.AddDays(rememberDay);
            }
            // Response.Cookies.Add appends rather than replaces, so removing any same-named cookie
            // first leaves a single forms cookie in the response.
            HttpContext.Current.Response.Cookies.Remove(cookie.Name);
            HttpContext.Current.Response.Cookies.Add(cookie);
        }

        /// <summary>
        /// 解析认证对象
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static Principal TryParsePrincipal(HttpContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            var cookie = context.Request.Cookies[FormsAuthentication.FormsCookieName];
            if (cookie == null || string.IsNullOrEmpty(cookie.Value))
            {
                return null;
            }
            // Any failure returns null, including an undecryptable value, malformed JSON, or user
            // data of "null", which makes the Principal constructor throw.
            try
            {
                var ticket = FormsAuthentication.Decrypt(cookie.Value);
                if (ticket.Expired)
                {
                    return null;
                }
                var account = JsonConvert.DeserializeObject<FormsUserModel>(ticket.UserData);
                return new Principal(ticket, account);
            }
            catch
            {
                return null;
            }
        } 
    }
}
