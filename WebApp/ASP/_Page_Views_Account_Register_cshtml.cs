/*
 * Renders the account registration page as HTML plus an inline Vue app. Execute writes the markup
 * in document order. It first registers a "style" section holding two stylesheet links. It then
 * writes the form bound to the Vue instance on #vueReg. Last comes a script whose initial data is
 * filled from ViewBag (CheckMobile, NeedQQ, RoleType) and from the query-string value under key i.
 * In the browser that script validates the fields, requests an SMS code from
 * /Api/Common/GetSmsCode with a cookie-driven 60-second resend countdown, and posts the form to
 * /api/account/UserReg.
 */
namespace ASP
{
    #line 1 "d:\privilor\src\WebApp\Views\Account\Register.cshtml"
    using CYMETIX.DAL;
    
    #line default
    #line hidden
    using System;
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 2 "d:\privilor\src\WebApp\Views\Account\Register.cshtml"
    using CYMETIX.Core.Common;
    
    #line default
    #line hidden
    
    #line 3 "d:\privilor\src\WebApp\Views\Account\Register.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "d:\privilor\src\WebApp\Views\Account\Register.cshtml"
    
    #line default
    #line hidden
    
    /// <summary>
    /// Page type for the virtual path ~/Views/Account/Register.cshtml; the dynamic model is not
    /// read, and server-side inputs come through ViewBag, SysConfigsStatic.ConfigValue and
    /// EKRequest.GetQueryString.
    /// </summary>
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Account/Register.cshtml")]
    public class _Page_Views_Account_Register_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Page_Views_Account_Register_cshtml()
        {
        }
        /// <summary>
        /// Typed access to the running application object; the cast throws InvalidCastException if
        /// Context.ApplicationInstance is not a global_asax.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the whole page in one pass, so the action must have set the ViewBag values read
        /// below before this runs, and the #vueReg markup is written before the script that mounts
        /// on it.
        /// </summary>
        public override void Execute()
        {
            
            #line 6 "d:\privilor\src\WebApp\Views\Account\Register.cshtml"
  
                // Set before any output so a layout reading ViewBag.Title sees it; the text means
                // "site registration".
                ViewBag.Title = "网站注册";

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 12 "d:\privilor\src\WebApp\Views\Account\Register.cshtml"
  
    // Registers the "style" section as a delegate; its links are written where a layout renders
    // that section, not at this point in the output.
    DefineSection("style", () =>
    {

WriteLiteral("\r\n\r\n    <link");

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" charset=\"utf-8\"");

// Href resolves the ~ path against the application root, so the link still works when the site
// runs under a virtual directory.
WriteAttribute("href", Tuple.Create(" href=\"", 131), Tuple.Create("\"", 164)
, Tuple.Create(Tuple.Create("", 138), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Public/reset.css")
, 138), false)
);

WriteLiteral(">");


        WriteLiteral("\r\n    <link");

WriteAttribute("href", Tuple.Create(" href=\"", 177), Tuple.Create("\"", 210)
, Tuple.Create(Tuple.Create("", 184), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Public/login.css")
, 184), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" />\r\n\r\n");

});

            
            #line default
            #line hidden
// Mount point of the Vue instance (el: "#vueReg"); inside it, {{...}}, v-model, v-if and :class
// are evaluated in the browser, not on the server.
WriteLiteral("<div");

WriteLiteral(" id=\"vueReg\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"login_header\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"header_center clearfix\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"myfl\"");

WriteLiteral(">\r\n                <a");

WriteLiteral(" href=\"/\"");

WriteLiteral("><img");

// The logo URL is the configured value under sys_web_logo, HTML-attribute-encoded by
// WriteAttribute.
WriteAttribute("src", Tuple.Create(" src=\"", 399), Tuple.Create("\"", 450)
, Tuple.Create(Tuple.Create("", 405), Tuple.Create<System.Object, System.Int32>(SysConfigsStatic.ConfigValue("sys_web_logo")
, 405), false)
);

// roleName starts empty and is set in created(), so this heading reads "试客注册" for roleType 1 and
// "商家注册" for any other role.
WriteLiteral(" /></a>\r\n                <span>{{roleName}}注册</span>\r\n            </div>\r\n    " +
"        <div");

WriteLiteral(" class=\"myfr\"");

WriteLiteral(">\r\n                <a");

WriteLiteral(" href=\"/\"");

WriteLiteral(">返回首页</a>\r\n                <span></span>\r\n                <a");

WriteLiteral(" href=\"/help/index\"");

WriteLiteral(" class=\"collection_web\"");

