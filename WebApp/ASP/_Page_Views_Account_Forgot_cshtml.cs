#pragma warning disable 1591

namespace ASP
{
    using System;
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
    using CYMETIX.Core;
    using CYMETIX.DAL;
    using CYMETIX.ORM;
    using WebApp;
    
    #line 1 "..\..\Views\Account\Forgot.cshtml"
    using CYMETIX.Model;
    
    #line default
    #line hidden
    
    
    #line 2 "..\..\Views\Account\Forgot.cshtml"
    using WebApp;
    
    #line default
    #line hidden
    
    
    #line 3 "..\..\Views\Account\Forgot.cshtml"
    using CYMETIX.DAL;
    
    #line default
    #line hidden
    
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Account/Forgot.cshtml")]
    public partial class _Page_Views_Account_Forgot_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Page_Views_Account_Forgot_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
            
            #line 5 "..\..\Views\Account\Forgot.cshtml"
            ViewBag.Title = "找回密码";
            
            #line default
            #line hidden
WriteLiteral("\r\n");

DefineSection("style", () => {

WriteLiteral("\r\n\r\n    <link");

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" charset=\"utf-8\"");

WriteAttribute("href", Tuple.Create(" href=\"", 131), Tuple.Create("\"", 164)
            
            #line 12 "..\..\Views\Account\Forgot.cshtml"
, Tuple.Create(Tuple.Create("", 138), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Public/reset.css")
            
            #line default
            #line hidden
, 138), false)
);

WriteLiteral(">\r\n    <link");

WriteAttribute("href", Tuple.Create(" href=\"", 177), Tuple.Create("\"", 210)
            
            #line 13 "..\..\Views\Account\Forgot.cshtml"
 , Tuple.Create(Tuple.Create("", 184), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Public/login.css")
            
            #line default
            #line hidden
, 184), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" />\r\n\r\n");

});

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

WriteAttribute("src", Tuple.Create(" src=\"", 399), Tuple.Create("\"", 450)
            
            #line 19 "..\..\Views\Account\Forgot.cshtml"
             , Tuple.Create(Tuple.Create("", 405), Tuple.Create<System.Object, System.Int32>(SysConfigsStatic.ConfigValue("sys_web_logo")
            
            #line default
            #line hidden
, 405), false)
);

WriteLiteral(" /></a>\r\n                <span>找回密码</span>\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"myfr\"");

WriteLiteral(">\r\n                <a");

WriteLiteral(" href=\"/\"");

WriteLiteral(">返回首页</a>\r\n                <span></span>\r\n                <a");

WriteLiteral(" href=\"/help/index\"");

WriteLiteral(" class=\"collection_web\"");

WriteLiteral(">帮助中心</a>\r\n                <span></span>\r\n                <a");

WriteLiteral(" href=\"/Account/Login\"");

WriteLiteral(">已有账户，直接<em>登录</em></a>\r\n            </div>\r\n        </div>\r\n    </div>\r\n\r\n<" +
"div");

WriteLiteral(" class=\"retrieve_a_content\"");

WriteLiteral(">\n\t\t\n\t\t\t<!--找回密码第二个页面的内容结构-->\n\t\t\t<div");

WriteLiteral(" class=\"retrieve_b_center\"");

WriteLiteral(">\n\t\t\t\t<ul>\n\t\t\t\t\t<li");

WriteLiteral(" class=\"retrieve_a_centera\"");

WriteLiteral(">\n                        <span>输入手机号</span>\n                        <input");

WriteLiteral(" type=\"text\"");

WriteLiteral("  v-model=\"sendData.mobile\"");

WriteLiteral(" placeholder=\"请填写注册的手机号\"");

WriteLiteral(" maxlength=\"11\"");

WriteLiteral(">\n                    </li>\n                    <li");

WriteLiteral(" class=\"retrieve_a_centera\"");

WriteLiteral(">\n                        <span>图像验证码</span>\n                        <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" v-model=\"sendData.picCode\"");

WriteLiteral(" placeholder=\"请输入图像验证码\"");

WriteLiteral(" id=\"\"");

WriteLiteral(">\n                        <img");

WriteLiteral(" class=\"imgcodesrc\"");

WriteLiteral(" style=\"display: inline-block;cursor: pointer;\"");

WriteLiteral(" :src=\"picCodeUrl\"");

WriteLiteral(" v-on:click=\"changePicCode\"");

WriteLiteral(" title=\"看不清，点击换一张\"");

WriteLiteral(">\n                    </li>\n\t\t\t\t\t<li");

WriteLiteral(" class=\"retrieve_a_centera\"");

WriteLiteral(">\n\t\t\t\t\t\t<span>短信验证码</span><input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" placeholder=\"请输入手机短信验证码\"");

