/*
 * Renders the site login page: a header with a configured logo, a login box driven by a
 * client-side Vue instance, and a footer showing the configured site name and sys_web_beian value.
 * Execute writes the markup as literal strings in document order, inserting three settings read
 * through SysConfigsStatic.ConfigValue. The markup itself carries only element ids, classes and
 * Vue directives. The inline script at the end mounts on #vueLogin, holds all state in its data
 * object and switches between password and SMS-code login through sendData.loginType. Both modes
 * post the same sendData object, one to a login endpoint and one to an SMS-code endpoint, and the
 * SMS wait is kept in a cookie named total so it survives page reloads.
 */
namespace ASP
{
    #line hidden
    using CYMETIX.DAL;
    using System;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using WebApp;
    
    #line 2 "..\..\Views\Shared\TempOne\_Login.cshtml"
    using CYMETIX.DAL;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Shared\TempOne\_Login.cshtml"
    using CYMETIX.Model;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Shared\TempOne\_Login.cshtml"
    using Newtonsoft.Json;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Shared\TempOne\_Login.cshtml"
    using WebApp;
    
    #line default
    #line hidden
    
    #line 1 "..\..\Views\Shared\TempOne\_Login.cshtml"
    
    #line default
    #line hidden
    
    /// <summary>
    /// _Page_Views_Shared_TempOne_Login_cshtml
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [global::System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/TempOne/_Login.cshtml")]
    public class _Page_Views_Shared_TempOne_Login_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        #line hidden
public _Page_Views_Shared_TempOne_Login_cshtml()
        {
        }
        /// <summary>
        /// The cast throws if the running application instance is not global_asax.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                // Context.ApplicationInstance is the HttpApplication object serving the current
                // request.
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the page into the response strictly top to bottom: header, login box, footer,
        /// then the scripts. Text passed to WriteLiteral goes out unencoded, which is why the Vue
        /// directives and the inline script arrive intact. Only the values from settings, written
        /// through Write and WriteAttribute, are encoded.
        /// </summary>
        public override void Execute()
        {
            
            #line 6 "..\..\Views\Shared\TempOne\_Login.cshtml"
   
    // Set before any markup is written, so it is in place for whatever renders the page title
    // after this view runs.
    ViewBag.Title = "网站登录";

            
            #line default
            #line hidden
WriteLiteral("\r\n<div");

WriteLiteral(" class=\"login_header\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"header_center clearfix\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"myfl\"");

WriteLiteral(">\r\n            <a");

WriteLiteral(" href=\"/\"");

WriteLiteral("><img");

// Razor HTML-encodes the configured logo path here. The number pairs are character offsets into
// the .cshtml source. If the config value is null, the whole src attribute is left out.
WriteAttribute("src", Tuple.Create(" src=\"", 196), Tuple.Create("\"", 247)
            
            #line 13 "..\..\Views\Shared\TempOne\_Login.cshtml"
, Tuple.Create(Tuple.Create("", 202), Tuple.Create<System.Object, System.Int32>(SysConfigsStatic.ConfigValue("sys_web_logo")
            
            #line default
            #line hidden
, 202), false)
);

WriteLiteral(" /></a>\r\n            <span>欢迎登陆</span>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"myfr\"");

WriteLiteral(">\r\n            <a");

WriteLiteral(" href=\"/\"");

WriteLiteral(">返回首页</a><span></span><a");

WriteLiteral(" href=\"/help/index\"");

WriteLiteral(" class=\"collection_web\"");

WriteLiteral(">帮助中心</a>\r\n        </div>\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"login_content bg1 clearfix\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"login_box myfr\"");

// This id is the mount target named by el in the script below. Vue directives and {{ }} templates
// only take effect inside this div; the header and footer are plain static markup.
WriteLiteral(" id=\"vueLogin\"");

// v-cloak stays on the element until Vue has compiled it. A CSS rule on [v-cloak] is what keeps
// the raw {{count}} template hidden until then.
WriteLiteral(" v-cloak>\r\n        <p");

WriteLiteral(" class=\"tabchange clearfix\"");

WriteLiteral(">\r\n            <span");

WriteLiteral(" class=\"myfl bor_bottom\"");

WriteLiteral(">用户登录</span>\r\n        </p>\r\n        <p");

WriteLiteral(" class=\"system_error\"");

// Nothing in the script below writes into this element; its messages are all shown through the
// $message function instead.
WriteLiteral("></p>\r\n        <div");

WriteLiteral(" class=\"passwordsand\"");

// v-if renders only the block for the current loginType, so switching removes the other block's
// inputs. Their values stay in sendData.
WriteLiteral(" v-if=\"sendData.loginType===1\"");

WriteLiteral(">\r\n            <p");

WriteLiteral(" style=\"height: 46px;width:308px;border-bottom: 1px solid #ccc;margin-left: 20px;\"");

WriteLiteral("><span");

WriteLiteral(" style=\"display: inline-block;height: 46px;width: 30px;background: url(/Image/publ" +
"ic/username_bg.png) no-repeat left center;vertical-align: top\"");

WriteLiteral("></span><input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" v-model=\"sendData.userName\"");

// v-model takes the field's starting value from sendData.userName, an empty string, rather than
// from this value attribute.
WriteLiteral(" value=\"\"");

WriteLiteral(" style=\"width: 248px;border-bottom: none;padding-left: 0px;margin-left: 0;backgroun" +
"d: none\"");

WriteLiteral(" placeholder=\"手机号/用户名\"");

WriteLiteral(" id=\"username\"");

WriteLiteral(" /></p>\r\n            <p");

WriteLiteral(" style=\"height: 46px;width:308px;border-bottom: 1px solid #ccc;margin-left: 20px;\"");

WriteLiteral("><span");

WriteLiteral(" style=\"display: inline-block;height: 46px;width: 30px;background: url(/Image/publ" +
"ic/password_bg.png) no-repeat left center;vertical-align: top\"");

WriteLiteral("></span><input");

WriteLiteral(" id=\"password\"");

WriteLiteral(" type=\"password\"");

WriteLiteral(" v-model=\"sendData.passWord\"");

WriteLiteral(" placeholder=\"登录密码\"");

// Limits the typed password to 18 characters in the browser only; checkLogin just requires it to
// be non-empty before posting.
WriteLiteral(" maxlength=\"18\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" style=\"width: 248px;border-bottom: none;padding-left: 0px;margin-left: 0;backgroun" +
"d: none\"");

WriteLiteral(" /></p>\r\n            <p");

WriteLiteral(" class=\"forget_password \"");

WriteLiteral("><a");

WriteLiteral(" href=\"/Account/Forgot\"");

WriteLiteral(" class=\"myfl\"");

WriteLiteral(">忘记密码？</a></p>\r\n            <p");

WriteLiteral(" class=\"forget_password \"");

WriteLiteral("><a");

WriteLiteral(" href=\"javascript:void(0);\"");

// This only changes sendData.loginType. Values already typed in either mode are kept, and
// checkLogin later posts all of them whatever the mode.
WriteLiteral(" v-on:click=\"sendData.loginType=2\"");

WriteLiteral(" class=\"myfr go_phone\"");

WriteLiteral(" style=\"color:#409EFF;\"");

WriteLiteral(">手机验证码登录</a></p>\r\n        </div>\r\n\r\n        <div");

WriteLiteral(" class=\"phonesand\"");

// The mobile number is entered without the +86 prefix. Eleven characters is what the client-side
// pattern accepts.
WriteLiteral(" v-if=\"sendData.loginType===2\"");

WriteLiteral(">\r\n            <p");

WriteLiteral(" style=\"border-bottom: 1px solid #ccc;width: 308px;margin-left: 20px;\"");

WriteLiteral(">\r\n                <span");

WriteLiteral(" style=\"color: #666666;font-size: 14px;vertical-align: top;border-right: 1px solid " +
"#ccc; width: 42px;margin-top: 14px;\"");

WriteLiteral(">+86</span>\r\n                <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" style=\"border: none;width: 150px;padding-left: 9px;margin-left: 0\"");

WriteLiteral(" name=\"phone\"");

WriteLiteral(" value=\"\"");

// Matches the 11-digit length that mobileSend's pattern checks.
WriteLiteral(" maxlength=\"11\"");

// Both mobileSend and checkLogin read sendData.mobile, and a login reply with code 2 empties it.
WriteLiteral(" v-model=\"sendData.mobile\"");

WriteLiteral(" placeholder=\"手机号\"");

WriteLiteral(" id=\"phone\"");

WriteLiteral(" />\r\n            </p>\r\n            <p");

WriteLiteral(" style=\"border-bottom:1px solid #ccc;width: 308px;margin-left: 20px;\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" v-model=\"sendData.picCode\"");

WriteLiteral(" placeholder=\"输入图像验证码\"");

WriteLiteral(" style=\"padding-left:0;width: 202px;border-bottom: none;margin-left: 0\"");

WriteLiteral(" name=\"captchaCode\"");

WriteLiteral(" id=\"imgcode\"");

// Six characters at most in the browser. mobileSend and checkLogin only require it to be
// non-empty, and the value is posted with the SMS request as well as with the login.
WriteLiteral(" maxlength=\"6\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n                <img");

WriteLiteral(" class=\"imgcodesrc\"");

WriteLiteral(" style=\"display: inline-block;cursor: pointer;\"");

// Bound to picCodeUrl, so a new timestamped URL from changePicCode is enough to reload the image.
WriteLiteral(" :src=\"picCodeUrl\"");

// changePicCode appends ?t= plus the current time in milliseconds to /home/piccode. Each click
// therefore gives a different URL, so the browser fetches a fresh image instead of reusing a
// cached one.
WriteLiteral(" v-on:click=\"changePicCode\"");

WriteLiteral(" title=\"看不清，点击换一张\"");

WriteLiteral(">\r\n            </p>\r\n            <p");

WriteLiteral(" style=\"border-bottom: 1px solid #ccc;width: 308px;margin-left: 20px;\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" v-model=\"sendData.smsCode\"");

// type tel does not restrict the field to digits; only maxlength limits it, to six characters.
WriteLiteral(" type=\"tel\"");

WriteLiteral(" placeholder=\"输入短信验证码\"");

WriteLiteral(" style=\"padding-left:0;width: 204px;border-bottom: none;margin-left: 0\"");

WriteLiteral(" id=\"code\"");

WriteLiteral(" name=\"code\"");

WriteLiteral(" maxlength=\"6\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n                <span");

// While smsBtnShow is false, only the countdown span is rendered, and it has no click handler, so
// no second send can start during the wait.
WriteLiteral(" v-if=\"smsBtnShow\"");

// mobileSend first tests sendData.mobile against /^[1][3-9][0-9]{9}$/, which needs a 1, then a
// digit from 3 to 9, then nine more digits. 13800000000 passes, 12800000000 fails on its second
// digit, and 1380000000 is one digit short. It then requires a non-empty picture code, and only
// then posts all of sendData to /Api/Common/GetSmsCode. On code 0 it stores 60 in the total cookie
// and starts remainTime. Any other code only shows result.msg and leaves the button active.
WriteLiteral(" v-on:click=\"mobileSend\"");

WriteLiteral(" class=\"getcode\"");

WriteLiteral(" style=\"color: #409EFF;font-size: 14px;vertical-align: top;margin-top: 14px;cursor" +
": pointer\"");

WriteLiteral(">获取短信验证码</span>\r\n                <span");

WriteLiteral(" v-if=\"!smsBtnShow\"");

WriteLiteral(" class=\"getcodedelaysand\"");

WriteLiteral(" style=\"color: #666;font-size: 14px;vertical-align: top;margin-top: 14px;cursor: p" +
"ointer\"");

// {{count}} holds the value read from the cookie before the decrement, so the first second after a
// send shows 60.
WriteLiteral("><em>{{count}}</em>秒后重发</span>\r\n            </p>\r\n            <p");

WriteLiteral(" class=\"forget_password clearfix\"");

WriteLiteral("><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"myfr go_passworld\"");

// Returns to password mode by setting loginType back to 1; the SMS fields keep their values.
WriteLiteral(" v-on:click=\"sendData.loginType=1\"");

WriteLiteral(" style=\"color: #409EFF;\"");

WriteLiteral(">密码登录</a></p>\r\n        </div>\r\n        <input");

// checkLogin checks only the fields of the current mode: userName and passWord for 1, and mobile,
// picCode and smsCode for 2. Any empty one shows a warning and stops. It then posts the whole
// sendData, including the other mode's fields and loginType, to /api/account/userlogin. Code 0
// shows result.msg and moves to /member/home. Code 1 empties the SMS code and code 2 empties the
// mobile before warning, so only that field needs retyping. Any other code only warns.
WriteLiteral(" v-on:click=\"checkLogin\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"submit_btn\"");

WriteLiteral(" value=\"立即登录\"");

WriteLiteral(" />\r\n        <p");

WriteLiteral(" class=\"entry_mode clearfix\"");

WriteLiteral(">\r\n            <span>没有账号？</span>\r\n            <a");

WriteLiteral(" href=\"/Account/RegType\"");

WriteLiteral(" style=\"color: #409EFF\"");

WriteLiteral(">\r\n                注册\r\n            </a>\r\n        </p>\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"login_bottom\"");

WriteLiteral(">Copright &nbsp;&nbsp;2019");

            
            #line 114 "..\..\Views\Shared\TempOne\_Login.cshtml"
                                   // Write HTML-encodes the configured site name, so markup stored
                                   // in the setting shows as text.
                                   Write(SysConfigsStatic.ConfigValue("sys_web_name"));

            
            #line default
            #line hidden
WriteLiteral(" &nbsp;&nbsp;");

            
            #line 114 "..\..\Views\Shared\TempOne\_Login.cshtml"
                                                                                 // Encoded in the same way as the site name.
                                                                                 Write(SysConfigsStatic.ConfigValue("sys_web_beian"));

            
            #line default
            #line hidden
// Closes the footer and opens the script tag for the cookie plugin, whose path Href resolves from
// the application root.
WriteLiteral(" &nbsp;&nbsp;版权所有</div>\r\n<script");

// jquery.cookie must load before the inline script, because created calls isTimeEnd, which reads
// the cookie straight away. The script also needs Vue, jQuery and a $message function to exist by
// then.
WriteAttribute("src", Tuple.Create(" src=\"", 4309), Tuple.Create("\"", 4348)
, Tuple.Create(Tuple.Create("", 4315), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/Public/jquery.cookie.js")
, 4315), false)
);

// data holds all page state. created runs isTimeEnd, which resumes the countdown when a total
// cookie from an earlier send is present and is not the string NaN or null. remainTime hides the
// send button and, every 1000 ms, copies the cookie into count, decrements it and writes it back.
// Traced from 60, the ticks show 60, 59 … 1. On the tick that shows 1 the value reaches 0, so the
// interval stops, the cookie is deleted with expires -1 and the button returns. Because the cookie
// is rewritten each second, a reload resumes from the remainder.
WriteLiteral("></script>\r\n<script>\r\n    new Vue({\r\n        el: \"#vueLogin\",\r\n        data: {\r\n            smsBtnShow: true,  // 初始启用按钮\r\n            count: \'\',   // 初始化次数\r\n            picCodeUrl: \"/home/piccode\",\r\n            sendData: { userName: \'\', passWord: \'\', mobile: \'\', picCode: \'\', smsCode: \'\', loginType" +
": 1 }\r\n        },\r\n        created: function () {\r\n            this.isTimeEnd();\r\n        },\r\n        methods: {\r\n            changePicCode: function () {\r\n                this.picCodeUrl = \"/home/piccode\" + \"?t=\" + (new Date()).getTime();\r\n            },\r\n            checkLogin: function () {\r\n                if (this.sendData.loginType == 1) {\r\n                    if (this.sendData.userName == \"\" || this.sendData.passWord == \"\") {\r\n    " +
"                    this.$message({ message: \'请填写用户名和密码！\', type: \'warning\', offset: 100 });\r\n" +
"                        return;\r\n                    }\r\n                }\r\n                if" +
" (this.sendData.loginType == 2) {\r\n                    if (this.sendData.mobile == \"\" ||" +
" this.sendData.picCode == \"\" || this.sendData.smsCode == \"\") {\r\n                        this" +
".$message({ message: \'请填写完整信息！\', type: \'warning\', offset: 100 });\r\n                   " +
"     return;\r\n                    }\r\n                }\r\n                var that = this;\r\n " +
"               $.ajax({\r\n                    url: \'/api/account/userlogin\',\r\n              " +
"      type: \'POST\',\r\n                    data: this.sendData,\r\n                    dataType:" +
" \'json\',\r\n                    success: function (result) {\r\n                        if (res" +
"ult.code == 0) {\r\n                            that.$message({ message: result.msg, offset: 100 })" +
";\r\n                            location.href = \"/member/home\";\r\n                        } else {" +
"\r\n                            if (result.code == 1) {\r\n                                that." +
"sendData.smsCode = \'\';\r\n                            }\r\n                            if (result.code" +
" == 2) {\r\n                                that.sendData.mobile = \'\';\r\n                       " +
"     }\r\n                            that.$message({ message: result.msg, type: \'warning\', offs" +
"et: 100 });\r\n                        }\r\n                    }\r\n                });\r\n       " +
"     },\r\n            mobileSend: function () {\r\n                var that = this;\r\n            " +
"    var phone = /^[1][3-9][0-9]{9}$/;\r\n                if (!phone.test(that.sendData.mo" +
"bile)) {\r\n                    that.$message({\r\n                        showClose: true, type" +
": \'error\',\r\n                        message: \'请输入正确的手机号\',\r\n                        offse" +
"t: 100\r\n                    });\r\n                    return false;\r\n                }\r\n      " +
"          if (this.sendData.picCode == \'\') {\r\n                    that.$message({\r\n           " +
"             showClose: true, type: \'error\',\r\n                        message: \'请填写图形验证" +
"码\',\r\n                        offset: 100\r\n                    });\r\n                    retu" +
"rn false;\r\n                }\r\n                $.ajax({\r\n                    url: \'/Api/Common" +
"/GetSmsCode\',\r\n                    type: \'Post\',\r\n                    data: that.sendData,\r\n   " +
"                 dataType: \'json\',\r\n                    success: function (result) {\r\n        " +
"                if (result.code == 0) {\r\n                            $.cookie(\"total\", 60);\r\n " +
"                           that.remainTime();\r\n                            that.$message({\r\n  " +
"                              showClose: true, type: \'success\',\r\n                              " +
"  message: \'验证码已发送\',\r\n                                offset: 100\r\n                      " +
"      });\r\n                        }\r\n                        else {\r\n                        " +
"    that.$message({\r\n                                showClose: true, type: \'error\',\r\n              " +
"                  message: result.msg,\r\n                                offset: 100\r\n         " +
"                   });\r\n                        }\r\n                    }\r\n                })" +
";\r\n            },\r\n            isTimeEnd: function () {\r\n                var that = this;\r\n " +
"               if ($.cookie(\"total\") != undefined && $.cookie(\"total\") != \'NaN\' && $.cookie(\"to" +
"tal\") != \'null\') {//cookie存在倒计时\r\n                    that.remainTime();\r\n                } " +
"else {\r\n                    that.smsBtnShow = true;\r\n                }\r\n            },\r\n    " +
"        remainTime: function () {\r\n                var that = this;\r\n                that.smsB" +
"tnShow = false;\r\n                var interval = setInterval(function () {\r\n                   " +
" var total = $.cookie(\"total\");\r\n                    that.count = total;\r\n                   " +
" total--;\r\n                    if (total == 0) {\r\n                        clearInterval(interval" +
");\r\n                        total = $.cookie(\"total\", total, { expires: -1 });\r\n                 " +
"       that.smsBtnShow = true;\r\n                    } else {\r\n                        $.cookie(\"" +
"total\", total);\r\n                    }\r\n\r\n                }, 1000);\r\n            }\r\n        }\r\n    " +
"})\r\n</script>");

        }
    }
}
#pragma warning restore 1591
