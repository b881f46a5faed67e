/*
 * Issues and checks SMS codes. A four-digit code is stored with its time first and then sent
 * through an HTTP gateway whose address comes from appSettings. A code counts as valid while any
 * stored row with it is under ten minutes old, so it passes repeated checks within that window.
 */
using System;
using System.Configuration;
using System.Net;
using System.Text;
using CYMETIX.Core.Common;
using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 短信验证码，经 appSettings 的 SmsGatewayUrl 发送，10 分钟内有效
    /// </summary>
    public class MobileCodeDal : BaseRepository<MobileCodeModel>
    {
        private const int ValidMinutes = 10;

        /// <summary>
        /// 生成验证码、记下并发到手机；返回 Code（0 为已发送）和 Msg（网关的应答或错误）
        /// </summary>
        public object GetSmsCode(string mobile)
        {
            string code = Utils.CheckCode();
            try
            {
                // The row is saved before sending, so the code can be checked even if the gateway
                // call then fails.
                Insert(new MobileCodeModel { Mobile = mobile, Code = code, CreateTime = DateTime.Now });
                string content = "您的验证码是" + code + "，" + ValidMinutes + "分钟内有效。";
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    // The mobile and the message are both escaped as query values; the gateway's
                    // reply text is returned without being examined.
                    string url = ConfigurationManager.AppSettings["SmsGatewayUrl"] + "?mobile=" + Uri.EscapeDataString(mobile) + "&content=" + Uri.EscapeDataString(content);
                    return new { Code = 0, Msg = client.DownloadString(url) };
                }
            }
            catch (Exception ex)
            {
                // Any exception, from the insert or from the request, becomes Code 1 with its
                // message.
                return new { Code = 1, Msg = ex.Message };
            }
        }

        /// <summary>
        /// code 是否为有效期内发给 mobile 的验证码
        /// </summary>
        public bool CheckSmsCode(string mobile, string code)
        {
            // An empty code is refused at once; a code stored at 10:00 passes until 10:10.
            return !string.IsNullOrEmpty(code) && Count("where Mobile=@Mobile and Code=@Code and CreateTime>=@BeginTime", new { Mobile = mobile, Code = code, BeginTime = DateTime.Now.AddMinutes(-ValidMinutes) }) > 0;
        }

        /// <summary>
        /// code 是否为有效期内发出的验证码：0 是，1 否
        /// </summary>
        public int CheckSmsCode(string code)
        {
            // No mobile is checked here, so a recent code sent to any number makes this return 0.
            return Count("where Code=@Code and CreateTime>=@BeginTime", new { Code = code, BeginTime = DateTime.Now.AddMinutes(-ValidMinutes) }) > 0 ? 0 : 1;
        }
    }
}