WriteLiteral("  v-model=\"sendData.smsCode\"");

WriteLiteral(" maxlength=\"6\"");

WriteLiteral(">\n                        <div");

WriteLiteral(" class=\"retrieve_b_text\"");

WriteLiteral(">\n                            <span");

WriteLiteral(" v-if=\"smsBtnShow\"");

WriteLiteral(" v-on:click=\"mobileSend\"");

WriteLiteral(" style=\"cursor:pointer;z-index: 2\"");

WriteLiteral(">短信获取</span>\n                            <em");

WriteLiteral(" v-if=\"!smsBtnShow\"");

WriteLiteral(" style=\"text-align: center;\"");

WriteLiteral("><i");

WriteLiteral(" id=\"note_time\"");

WriteLiteral(" style=\"line-height: 42px;height: 42px;position: relative;top: -1px;\"");

WriteLiteral(">{{count}}</i>秒后重发</em>\n                        </div>\n\t\t\t\t\t</li>\n                    <li");

WriteLiteral(" class=\"retrieve_a_centera\"");

WriteLiteral(">\n                        <span>设置新密码</span>\n                        <input");

WriteLiteral(" type=\"password\"");

WriteLiteral(" placeholder=\"请填写新密码\"");

WriteLiteral(" v-model=\"sendData.passWord\"");

WriteLiteral(" maxlength=\"18\"");

WriteLiteral(">\n                    </li>\n                    <li");

WriteLiteral(" class=\"retrieve_a_centera\"");

WriteLiteral(">\n                        <span>确认密码</span>\n                        <input");

WriteLiteral(" type=\"password\"");

WriteLiteral(" placeholder=\"请输入确认密码\"");

WriteLiteral(" v-model=\"confirmPassword\"");

WriteLiteral("  maxlength=\"18\"");

WriteLiteral(">\n                    </li>\n\t\t\t\t\t<li");

WriteLiteral(" class=\"retrieve_a_centerb\"");

WriteLiteral(">\n\t\t\t\t\t\t<a");

WriteLiteral(" href=\"javascript:void(0)\"");

WriteLiteral(" style=\"background: rgb(255, 54, 111) none repeat scroll 0% 0%; cursor: pointer;\"");

WriteLiteral(" v-on:click=\"resetPassword\"");

WriteLiteral(">确定</a>\n\t\t\t\t\t</li>\n\t\t\t\t</ul>\n\t\t\t</div>\n\t\t</div>\n\n    </div>\n<script");

WriteAttribute("src", Tuple.Create(" src=\"", 2800), Tuple.Create("\"", 2839)
            
            #line 103 "..\..\Views\Account\Forgot.cshtml"
, Tuple.Create(Tuple.Create("", 2806), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/Public/jquery.cookie.js")
            
            #line default
            #line hidden
, 2806), false)
);