WriteLiteral(">帮助中心</a>\r\n                <span></span>\r\n                <a");

WriteLiteral(" href=\"/Account/Login\"");

WriteLiteral(">已有账户，直接<em>登录</em></a>\r\n            </div>\r\n     ");

WriteLiteral("   </div>\r\n    </div>\r\n\r\n    <div");

WriteLiteral(" :class=\"bgClass\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"login_box myfr\"");

WriteLiteral(" style=\"height:470px\"");

WriteLiteral(">\r\n            <p");

WriteLiteral(" class=\"tabchange clearfix\"");

WriteLiteral(">\r\n                <span");

WriteLiteral(" class=\"myfl bor_bottom\"");

WriteLiteral(">{{roleName}}注册</span>\r\n            </p>\r\n            <div");

WriteLiteral(" class=\"regsand\"");

WriteLiteral(">\r\n                <p");

WriteLiteral(" style=\"border-bottom: 1px solid #ccc;width: 308px;margin-left: 20px;\"");

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"el-icon-user-solid\"");

WriteLiteral(" style=\"color:#ccc;\"");

WriteLiteral("></i><input");

// Username field; checkRegister requires 4 to 16 letters, digits, underscores or hyphens.
WriteLiteral(" v-model=\"sendData.loginName\"");

WriteLiteral(" maxlength=\"16\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" placeholder=\"请输入4-16位用户名\"");

WriteLiteral(" style=\"padding-left:5px;width: 204px;border-bottom: none;margin-left: 0\"");

WriteLiteral(" maxlength=\"20\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n                </p>\r\n                <p");

WriteLiteral(" style=\"border-bottom: 1px solid #ccc;width: 308px;margin-left: 20px;\"");

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"el-icon-lock\"");

WriteLiteral(" style=\"color:#ccc;\"");

WriteLiteral("></i><input");

WriteLiteral(" id=\"password\"");

WriteLiteral(" v-model=\"sendData.passWord\"");

WriteLiteral(" maxlength=\"18\"");

WriteLiteral(" type=\"password\"");

WriteLiteral(" placeholder=\"请输入6-18位密码\"");

WriteLiteral(" style=\"padding-left:5px;width: 204px;border-bottom: none;margin-left: 0\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n                </p>\r\n                <p");

WriteLiteral(" style=\"border-bottom: 1px solid #ccc;width: 308px;margin-left: 20px;\"");

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"el-icon-lock\"");

WriteLiteral(" style=\"color:#ccc;\"");

WriteLiteral("></i><input");

WriteLiteral(" id=\"password\"");

WriteLiteral(" v-model=\"confirmPassword\"");

WriteLiteral(" maxlength=\"18\"");

WriteLiteral(" type=\"password\"");

WriteLiteral(" placeholder=\"请输入确认密码\"");

WriteLiteral(" style=\"padding-left:5px;width: 204px;border-bottom: none;margin-left: 0\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n                </p>\r\n");

WriteLiteral("                <p");

// Rendered only when checkMobile is true, the same flag that gates the mobile and SMS-code checks
// in checkRegister; +86 is fixed text and is not part of sendData.mobile.
WriteLiteral(" v-if=\"checkMobile\"");

WriteLiteral(" style=\"border-bottom: 1px solid #ccc;width: 308px;margin-left: 20px;\"");

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"el-icon-mobile\"");

WriteLiteral(" style=\"color:#ccc;\"");

WriteLiteral("></i><span");

WriteLiteral(" style=\"color: #666666;font-size: 14px;vertical-align: top;border-right: 1px " +
"solid #ccc; width: 42px;margin-top: 14px;padding-left:5px;\"");

WriteLiteral(">+86</span>\r\n                    <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" style=\"border: none;width: 150px;padding-left: 9px;margin-left: 0\"");

WriteLiteral(" name=\"phone\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" maxlength=\"11\"");

WriteLiteral(" v-model=\"sendData.mobile\"");

WriteLiteral(" placeholder=\"请输入手机号\"");

WriteLiteral(" id=\"phone\"");

WriteLiteral(" />\r\n                </p>\r\n");

WriteLiteral("                <p");

WriteLiteral(" style=\"border-bottom:1px solid #ccc;width: 308px;margin-left: 20px;\"");

WriteLiteral(">\r\n                    <input");

WriteLiteral(" type=\"text\"");

// picCode reaches the server with both the SMS request and the registration post, since each sends
// the whole sendData object.
WriteLiteral(" v-model=\"sendData.picCode\"");

WriteLiteral(" placeholder=\"输入图像验证码\"");

