/*
 * Renders the member withdrawal page: it writes a style section, the Vue and Element markup, and a
 * script section whose Vue data object is filled from ViewBag values and the WithdrawAccountModel.
 * When the model is null, every account field becomes an empty string and isShowBindCard is true,
 * so only the bind-account prompt appears. Otherwise the page shows the balance, the bound
 * accounts as radio options with only the one matching TxAccountType enabled, an amount input and
 * a computed fee notice. Submitting checks the input in the browser, then posts formData to
 * /Api/Wealth/Withdraw.
 */
using System;
using System.Web;
using System.Web.WebPages;

namespace ASP
{
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Member/Views/Wealth/Withdraw.cshtml")]
    public class _Page_Areas_Member_Views_Wealth_Withdraw_cshtml : System.Web.Mvc.WebViewPage<CYMETIX.Model.WithdrawAccountModel>
    {
        public _Page_Areas_Member_Views_Wealth_Withdraw_cshtml()
        {
        }
        /// <summary>
        /// Casts the running HttpApplication to global_asax, so reading this property throws
        /// InvalidCastException if the application object is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(base.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Writes output in document order, except the DefineSection lambdas: they are only
        /// registered here, and the layout runs them where it renders its "style" and "script"
        /// sections.
        /// </summary>
        public override void Execute()
        {

WriteLiteral("\r\n");


            
            #line 3 "..\..\Areas\Member\Views\Wealth\Withdraw.cshtml"
  
    // Set before any output so the layout can read the title when it renders the page head.
    ViewBag.Title = "账户提现";

            
            #line default
            #line hidden
WriteLiteral("\r\n");


// Widens Element's input icons to 45px for this page only; the rule reaches the page only if the
// layout renders a "style" section.
DefineSection("style", () => {

WriteLiteral(@"

    <style>
        .el-input__icon {
            width: 45px;
        }
    </style>
");
});

// Both branches are always sent; Vue's v-if on isShowBindCard keeps one. The radio labels "1", "2"
// and "3" are strings, so they match wAccountType only because the script writes that value inside
// quotes. A radio is hidden when its account string is empty.
WriteLiteral(@"<div id=""app"" v-cloak>
    <el-card shadow=""never"" style=""min-height: 805px;"">
        <div slot=""header"" class=""clearfix"">
            <span style=""font-size:18px"">帐户提现</span>
        </div>

        <ul class=""alipay-bind"" v-if=""isShowBindCard"">
            <el-card class=""box-card"">
                <div class=""content-notobtain obtain-tabchange"">
                    <p>您还未绑定提现帐号</p>
                    <el-row style=""margin-top:30px;"">
                        <el-col :span=""8"" :offset=""8"">
                            <el-button type=""primary"" style=""width:100%"" v-on:click=""bindCard()"">立即绑定</el-button>
                        </el-col>

                    </el-row>
                </div>
            </el-card>
        </ul>
        <ul class=""alipay-bind"" v-if=""!isShowBindCard"">
            <el-card class=""box-card"" style="""">
                <el-form ref=""ruleForm"" label-width=""100px"">
                    <li class=""fundAccount_cash_a"">
                        <el-row :gutter=""20"">
                            <el-col :span=""11"">
                                <el-form-item label=""账户余额:"">
                                    <h2>￥{{Money}}</h2>
                                </el-form-item>
                            </el-col>
                        </el-row>
                    </li>
                    <li class=""fundAccount_cash_a"">
                        <el-row :gutter=""20"">
                            <el-col :span=""24"">
                                <el-form-item label=""提现到:"">
                                    <el-radio-group v-model=""formData.wAccountType"">
                                        <el-radio label=""1"" v-show=""BankAccount==''?false:true"" :disabled=""TxAccountType!=1"" style=""margin:0px 10px 0px 0px;"" border>{{BankName}} | {{BankAccount}}</el-radio>
                                        <el-radio label=""2"" v-show=""ZfbAccount==''?false:true"" :disabled=""TxAccountType!=2"" style=""margin:0px 10px 0px 0px;"" border>支付宝：{{ZfbAccount}}</el-radio>
                                        <el-radio label=""3"" v-show=""WxAccount==''?false:true"" :disabled=""TxAccountType!=3"" style=""margin:0px 10px 0px 0px;"" border>微信：{{WxAccount}}</el-radio>
                                    </el-radio-group>
                                </el-form-item>
                            </el-col>

                        </el-row>
                    </li>
                    <li class=""fundAccount_cash_a"">
                        <el-row :gutter=""20"">
                            <el-col :span=""8"">
                                <el-form-item label=""提现金额:"">
                                    <el-input-number v-model.number=""formData.wMoney"" controls-position=""right"" :precision=""2"" :step=""1"" :max=""TxMaxMoneyLimit"">
                                    </el-input-number>
                                </el-form-item>
                            </el-col>
                            <el-col :span=""11"">
                                <el-button v-on:click=""formData.wMoney=Money"" style=""margin-top:10px;"" size=""mini"" round>全部提现</el-button>
                            </el-col>
                        </el-row>
                    </li>
                    <el-alert v-show=""formData.wMoney>0"" :closable=""false"" :title=""tipMsg""
                              type=""warning"">
                    </el-alert>
                    <li style=""margin-top: 45px"">
                        <el-row>
                            <el-col :span=""11"" :offset=""6"">
                                <el-button type=""primary"" :loading=""submitLoading""
                                           :disabled=""submitDisabled"" style=""width:200px;"" v-on:click=""submitForm()"">提交</el-button>
                            </el-col>
                        </el-row>
                    </li>

                </el-form>
            </el-card>
            <div style=""margin-top:10px;""></div>
            <el-card class=""box-card"">
                <div slot=""header"" class=""clearfix"">
                    <h3>注意事项：</h3>
                </div>
                <div class=""text item"">
                    <p style=""color: #ff0000;font-weight: bold;"">1、本站单次提现限额 {{TxMinMoneyLimit}} - {{TxMaxMoneyLimit}}。</p>
                    <p style=""color: #ff0000;font-weight: bold;"">2、提现1-2个工作日到帐（周末及法定假日提现打款顺延）。</p>
                </div>
            </el-card>
        </ul>
    </el-card>
</div>


");


DefineSection("script", () => {

WriteLiteral("\r\n\r\n    <script");

// Href resolves the "~/" path against the application root, so the script URL stays correct when
// the site runs under a virtual directory.
WriteAttribute("src", Tuple.Create(" src=\"", 4957), Tuple.Create("\"", 4990)
, Tuple.Create(Tuple.Create("", 4963), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/Public/cymetix.vue.js")
, 4963), false)
);

WriteLiteral(@"></script>

    <script>

        menuVue.$data.activeMenu = '4-3';
        new Vue({
            el: '#app',
            data: {
                formData: {
                    wAccountType: '");


                                   // Written inside quotes, so wAccountType is a JavaScript string
                                   // that can equal the string labels of the radio options and can
                                   // be checked against '' in submitForm.
                                   Write(ViewBag.TxAccountType);

WriteLiteral("',\r\n                    wMoney:");


                                    // Written without quotes, so it becomes a numeric literal;
                                    // seeding wMoney with the balance makes the amount input start
                                    // at the full balance, the same value the all-withdraw button
                                    // sets.
                                    Write(ViewBag.Money);

WriteLiteral(",\r\n                },\r\n                Money:");


                                 Write(ViewBag.Money);

WriteLiteral(",\r\n                RealName:\'");


                                     // With a null model this writes an empty string.
                                     // JavaScriptStringEncode escapes quotes, backslashes and
                                     // control characters so the text stays inside the
                                     // single-quoted literal, and Html.Raw keeps Razor's HTML
                                     // encoding from changing the escaped text.
                                     Write(Html.Raw(HttpUtility.JavaScriptStringEncode(Model == null ? "" : Model.RealName)));

WriteLiteral("\',\r\n                BankName: \'");


                                     Write(Html.Raw(HttpUtility.JavaScriptStringEncode(Model == null ? "" : Model.BankName.ToString())));

WriteLiteral("\',\r\n                BankAccount: \'");


                                      Write(Html.Raw(HttpUtility.JavaScriptStringEncode(Model == null ? "" : Model.BankAccount)));

WriteLiteral("\',\r\n                ZfbAccount: \'");


                                     Write(Html.Raw(HttpUtility.JavaScriptStringEncode(Model == null ? "" : Model.ZfbAccount)));

WriteLiteral("\',\r\n                WxAccount: \'");


                                    Write(Html.Raw(HttpUtility.JavaScriptStringEncode(Model == null ? "" : Model.WxAccount)));

WriteLiteral("\',\r\n                TxAccountType:");


                                       // Unquoted, so TxAccountType is a number; the markup's !=
                                       // tests against 1, 2 and 3 use it to enable only the radio
                                       // of that account type.
                                       Write(ViewBag.TxAccountType);

WriteLiteral(",\r\n                TxMinMoneyLimit:");


                                         // The two limits cap the amount input, appear in the
                                         // notes card and bound the range check in submitForm.
                                         Write(ViewBag.TxMinMoneyLimit);

WriteLiteral(",\r\n                TxMaxMoneyLimit:");


                                         Write(ViewBag.TxMaxMoneyLimit);

WriteLiteral(",\r\n                MinMoney:");


                                    // MinMoney, MinScale, MaxMoney and MaxScale drive tipMsg:
                                    // amounts below MinMoney are charged at MinScale, amounts
                                    // above MaxMoney at MaxScale, and amounts between them,
                                    // boundaries included, at zero.
                                    Write(ViewBag.MinMoney);

WriteLiteral(",\r\n                MinScale:");


                                     Write(ViewBag.MinScale);

WriteLiteral(",\r\n                MaxMoney:");


                                    Write(ViewBag.MaxMoney);

WriteLiteral(",\r\n                MaxScale:");


                                     Write(ViewBag.MaxScale);

WriteLiteral(",\r\n                submitLoading: false,\r\n                submitDisabled: false,\r\n" +
"                isShowBindCard:");


                           // Written as a bare true or false literal, so the v-if tests a real
                           // boolean rather than a string.
                           Write(Model == null ? "true" : "false");

// tipMsg recomputes whenever wMoney changes. For example, with MinMoney 100 and MinScale 0.01, an
// amount of 50 gives a charge of 0.5, so the notice reports 0.50 in fees and 49.50 received; an
// amount of exactly 100 matches neither branch and is charged 0.
WriteLiteral(@",
                //showImg: '',
            },
            created: function () {
            },
            computed: {
                tipMsg: function () {

                    var charge = 0;
                    if (this.formData.wMoney < this.MinMoney) {
                        charge = parseFloat(this.formData.wMoney) * parseFloat(this.MinScale);
                    }
                    else if (this.formData.wMoney > this.MaxMoney) {
                        charge = parseFloat(this.formData.wMoney) * parseFloat(this.MaxScale);
                    }
                    return '提现'+this.formData.wMoney+'元 将收取'+charge.toFixed(2)+'元手续费，实际到账：'+(this.formData.wMoney-charge).toFixed(2);
                }
            },
            methods: {
                //uploaded: function (obj) {
                //    this.$data[obj.attr] = obj.url;
                //},

                bindCard: function () {
                    location.href='/Member/Account/WithdrawAccList';
                },
                submitForm:function() {
                    if (this.formData.wAccou");

// The checks run in order, and each failure shows a message and returns before any flag changes.
// Setting submitLoading and submitDisabled blocks a second click while the request is pending.
// `that` holds the Vue instance because `this` inside the jQuery callbacks refers to the ajax
// settings instead. When code is 0, the redirect waits for the success message to close. Any other
// code re-enables the button only when its error message closes. A transport failure re-enables it
// at once.
WriteLiteral(@"ntType == '') {
                        this.$message.error('提现账户不能为空');
                        return;
                    }
                    if (this.formData.wMoney == null || this.formData.wMoney === '') {
                        this.$message.error('提现金额不能为空');
                        return;
                    }
                    if (this.formData.wMoney < 0) {
                        this.$message.error('提现金额不能小于0');
                        return;
                    }
                    if (this.formData.wMoney > this.Money) {
                        this.$message.error('提现金额不能大于余额');
                        return;
                    }
                    if (this.formData.wMoney < this.TxMinMoneyLimit||this.formData.wMoney > this.TxMaxMoneyLimit) {
                        this.$message.error('提现金额超出提现限额');
                        return;
                    }

                    this.submitLoading = true;
                    this.submitDisabled = true;
                    var that = this;
                    $.ajax({
                        ur" +
@"l: '/Api/Wealth/Withdraw',
                        type: 'Post',
                        data: this.formData,
                        dataType: 'json',
                        success: function (res) {
                            that.submitLoading = false;
                            if (res.code==0) {
                                that.$message({
                                    showClose: true, type: 'success',
                                    message: '提现申请成功，请耐心等待管理员审核',
                                    onClose: function () {
                                        location.href = '/Member/Wealth/WithdrawList';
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
                            that.$message.error('提现申请失败，请重试');
                        }
                    });

 ");

// Closes the methods object, the Vue options and the script tag, ending the "script" section
// lambda.
WriteLiteral("               },\r\n            }\r\n        });\r\n    </script>\r\n");
});

        }
    }
}