WriteLiteral("></script>\n\n<script>\r\n    new Vue({\r\n        el: \"#vueReg\",\r\n        data: {\r\n" +
"            confirmPassword:\'\',\r\n            checkMobile: true,\r\n            smsBtnShow: true,  // 初始启用按钮\r\n  " +
"          count: \'\',   // 初始化次数\r\n            picCodeUrl: \"/home/piccode\",\r\n       " +
"     sendData: { passWord: \'\', mobile: \'\',  picCode: \'\', smsCode: \'\'}\r\n        },\r\n   " +
"     created: function () {\r\n            this.isTimeEnd();\r\n        },\r\n        me" +
"thods: {\r\n            changePicCode: function () {\r\n                this.picCodeUrl =" +
" \"/home/piccode\" + \"?t=\" + (new Date()).getTime();\r\n            },\r\n            " +
"resetPassword: function () {\r\n                if (this.checkMobile && this.sendData.mo" +
"bile == \"\") {\r\n                    this.$message({ message: \'请输入注册手机号！\', type: \'w" +
"arning\', offset: 100 });\r\n                    return;\r\n                }\r\n        " +
"        if (this.checkMobile && this.sendData.mobile != \"\") {\r\n                  " +
"  var phone = /^[1][3-9][0-9]{9}$/;\r\n                    if (!phone.test(th" +
"is.sendData.mobile)) {\r\n                         this.$message({ message: \'请输入正确的手机" +
"号！\', type: \'warning\', offset: 100 });\r\n                        return false;\r\n      " +
"              }\r\n                }\r\n                if (this.checkMobile && this.sendD" +
"ata.smsCode == \"\") {\r\n                    this.$message({ message: \'请输入短信验证码！\', type:" +
" \'warning\', offset: 100 });\r\n                    return;\r\n                }\r\n     " +
"           if (this.sendData.passWord == \"\") {\r\n                    this.$message({" +
" message: \'请填写登录密码！\', type: \'warning\', offset: 100 });\r\n                    ret" +
"urn;\r\n                }\r\n                if (this.sendData.passWord.length <6||this" +
".sendData.passWord.length>18) {\n                    this.$message({ message: \'密码长度应" +
"在6至18位之间！\', type: \'error\', offset: 45 });\n                    return;\n           " +
"     }\r\n                if (this.sendData.passWord != this.confirmPassword) {\r\n      " +
"              this.$message({ message: \'两次输入密码不一致！\', type: \'warning\', offset: 100 " +
"});\r\n                    return;\r\n                }\r\n                var that = thi" +
"s;\r\n                $.ajax({\r\n                    url: \'/api/account/ForgotPassWord\'" +
",\r\n                    type: \'POST\',\r\n                    data: this.sendData,\r\n     " +
"               dataType: \'json\',\r\n                    success: function (result) {\r\n  " +
"                      if (result.code == 0) {\r\n                            that.$messag" +
"e({\r\n                                showClose: true, type: \'success\',offset:100,\r\n      " +
"                          message: result.msg,\r\n                                onClose" +
": function () {\r\n                                    location.href = \"/Account/login\";\r\n " +
"                               }\r\n                            });\r\n                 " +
"       } else {\r\n                            if (result.code == 1) {\r\n                " +
"                that.sendData.smsCode = \'\';\r\n                            }\r\n             " +
"               if (result.code == 2) {\r\n                                that.sendData." +
"mobile = \'\';\r\n                            }\r\n                            that.$message({ " +
"message: result.msg, type: \'warning\', offset: 100 });\r\n                        }\r\n   " +
"                 }\r\n                });\r\n            },\r\n            mobileSend: funct" +
"ion () {\r\n                var that = this;\r\n                var phone = /^[1][3-9" +
"][0-9]{9}$/;\r\n                if (!phone.test(that.sendData.mobile)) {\r\n            " +
"        that.$message({\r\n                        showClose: true, type: \'error\',\r\n    " +
"                    message: \'请输入正确的手机号\',\r\n                        offset: 100\r\n     " +
"               });\r\n                    return false;\r\n                }\r\n               " +
" if (this.sendData.picCode == \'\') {\r\n                    that.$message({\r\n            " +
"            showClose: true, type: \'error\',\r\n                        message: \'请填写图形" +
"验证码\',\r\n                        offset: 100\r\n                    });\r\n                    r" +
"eturn false;\r\n                }\r\n                $.ajax({\r\n                    url:" +
" \'/Api/Common/GetSmsCode\',\r\n                    type: \'Post\',\r\n                    data" +
": that.sendData,\r\n                    dataType: \'json\',\r\n                    success:" +
" function (result) {\r\n                        if (result.code == 0) {\r\n                " +
"            $.cookie(\"total\", 60);\r\n                            that.remainTime();\r\n   " +
"                         that.$message({\r\n                                showClose: tr" +
"ue, type: \'success\',\r\n                                message: \'验证码已发送\',\r\n            " +
"                    offset: 100\r\n                            });\r\n                      " +
"  }\r\n                        else {\r\n                            that.$message({\r\n     " +
"                           showClose: true, type: \'error\',\r\n                            " +
"    message: result.msg,\r\n                                offset: 100\r\n                  " +
"          });\r\n                        }\r\n                    }\r\n                });\r" +
"\n            },\r\n            isTimeEnd: function () {\r\n                var that = this;" +
"\r\n                if ($.cookie(\"total\") != undefined && $.cookie(\"total\") != \'NaN\' && " +
"$.cookie(\"total\") != \'null\') {//cookie存在倒计时\r\n                    that.remainTime()" +
";\r\n                } else {\r\n                    that.smsBtnShow = true;\r\n             " +
"   }\r\n            },\r\n            remainTime: function () {\r\n                var tha" +
"t = this;\r\n                that.smsBtnShow = false;\r\n                var interval = se" +
"tInterval(function () {\r\n                    var total = $.cookie(\"total\");\r\n         " +
"           that.count = total;\r\n                    total--;\r\n                    if (t" +
"otal == 0) {\r\n                        clearInterval(interval);\r\n                       " +
" total = $.cookie(\"total\", total, { expires: -1 });\r\n                        that.smsBt" +
"nShow = true;\r\n                    } else {\r\n                        $.cookie(\"total\", tot" +
"al);\r\n                    }\r\n\r\n                }, 1000);\r\n            }\r\n        }\r\n " +
"   })\r\n</script>");

        }
    }
}
#pragma warning restore 1591
