/*
 * Asks a licence server, whose address is the LicenceServerUrl app setting, whether the host name
 * of the current request is allowed, and supplies the message shown when it is not. Any failure,
 * including a timeout or a bad address, counts as not allowed.
 */
using System;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Configuration;

namespace CYMETIX.Core
{
    /// <summary>
    /// 域名授权：向授权服务器（appSettings 的 LicenceServerUrl）查询当前访问的域名
    /// </summary>
    public static class SelvaRix
    {
        /// <summary>
        /// 授权服务器答 "1" 时为 true；答其他或无法访问时为 false
        /// </summary>
        public static bool IsAuthDomain()
        {
            try
            {
                // The host is URL-encoded and sent as the domain query parameter; a missing
                // setting leaves a relative address, and Create then throws into the catch, giving
                // false.
                var request = (HttpWebRequest)WebRequest.Create(WebConfigurationManager.AppSettings["LicenceServerUrl"] + "?domain=" + HttpUtility.UrlEncode(HttpContext.Current.Request.Url.Host));
                request.Proxy = null;
                // Timeout is in milliseconds, so a server that stays silent for five seconds
                // yields false.
                request.Timeout = 5000;
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    // Trim lets a reply with a trailing newline still match; any body other than
                    // "1" is a refusal.
                    return reader.ReadToEnd().Trim() == "1";
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 域名未授权时代替页面显示的文字
        /// </summary>
        public static string GetUnverifiyDomainStr()
        {
            return "域名 " + HttpContext.Current.Request.Url.Host + " 未授权，请联系软件提供商授权后使用。";
        }
    }
}
