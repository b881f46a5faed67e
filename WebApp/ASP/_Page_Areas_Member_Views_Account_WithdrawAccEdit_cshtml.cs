/*
 * Renders the member page for binding a withdrawal account: a Vue and Element UI form that posts
 * to /Api/Account/WithdrawAccEdit. The form is prefilled from a WithdrawAccountModel when one is
 * passed. Execute writes the body in order and registers a style and a script section for the
 * layout to render. Server values (the account-type setting, the bank list and the model fields)
 * are fixed into markup and script at build time. The script then owns form state, validation and
 * submission, and on success sends the member to the withdrawal account list.
 */
namespace ASP
{
    using System;
    
    
    #line 1 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\_ViewImports.cshtml"
    
    #line default
    #line hidden
    
    #line 2 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\_ViewImports.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\_ViewImports.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\_ViewImports.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    using System.ComponentModel.DataAnnotations;
    using System.Data.Linq;
    using System.Dynamic;
    using System.Linq.Expressions;
    using CYMETIX.Model;

    using System.Web.Mvc;
    
    #line 9 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\Account\WithdrawAccEdit.cshtml"
    using CYMETIX.Core.Extensions;
    
    #line default
    #line hidden
    
    #line 8 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\Account\WithdrawAccEdit.cshtml"
    using CYMETIX.DAL;
    
    #line default
    #line hidden
    
    #line 2 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\Account\WithdrawAccEdit.cshtml"
    using CYMETIX.Model;
    
    #line default
    #line hidden

    /// <summary>
    /// Model is null when the controller passes none, and every model read in the script section
    /// falls back to 0 or an empty string for that case.
    /// </summary>
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Member/Views/Account/WithdrawAccEdit.cshtml")]
    public class _Page_Areas_Member_Views_Account_WithdrawAccEdit_cshtml : System.Web.Mvc.WebViewPage<WithdrawAccountModel>
    {
        #line hidden