WriteLiteral(" style=\"padding-left:0px;width: 202px;border-bottom: none;margin-left: 0\"");

WriteLiteral(" name=\"captchaCode\"");

WriteLiteral(" id=\"imgcode\"");

WriteLiteral(" maxlength=\"6\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n                    <img");

WriteLiteral(" class=\"imgcodesrc\"");

WriteLiteral(" style=\"display: inline-block;cursor: pointer;\"");

// changePicCode appends ?t= plus the current millisecond time to /home/piccode, so each click
// yields a new URL and the browser fetches a fresh image rather than a cached one.
WriteLiteral(" :src=\"picCodeUrl\"");

WriteLiteral(" v-on:click=\"changePicCode\"");

WriteLiteral(" title=\"看不清，点击换一张\"");

WriteLiteral(">\r\n                </p>\r\n");

WriteLiteral("                <p");

WriteLiteral("  v-if=\"checkMobile\"");

WriteLiteral(" style=\"border-bottom: 1px solid #ccc;width: 308px;margin-left: 20px;\"");

WriteLiteral(">\r\n                    <input");

WriteLiteral(" v-model=\"sendData.smsCode\"");

WriteLiteral(" type=\"tel\"");

WriteLiteral(" placeholder=\"输入短信验证码\"");

WriteLiteral(" style=\"padding-left:0px;width: 204px;border-bottom: none;margin-left: 0\"");

WriteLiteral(" id=\"code\"");

WriteLiteral(" name=\"code\"");

WriteLiteral(" maxlength=\"6\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n                    <span");

// mobileSend checks the mobile pattern and that picCode is non-empty, then posts sendData to
// /Api/Common/GetSmsCode; on code 0 it stores 60 in the total cookie and starts remainTime.
WriteLiteral(" v-if=\"smsBtnShow\"");

WriteLiteral(" v-on:click=\"mobileSend\"");

WriteLiteral(" class=\"getcode\"");

WriteLiteral(" style=\"color: #409EFF;font-size: 14px;vertical-align: top;margin-top:" +
" 14px;cursor: pointer\"");

WriteLiteral(">获取短信验证码</span>\r\n                    <span");

// Shown in place of the send link while smsBtnShow is false, which is while remainTime's countdown
// runs.
WriteLiteral(" v-if=\"!smsBtnShow\"");

WriteLiteral(" class=\"getcodedelaysand\"");

WriteLiteral(" style=\"color: #666;font-size: 14px;vertical-align: top;margin-top: 14px;c" +
"ursor: pointer\"");

// remainTime ticks each second: it shows the cookie value, decrements it and writes it back.
// Starting from 60, the display runs 60 down to 1. On the tick where the value reaches 0, the
// interval stops, the cookie is deleted with expires -1 and the send link returns, giving 60 ticks
// in all.
WriteLiteral("><em>{{count}}</em>秒后重发</span>\r\n                </p>\r\n                <p");

WriteLiteral(" v-if=\"needQQ\"");

WriteLiteral(" style=\"border-bottom: 1px solid #ccc;width: 308px;margin-left: 20px;\"");

WriteLiteral(">\r\n                    <input");

WriteLiteral(" v-model=\"sendData.qq\"");

WriteLiteral(" type=\"tel\"");

WriteLiteral(" placeholder=\"请输入QQ号\"");

WriteLiteral(" style=\"padding-left:0px;width: 204px;border-bottom: none;margin-left: 0\"");

WriteLiteral(" maxlength=\"20\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n                </p>\r\n            </div>\r\n            <" +
"input");

// The button has type button, so the browser submits nothing itself; registration happens only
// through checkRegister's ajax post.
WriteLiteral(" v-on:click=\"checkRegister\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"submit_btn\"");

WriteLiteral(" value=\"注册\"");

WriteLiteral(" />\r\n            <p");

WriteLiteral(" class=\"entry_mode clearfix\"");

WriteLiteral(">\r\n                <span>已有帐号请</span>\r\n                <a");

WriteLiteral(" href=\"/account/login\"");

WriteLiteral(" style=\"color: #409EFF\"");

WriteLiteral(">\r\n                    登录\r\n                </a>\r\n            </p>\r\n" +
"        </div>\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"login_bottom\"");

WriteLiteral(">Copright &nbsp;&nbsp;2019");

            
            #line 183 "d:\privilor\src\WebApp\Views\Account\Register.cshtml"
                                        // Footer text comes from the configured values under
                                        // sys_web_name and sys_web_beian; Write HTML-encodes them.
                                        Write(SysConfigsStatic.ConfigValue("sys_web_name"));

            
            #line default
            #line hidden
