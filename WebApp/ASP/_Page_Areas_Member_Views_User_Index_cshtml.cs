/*
 * Renders the member "basic user information" page as a Vue form for the head picture, login name,
 * QQ number and email. The view model's four values are JavaScript-encoded into a script block as
 * the form's starting data. Client code validates the form and posts it to /Api/User/UpdataInfo. A
 * save button locked during the request and a reset button manage re-submission. Page CSS and
 * script go into the named "style" and "script" sections, not the body.
 */
#pragma warning disable 1591

namespace ASP
{
    #line hidden
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 1 "..\..\Areas\Member\Views\User\Index.cshtml"
    using CYMETIX.Model;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Areas\Member\Views\User\Index.cshtml"
    using CYMETIX.Core;
    
    #line default
    #line hidden
    
    /// <summary>
    /// The virtual path ties this class to its view location, so the MVC view engine can find and
    /// run it for the User Index view. The model type is UserInfoModel.
    /// </summary>
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Member/Views/User/Index.cshtml")]
    public class _Page_Areas_Member_Views_User_Index_cshtml : System.Web.Mvc.WebViewPage<UserInfoModel>
    {
        public _Page_Areas_Member_Views_User_Index_cshtml()
        {
        }
        /// <summary>
        /// Makes a value safe inside a single-quoted JavaScript literal. JavaScriptStringEncode
        /// escapes quotes, backslashes and control characters, so O'Brien becomes O\'Brien and
        /// cannot close the literal early. Null is turned into "" first. The result is wrapped in
        /// HtmlString so Write does not also HTML-encode it, which would leave entities such as
        /// &amp;amp; inside the script text.
        /// </summary>
        private static IHtmlString JsString(string value)
        {
            return new HtmlString(HttpUtility.JavaScriptStringEncode(value ?? ""));
        }
        /// <summary>
        /// Gives typed access to the running application object. The cast throws
        /// InvalidCastException if the context's application instance is not a global_asax.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the page in document order: the title, the style section, the form markup, then
        /// the script section that carries the model data.
        /// </summary>
        public override void Execute()
        {
            
            #line 2 "..\..\Areas\Member\Views\User\Index.cshtml"
      
    // The title goes through ViewBag, so the enclosing layout can read it when it renders.
    ViewBag.Title = "用户基本信息";


            
            #line default
            #line hidden
WriteLiteral("\r\n");


// The lambda only registers the CSS under "style". It is emitted where the layout renders that
// section, not at this point in the body.
DefineSection("style", () => {

WriteLiteral(@"
    <style>

        .fundAccount_right ul li input {
            width: 180px
        }

        .fundAccount_right ul {
            padding-left: 20px;
        }

            .fundAccount_right ul .el-card {
                width: 98%;
                margin-top: 30px;
            }
    </style>
");

}
);

WriteLiteral("<div");

WriteLiteral(" class=\"fundAccount_right myfr\"");

WriteLiteral(" style=\"width: 1000px\"");

WriteLiteral(" id=\"app\"");

WriteLiteral(" v-cloak>\r\n    <!--右侧标题的结构-->\r\n    <span");

WriteLiteral(" class=\"fundNews_right_title\"");

WriteLiteral(">基本信息<i>　请如实填写信息，以免影响审核通过率！</i></span>\r\n\r\n    <ul");

WriteLiteral(" class=\"alipay-bind\"");

WriteLiteral(">\r\n\r\n        <el-form");

// The form's model is formData and its validation table is rules. The ref name "ruleForm" is what
// submitForm and resetForm pass to $refs to reach this form.
WriteLiteral(" :model=\"formData\"");

WriteLiteral(" :rules=\"rules\"");

WriteLiteral(" ref=\"ruleForm\"");

WriteLiteral(" label-width=\"200px\"");

WriteLiteral(" class=\"demo-ruleForm\"");

WriteLiteral(">\r\n            <el-card");

WriteLiteral(" class=\"box-card\"");

WriteLiteral(">\r\n                <li");

WriteLiteral(" class=\"fundAccount_cash_a\"");

WriteLiteral(">\r\n                    <el-form-item");

WriteLiteral(" label=\"用户头像：\"");

WriteLiteral(">\r\n                        <cymetix-upload");

// The upload component raises "uploaded". The upload method copies the event's url into formData
// under the key given by attr, here HeadPic.
WriteLiteral(" v-on:uploaded=\"upload\"");

WriteLiteral(" attr=\"HeadPic\"");

WriteLiteral(" :src=\"formData.HeadPic\"");

WriteLiteral(" path=\"User\"");

WriteLiteral("></cymetix-upload>\r\n                    </el-form-item>\r\n                </li>\r\n                <li");

WriteLiteral(" class=\"fundAccount_cash_a\"");

WriteLiteral(">\r\n                    <el-form-item");

WriteLiteral(" label=\"用户名：\"");

WriteLiteral(">\r\n                        <el-input");

WriteLiteral(" v-model=\"formData.LoginName\"");

// The login name is shown but cannot be edited. It still stays in formData, so it is sent with
// every save.
WriteLiteral(" disabled></el-input>\r\n                    </el-form-item>\r\n                </li>\r\n                <li");

WriteLiteral(" class=\"fundAccount_cash_a\"");

WriteLiteral(">\r\n                    <el-form-item");

WriteLiteral(" label=\"常用QQ：\"");

// Only the QQ and Email items declare prop, so they are the only fields checked against the rules
// table.
WriteLiteral(" prop=\"QQ\"");

WriteLiteral(">\r\n                        <el-input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" v-model=\"formData.QQ\"");

WriteLiteral("></el-input>\r\n                    </el-form-item>\r\n                </li>\r\n                <li");

WriteLiteral(" class=\"fundAccount_cash_a\"");

WriteLiteral(">\r\n                    <el-form-item");

WriteLiteral(" label=\"邮箱Email：\"");

WriteLiteral(" prop=\"Email\"");

WriteLiteral(">\r\n                        <el-input");

WriteLiteral(" v-model=\"formData.Email\"");

WriteLiteral("></el-input>\r\n                    </el-form-item>\r\n                </li>\r\n                <li");

WriteLiteral(" style=\"margin-top: 45px;text-align:center\"");

WriteLiteral(">\r\n\r\n                    <el-button");

WriteLiteral(" type=\"primary\"");

// Both flags are set when a valid submit starts. They keep the save button spinning and
// unclickable until the request settles, which prevents a second post while one is in flight.
WriteLiteral(" :loading=\"submitLoading\"");

WriteLiteral(" :disabled=\"submitDisabled\"");

WriteLiteral(" v-on:click=\"submitForm(\'ruleForm\')\"");

WriteLiteral(">保存信息</el-button>\r\n                    <el-button");

WriteLiteral(" v-on:click=\"resetForm(\'ruleForm\')\"");

WriteLiteral(">重 置</el-button>\r\n\r\n\r\n                </li>\r\n            </el-card>\r\n\r\n\r\n        </el-form>\r\n\r\n\r\n\r\n    </ul>\r\n</div>\r\n\r\n\r\n\r\n");


            
            #line 131 "..\..\Areas\Member\Views\User\Index.cshtml"
 
// All script, including the model values embedded below, is registered as the "script" section. It
// is therefore output where the layout places page scripts.
DefineSection("script", () => { 

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n    <script");

// Href resolves the "~/" path against the application root, so the script URL stays correct when
// the site runs under a virtual directory.
WriteAttribute("src", Tuple.Create(" src=\"", 2256), Tuple.Create("\"", 2289)
            
            #line 134 "..\..\Areas\Member\Views\User\Index.cshtml"
, Tuple.Create(Tuple.Create("", 2262), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/Public/cymetix.vue.js")
            
            #line default
            #line hidden
, 2262), false)
);

WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 2313), Tuple.Create("\"", 2342)
            
            #line 135 "..\..\Areas\Member\Views\User\Index.cshtml"
, Tuple.Create(Tuple.Create("", 2319), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/Public/cymetix.js")
            
            #line default
            #line hidden
, 2319), false)
);

// The menu entry "5-1" is marked active on menuVue before the form instance mounts on #app. The
// model values are spliced into the formData object literal that follows.
WriteLiteral("></script>\r\n    <script>\r\n        menuVue.$data.activeMenu = \'5-1\';\r\n        new " +
"Vue({\r\n            el: \'#app\',\r\n            data: {\r\n                submitLoading: fa" +
"lse,\r\n                submitDisabled: false,\r\n                formData: {\r\n                " +
"    HeadPic: \'");

            
            #line 145 "..\..\Areas\Member\Views\User\Index.cshtml"
                         // A null model yields an empty literal '' for each field instead of a
                         // NullReferenceException. The closing quote comes from the next literal
                         // write.
                         Write(JsString(Model == null ? "" : Model.HeadPic));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                    LoginName: \'");

            
            #line 146 "..\..\Areas\Member\Views\User\Index.cshtml"
                           Write(JsString(Model == null ? "" : Model.LoginName));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                    QQ:\'");

            
            #line 147 "..\..\Areas\Member\Views\User\Index.cshtml"
                    Write(JsString(Model == null ? "" : Model.QQ));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                    Email:\'");

            
            #line 148 "..\..\Areas\Member\Views\User\Index.cshtml"
                      Write(JsString(Model == null ? "" : Model.Email));

            
            #line default
            #line hidden
// QQ must be present and 5 to 15 characters long; Email is only required. Both are checked on blur
// and again in submitForm. On a successful response with IsSuccess, the button stays disabled and
// closing the message navigates to /Member/Home/Index. If IsSuccess is false, the server's Message
// is shown and the button re-enables only when that message closes. A transport error re-enables
// the button at once. resetForm calls the form's resetFields and also clears both flags, so the
// button is usable again after a reset.
WriteLiteral(@"',
                },
                rules: {
                    QQ: [
                        { required: true, message: '请输入常用QQ号', trigger: 'blur' },
                        { min:5, max:15, message: 'QQ号不能少于5位多于15位', trigger: 'blur' }
                    ],
                    Email: [
                        { required: true, message: '请输入常用邮箱', trigger: 'blur' }
                    ]
                }

            },
            methods: {
                upload: function (obj) {
                    this.$data.formData[obj.attr] = obj.url;
                },
                submitForm: function (formName) {

                    var that = this;
                    that.$refs[formName].validate((valid) => {
                        if (valid) {
                            that.submitLoading = true;
                            that.submitDisabled = true;
                            $.ajax({
                        url: '/Api/User/UpdataInfo',
                        type: 'Post',
                        data: this.formData,
                        dataType: 'json',
                        success: function (result) {
                            that.submitLoading = false;
                            if (result.IsSuccess) {
                                that.$message({
                                    showClose: true, type: 'success',
                                    message: '基本信息保存成功',
                                    onClose: function () {
                                        location.href = '/Member/Home/Index';
                                    }
                                });
                            }
                            else {
                                that.$message({
                                    showClose: true, type: 'error',
                                    message: result.Message,
                                    onClose: function () {
                                        that.submitDisabled = false;
                                    }
                                });
                            }

                                },
                        error: function () {
                            that.submitLoading = false;
                            that.submitDisabled = false;
                            that.$message({ showClose: true, type: 'error', message: '基本信息保存失败' });
                        }

                            });

                        } else {
                            return false;
                        }
                    });
                },
                resetForm: function (formName) {
                    this.$refs[formName].resetFields();
                    this.submitLoading = false;
                    this.submitDisabled = false;

                },

            }
        })

    </script>

");

});

        }
    }
}
#pragma warning restore 1591