        /// <summary>
        /// Returns the running application object cast to the site's global_asax type; the cast
        /// throws if it is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Each WriteLiteral, WriteAttribute and Write appends in call order, so moving a call
        /// moves its text in the HTML. The DefineSection calls only register delegates, which the
        /// layout runs where it renders those sections.
        /// </summary>
        public override void Execute()
        {
            #line 5 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\Account\WithdrawAccEdit.cshtml"
  
    // ViewBag is shared with the layout, which runs after this view and can read the title from
    // it.
    ViewBag.Title = "提现账号绑定";

            
            #line default
            #line hidden
WriteLiteral("\r\n");

// Widens the icon area of Element UI inputs on this page only.
DefineSection("style", () => {
WriteLiteral("\r\n\r\n    <style>\r\n        .el-input__icon {\r\n            width: 45px;\r\n        }\r\n    </style>\r\n");
}
);
WriteLiteral("<div");

WriteLiteral(" class=\"fundAccount_right myfr\"");

WriteLiteral(" style=\"width:1000px;\"");

// Vue mounts on this element through el: '#app' in the script section, so the id and that selector
// must match. The Element UI tags inside only work because Vue compiles them from this markup.
WriteLiteral(" id=\"app\"");

WriteLiteral(">\r\n    <!--右侧标题的结构-->\r\n    <span");

WriteLiteral(" class=\"fundAccount_right_title\"");

WriteLiteral(">提现帐号绑定</span>\r\n    <em");

WriteLiteral(" class=\"fundAccount_right_careful\"");

WriteLiteral(">\r\n        <span></span>请注意：1、如果提交的账户不正确导致无法打款，网站概不负责!\r\n\r\n    </em>\r\n    <ul");

WriteLiteral(" class=\"alipay-bind\"");

WriteLiteral(">\r\n        <el-form");

// Hands formData to el-form. Each input below binds one formData field through v-model, and those
// fields are exactly what submitForm posts.
WriteLiteral(" :model=\"formData\"");

WriteLiteral(" ref=\"ruleForm\"");

WriteLiteral(" label-width=\"100px\"");

WriteLiteral(">\r\n            <li");

WriteLiteral(" class=\"fundAccount_cash_a\"");

WriteLiteral(">\r\n                <el-row");

// Sets a 20px gap between the columns of this row in Element UI's grid.
WriteLiteral(" :gutter=\"20\"");

WriteLiteral(">\r\n                    <el-col");

WriteLiteral(" :span=\"11\"");

WriteLiteral(">\r\n                        <el-form-item");

WriteLiteral(" label=\"姓名:\"");

WriteLiteral(">\r\n                            <el-input");

// v-model keeps formData.RealName and the input in sync both ways; submitForm rejects the form
// while this value is ''.
WriteLiteral(" v-model=\"formData.RealName\"");

WriteLiteral("></el-input>\r\n                        </el-form-item>\r\n                    </el-col>\r\n\r\n                    <el-col");

// Together with the 11-wide input column this fills Element UI's 24-column row and puts the hint
// beside the name field. The padding-top lines the hint up with the input text.
WriteLiteral(" :span=\"13\"");

WriteLiteral(" style=\"padding-top:10px;\"");

// Hint text only; nothing on the page checks that the name matches any bank or Alipay record.
WriteLiteral(">姓名必须与银行卡或支付宝认证的姓名一致！</el-col>\r\n\r\n                </el-row>\r\n            </li>\r\n            <li");

WriteLiteral(" class=\"fundAccount_cash_a\"");

// The site setting withdraw_account_type is read once for each row while the page is built. It is
// turned into a fixed "true" or "false" for v-show, so the row does not follow later changes on
// the client. A value of 1 shows the bank and card-number rows, 2 the Alipay row and 3 the WeChat
// row. Any other value hides all three, leaving only the name field visible.
WriteAttribute("v-show", Tuple.Create(" v-show=\"", 1111), Tuple.Create("\"", 1240)
            
            #line 27 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\Account\WithdrawAccEdit.cshtml"
, Tuple.Create(Tuple.Create("", 1120), Tuple.Create<System.Object, System.Int32>(SysConfigsStatic.ConfigValue("withdraw_account_type", true).ToInt() == 1?"true":"false", 1120), false)
);

WriteLiteral(">\r\n                <el-row");

WriteLiteral(" :gutter=\"20\"");

WriteLiteral(">\r\n                    <el-col");

WriteLiteral(" :span=\"11\"");

WriteLiteral(">\r\n                        <el-form-item");

WriteLiteral(" label=\"银行:\"");

WriteLiteral(">\r\n                            <el-select");

// Holds the selected option's value. It starts from the quoted number the script section writes
// for BankName.
WriteLiteral(" v-model=\"formData.BankName\"");

WriteLiteral(" placeholder=\"请选择\"");

WriteLiteral(">\r\n                                <el-option");

// Value "0" is the "please choose" entry. The submit check treats it as no bank selected, so it
// must not clash with a value from EnumBankName.
WriteLiteral(" label=\"请选择\"");

WriteLiteral(" value=\"0\"");

WriteLiteral("></el-option>\r\n");

            
            #line 37 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\Account\WithdrawAccEdit.cshtml"
                                 // One option per EnumBankName item, shown by name with the item's
                                 // value, which the model's BankName is cast to as an int when the
                                 // form is filled.
                                 foreach (var x in typeof(WithdrawAccountModel.EnumBankName).GetAllItems()) {

            
            #line default
            #line hidden
WriteLiteral("                                    <el-option");

// x.Name goes through attribute encoding (the false flag marks it as a value, not a literal), so a
// name with quotes or ampersands stays inside the label attribute.
WriteAttribute("label", Tuple.Create(" label=\"", 1745), Tuple.Create("\"", 1763)

, Tuple.Create(Tuple.Create("", 1753), Tuple.Create
(
            #line 38 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\Account\WithdrawAccEdit.cshtml"
                                                   x.Name

            
            #line default
            #line hidden
, 1753), false)
);

// x.Value is written as attribute text, so each option's value is a string in the client-side
// model.
WriteAttribute("value", Tuple.Create(" value=\"", 1764), Tuple.Create("\"", 1783)

, Tuple.Create(Tuple.Create("", 1772), Tuple.Create
(
            #line 38 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\Account\WithdrawAccEdit.cshtml"
                                                             x.Value

            
            #line default
            #line hidden
, 1772), false)
);

WriteLiteral("></el-option>\r\n");

            
            #line 39 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\Account\WithdrawAccEdit.cshtml"
                                    }

            
            #line default
            #line hidden
WriteLiteral("                            </el-select>\r\n                        </el-form-item>\r\n                    </el-col>\r\n\r\n                </el-row>\r\n            </li>\r\n            <li");

WriteLiteral(" class=\"fundAccount_cash_a\"");

// Same condition as the bank row above, so type 1 shows the bank choice and the card number
// together and never one without the other.
WriteAttribute("v-show", Tuple.Create(" v-show=\"", 2038), Tuple.Create("\"", 2167)
            
            #line 47 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\Account\WithdrawAccEdit.cshtml"
, Tuple.Create(Tuple.Create("", 2047), Tuple.Create<System.Object, System.Int32>(SysConfigsStatic.ConfigValue("withdraw_account_type", true).ToInt() == 1?"true":"false", 2047), false)
);

WriteLiteral(">\r\n                <el-row");

WriteLiteral(" :gutter=\"20\"");

WriteLiteral(">\r\n                    <el-col");

WriteLiteral(" :span=\"11\"");

WriteLiteral(">\r\n                        <el-form-item");

WriteLiteral(" label=\"银行卡号:\"");

WriteLiteral(">\r\n                            <el-input");

// Prefilled from Model.BankAccount; it is posted as typed, with no format check on the client.
WriteLiteral(" v-model=\"formData.BankAccount\"");

WriteLiteral("></el-input>\r\n                        </el-form-item>\r\n                    </el-col>\r\n\r\n                </el-row>\r\n            </li>\r\n            <li");

WriteLiteral(" class=\"fundAccount_cash_a\"");

// The three row conditions test 1, 2 and 3 of the same setting, so at most one of the bank, Alipay
// and WeChat groups is visible at a time.
WriteAttribute("v-show", Tuple.Create(" v-show=\"", 2549), Tuple.Create("\"", 2678)
            
            #line 57 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\Account\WithdrawAccEdit.cshtml"
, Tuple.Create(Tuple.Create("", 2558), Tuple.Create<System.Object, System.Int32>(SysConfigsStatic.ConfigValue("withdraw_account_type", true).ToInt() == 2?"true":"false", 2558), false)
);

WriteLiteral(">\r\n                <el-row");

WriteLiteral(" :gutter=\"20\"");

WriteLiteral(">\r\n                    <el-col");

WriteLiteral(" :span=\"11\"");

WriteLiteral(">\r\n                        <el-form-item");

WriteLiteral(" label=\"支付宝账号:\"");

WriteLiteral(">\r\n                            <el-input");

WriteLiteral(" v-model=\"formData.ZfbAccount\"");

WriteLiteral("></el-input>\r\n                        </el-form-item>\r\n                    </el-col>\r\n\r\n                </el-row>\r\n            </li>\r\n            <li");

WriteLiteral(" class=\"fundAccount_cash_a\"");

// For type 3 the name and this field are the only inputs on screen. A bank or Alipay number
// prefilled from the model still stays in formData.
WriteAttribute("v-show", Tuple.Create(" v-show=\"", 3060), Tuple.Create("\"", 3188)
            
            #line 67 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\Account\WithdrawAccEdit.cshtml"
, Tuple.Create(Tuple.Create("", 3069), Tuple.Create<System.Object, System.Int32>(SysConfigsStatic.ConfigValue("withdraw_account_type", true).ToInt() == 3?"true":"false", 3069), false)
);

WriteLiteral(">\r\n                <el-row");

WriteLiteral(" :gutter=\"20\"");

WriteLiteral(">\r\n                    <el-col");

WriteLiteral(" :span=\"11\"");

WriteLiteral(">\r\n                        <el-form-item");

WriteLiteral(" label=\"微信账号:\"");

WriteLiteral(">\r\n                            <el-input");

WriteLiteral(" v-model=\"formData.WxAccount\"");

WriteLiteral("></el-input>\r\n                        </el-form-item>\r\n                    </el-col>\r\n\r\n                </el-row>\r\n            </li>\r\n            <li");

WriteLiteral(" style=\"margin-top: 45px\"");

WriteLiteral(">\r\n                <el-row>\r\n                    <el-col");

WriteLiteral(" :span=\"11\"");

WriteLiteral(" :offset=\"6\"");

WriteLiteral(">\r\n                        <el-button");

WriteLiteral(" type=\"primary\"");

// Both flags are set when a request starts, so the button spins and a second click while the
// request is pending does nothing.
WriteLiteral(" :loading=\"submitLoading\"");

// After a server error code this is cleared only when the member closes the message. After a
// network failure it is cleared at once.
WriteLiteral(" :disabled=\"submitDisabled\"");

WriteLiteral(" style=\"width:200px;\"");

WriteLiteral(" v-on:click=\"submitForm()\"");

WriteLiteral(">提交</el-button>\r\n                    </el-col>\r\n                </el-row>\r\n            </li>\r\n        </el-form>\r\n\r\n    </ul>\r\n</div>\r\n\r\n\r\n");

// Holds the page's Vue instance. It relies on menuVue, $ and Vue already being defined when the
// layout renders this section.
DefineSection("script", () => {
// Marks '4-4' as the active entry in menuVue's menu for this page.
WriteLiteral(@"
    <script>
        menuVue.$data.activeMenu = '4-4';
        new Vue({
            el: '#app',
            data: {

                formData: {
                    Id:");

            
            #line 101 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\Account\WithdrawAccEdit.cshtml"
                     // With no model, the form starts with Id 0 and every field empty or
                     // unselected.
                     Write(Model == null ? 0 : Model.Id);

            
            #line default
            #line hidden
// Written unquoted, so formData.Id is a number; it is posted back with the other fields.
WriteLiteral(",\r\n                    RealName:\'");

            
            #line 102 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\Account\WithdrawAccEdit.cshtml"
                         // The value lands between single quotes in a script literal.
                         // JavaScriptStringEncode escapes quotes, backslashes and control
                         // characters so the value cannot end the literal early. Html.Raw keeps
                         // Razor from HTML-encoding the already escaped text a second time.
                         Write(Html.Raw(System.Web.HttpUtility.JavaScriptStringEncode(Model == null ? "" : Model.RealName)));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                    BankName: \'");

            
            #line 103 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\Account\WithdrawAccEdit.cshtml"
                          // BankName is written inside quotes, so the script holds a string such
                          // as '3', matching the string values of the options. submitForm compares
                          // it with != 0, a loose comparison, so the placeholder '0' counts as no
                          // bank chosen and the card-number check is skipped.
                          Write(Model == null ? 0 : (int)Model.BankName);

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                    BankAccount: \'");

            
            #line 104 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\Account\WithdrawAccEdit.cshtml"
                            // A null BankAccount on a present model also yields '' here, because
                            // JavaScriptStringEncode returns an empty string for null. That keeps
                            // the empty-field checks in submitForm working.
                            Write(Html.Raw(System.Web.HttpUtility.JavaScriptStringEncode(Model == null ? "" : Model.BankAccount)));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                    ZfbAccount: \'");

            
            #line 105 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\Account\WithdrawAccEdit.cshtml"
                          // Escaped the same way as RealName, so an Alipay account holding a quote
                          // or backslash cannot break the script.
                          Write(Html.Raw(System.Web.HttpUtility.JavaScriptStringEncode(Model == null ? "" : Model.ZfbAccount)));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                    WxAccount: \'");

            
            #line 106 "C:\代码\sportworld3.2\webapp\Areas\Member\Views\Account\WithdrawAccEdit.cshtml"
                          // Same escaping and null handling as the other account fields; WxAccount
                          // is the last formData field before the validation code.
                          Write(Html.Raw(System.Web.HttpUtility.JavaScriptStringEncode(Model == null ? "" : Model.WxAccount)));

            
            #line default
            #line hidden
// Checks run in order and stop at the first failure. A chosen bank needs a card number. At least
// one of the three accounts must be filled, even for fields the site setting hides, because all of
// formData is posted whether shown or not.
WriteLiteral(@"',
                },
                submitLoading: false,
                submitDisabled: false,
            },
            created: function () {
            },
            methods: {

                submitForm:function() {
                    if (this.formData.RealName == '') {
                        this.$message.error('姓名不能为空');
                        return;
                    }
                    if (this.formData.BankName != 0) {
                        if (this.formData.BankAccount=='') {
                            this.$message.error('银行卡号不能为空');
                            return;
                        }
                    }
                    if (this.formData.BankAccount == ''&&this.formData.ZfbAccount==''&&this.formData.WxAccount=='') {
                         this.$message.error('至少要填写一个账号');
                         return;
                    }
                    this.submitLoading = true;
                    this.submitDisabled = true;
                    var that = this;
                    $.ajax({
                        url: '/Api/Account/WithdrawAccEdit',
                        type: 'Post',
                        data: this.formData,
                        dataType: 'json',
                        success: function (res) {
                            that.submitLoading = false;
                            if (res.code==0) {
                                that.$message({
                                    showClose: true, type: 'success',
                                    message: '绑定成功，请耐心等待管理员审核',
                                    onClose: function () {
                                        location.href = '/Member/Account/WithdrawAccList';
                                    }
                                });
                            }
                            else {
                                that.$message({
                                    showClose: true, type: 'error',
                                    message: res.msg,
                                    onClose: function () {
                                        that.submitDisabled = false;
                                    }
                                });
                            }
                        },
                        error: function () {
                            that.submitLoading = false;
                            that.submitDisabled = false;
                            that.$message.error('绑定失败，请重试');
                        }
                    });

                },
            }
        });
    </script>
");
}
);
        }
    }
}
#pragma warning restore 1591