WriteLiteral(" &nbsp;&nbsp;");

            
            #line 183 "d:\privilor\src\WebApp\Views\Account\Register.cshtml"
                                                                                     Write(SysConfigsStatic.ConfigValue("sys_web_beian"));

            
            #line default
            #line hidden
WriteLiteral(" &nbsp;&nbsp;版权所有</div>\r\n<script");

// jquery.cookie has to load before the inline script, because isTimeEnd, mobileSend and remainTime
// call $.cookie.
WriteAttribute("src", Tuple.Create(" src=\"", 4840), Tuple.Create("\"", 4879)
, Tuple.Create(Tuple.Create("", 4846), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/Public/jquery.cookie.js")
, 4846), false)
);

WriteLiteral("></script>\r\n<script>\r\n    new Vue({\r\n        el: \"#vueReg\",\r\n        data: {\r\n   " +
"         checkMobile: ");

            
            #line 221 "d:\privilor\src\WebApp\Views\Account\Register.cshtml"
                    // ViewBag.CheckMobile and ViewBag.NeedQQ are written unquoted, so their string
                    // forms become the JavaScript expressions for checkMobile and needQQ.
                    Write(ViewBag.CheckMobile);

            
            #line default
            #line hidden
WriteLiteral(",\r\n            needQQ:");

            
            #line 222 "d:\privilor\src\WebApp\Views\Account\Register.cshtml"
              Write(ViewBag.NeedQQ);

            
            #line default
            #line hidden
WriteLiteral(",\r\n            confirmPassword:\'\',\r\n            bgClass:\'login_content bg2 clear" +
"fix\',\r\n            roleName:\'\',\r\n            smsBtnShow: true,  // 初始启用按钮\r\n   " +
"         count: \'\',   // 初始化次数\r\n            picCodeUrl: \"/home/piccode\",\r\n      " +
"      sendData: { roleType:");

            
            #line 230 "d:\privilor\src\WebApp\Views\Account\Register.cshtml"
                            // roleType is written unquoted, so it arrives as a number; created()
                            // compares it with == 1 to choose the role text and background class
                            // (bg2 for 1, bg3 otherwise).
                            Write(ViewBag.RoleType);

            
            #line default
            #line hidden
WriteLiteral(", loginName: \'\', passWord: \'\', mobile: \'\', qq:\'\', picCode: \'\', smsCode: \'\',refere" +
"eCode:\'");

            
            #line 230 "d:\privilor\src\WebApp\Views\Account\Register.cshtml"
                                                                                                       // The referee code is the query value under key i.
                                                                                                       // JavaScriptStringEncode escapes quotes, backslashes
                                                                                                       // and control characters, and Html.Raw prevents a
                                                                                                       // second HTML encoding. Together they keep the value
                                                                                                       // inside the single-quoted literal.
                                                                                                       Write(Html.Raw(HttpUtility.JavaScriptStringEncode(EKRequest.GetQueryString("i"))));

            
            #line default
            #line hidden
// created() calls isTimeEnd first, which resumes the countdown when a total cookie survives from
// an earlier load, so a reload does not re-enable the send link early. checkRegister stops at the
// first failing rule: username present, then the username pattern ("ab_1" passes, "abc" is too
// short), password present, length 6 to 18, and confirmation equal.
WriteLiteral(@"'}
        },
        created: function () {
            this.isTimeEnd();
            if (this.sendData.roleType == 1) {
                this.bgClass = ""login_content bg2 clearfix"";
                this.roleName = ""试客"";
            }
            else {
                this.bgClass = ""login_content bg3 clearfix"";
                this.roleName = ""商家"";
            }
        },
        methods: {
            changePicCode: function () {
                this.picCodeUrl = ""/home/piccode"" + ""?t="" + (new Date()).getTime();
            },
            checkRegister: function () {
                if (this.sendData.loginName == """") {
                    this.$message({ message: '请填写登录用户名！', type: 'warning', offset: 100 });
                    return;
                }
                var uPattern = /^[a-zA-Z0-9_-]{4,16}$/;
                if (!uPattern.test(this.sendData.loginName)) {
                    this.$message({ message: '用户名只能是4-16位的字母、数字、下划线！', type: 'warning', offset: 100 });
                    return;
                }
                if (this.sendData.passWord == """") {
                    this.$message({ message: '请填写登录密码！', type: 'warning', offset: 100 });
                    return;
                }
                if (this.sendData.passWord.length <6||this.sendData.passWord.length>18) {
                    this.$message({ message: '密码长度应在6至18位之间！', type: 'error', offset: 45 });
                    return;
                }
                if (this.sendData.passWord != this.confirmPassword) {
  ");

// These rules apply only to enabled fields. With checkMobile, the mobile must be present and match
// 1[3-9] plus nine digits (eleven digits in all, so a value starting 12 fails), and an SMS code
// must be entered. With needQQ, a QQ number must be present.
WriteLiteral(@"                  this.$message({ message: '两次输入密码不一致！', type: 'warning', offset: 100 });
                    return;
                }
                if (this.checkMobile && this.sendData.mobile == """") {
                    this.$message({ message: '请输入注册手机号！', type: 'warning', offset: 100 });
                    return;
                }
                if (this.checkMobile && this.sendData.mobile != """") {
                    var phone = /^[1][3-9][0-9]{9}$/;
                    if (!phone.test(this.sendData.mobile)) {
                         this.$message({ message: '请输入正确的手机号！', type: 'warning', offset: 100 });
                        return false;
                    }
                }
                if (this.checkMobile && this.sendData.smsCode == """") {
                    this.$message({ message: '请输入短信验证码！', type: 'warning', offset: 100 });
                    return;
                }
                if (this.needQQ && this.sendData.qq == """") {
                    this.$message({ message: '请输入常用QQ号！', type: 'warning', offset: 100 });
                    return;
                }
   ");

// QQ must be 5 to 10 digits not starting with 0 (12345 passes, 01234 fails). On success (code 0)
// the message shows and the page moves to /member/home. Code 1 clears the SMS code, code 2 clears
// the mobile, and every nonzero code shows result.msg as a warning.
WriteLiteral(@"             if (this.needQQ && this.sendData.qq != """") {
                    var qqPattern = /^[1-9]\d{4,9}$/;
                    if (!qqPattern.test(this.sendData.qq)) {
                        this.$message({ message: '请输入正确的QQ号！', type: 'warning', offset: 100 });
                        return;
                    }
                }
                var that = this;
                $.ajax({
                    url: '/api/account/UserReg',
                    type: 'POST',
                    data: this.sendData,
                    dataType: 'json',
                    success: function (result) {
                        if (result.code == 0) {
                            that.$message({ message: result.msg, offset: 100 });
                            location.href = ""/member/home"";
                        } else {
                            if (result.code == 1) {
                                that.sendData.smsCode = '';
                            }
                            if (result.code == 2) {
                                that.sendData.mobile = '';
                            }
                            that.$message({ message: result.msg, type: 'warning', offset: 100 });
                        }
                    }
                });
            },
            mobileSend: function () {
                var that = this;
                var phone = /^[1][3-9][0-9]{9}$/;
                if (!phone.test(that.sendData.mobile)) {
                    that.$message({
                        showClose: true, type: 'error',
                        message: '请输入正确的手机号',
                        offset: 100
                    });
                    return false;
                }
                if (this.sendData.picCode == '') {
                    that.$message({
                        showClose: true, type: 'error',
                        message: '请填写图形验证码',
                        offset: 100
                    });
                    return false;
                }
                $.ajax({
                    url: '/Api/Common/GetSmsCode',
                    type: 'Post',
                    data: that.sendData,
                    dataType: 'json',
                    success: function (result) {
                        if (result.code == 0) {
                            $.cookie(""total"", 60);
                            that.remainTime();
                            that.$message({
                                showClose: true, type: 'success',
                                message: '验证码已发送',
                                offset: 100
                            });
                        }
                        else {
                            that.$message({
                                showClose: true, type: 'error',
                                message: result.msg,
                                offset: 100
                            });
                        }
                    }
                });
            },
            isTimeEnd: function () {
                var that = this;
                if ($.cookie(""total"") != undefined && $.cookie(""total"") != 'NaN' && $.cookie(""total"") != 'null') {//cookie存在倒计时
                    that.remainTime();
                } else {
                    that.smsBtnShow = true;
                }
            },
            remainTime: function () {
                var that = this;
                that.smsBtnShow = false;
                var interval = setInterval(function () {
                    var total = $.cookie(""total"");
                    that.count = total;
                    total--;
                    if (total == 0) {
                        clearInterval(interval);
                        total = $.cookie(""total"", total, { expires: -1 });
                        that.smsBtnShow = true;
                    } else {
                        $.cookie(""total"", total);
                    }

                }, 1000);
            }
        }
    })
");

// Cookies come back as strings, which is why isTimeEnd compares against 'NaN' and 'null'; the
// decrement in remainTime turns the string into a number before the comparison with 0.
WriteLiteral("</script>");

        }
    }
}
#pragma warning restore 1591
