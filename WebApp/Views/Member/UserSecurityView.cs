/*
 * Renders the member account-security page as three Vue/Element tabs: binding or unbinding a
 * mobile number, changing the login password, and setting a security password. Execute writes the
 * markup, and the server decides from Model.Mobile which mobile-tab label and submit button
 * appear. It then registers style and script sections. The script section embeds the same mobile
 * number and flag into a Vue instance that posts each form to an /Api endpoint over jQuery AJAX. A
 * cookie named total carries the SMS resend countdown across reloads, and every successful submit
 * reloads the page so the server re-renders the bound state.
 */
using System.Web.Mvc;
using CYMETIX.Model;

namespace CYMETIX.WebApp.Views.Member
{
    /// <summary>
    /// Ties this class to the Security.cshtml virtual path, so the view engine can resolve that
    /// view path to this type. The page is strongly typed to UserInfoModel, whose Mobile property
    /// drives all of the server-side branching below.
    /// </summary>
    [System.Web.WebPages.PageVirtualPath("~/Areas/Member/Views/User/Security.cshtml")]
    public class UserSecurityView : WebViewPage<UserInfoModel>
    {
        /// <summary>
        /// Body markup is written in order as Execute runs, but the two DefineSection lambdas are
        /// only registered here and run later, when the layout renders those sections. hasMobile
        /// must therefore be computed before the script section is defined, because that lambda
        /// captures it.
        /// </summary>
        public override void Execute()
        {
            // Sets the page title through ViewBag, which shares its view data with the layout.
            ViewBag.Title = "用户账号安全";
            WriteLiteral("\r\n");

            // Registers a CSS block for the layout's style section. It narrows Element inputs to a
            // quarter of their container and list inputs to 180px, and it spaces the tabs inside
            // the list.
            DefineSection("style", () => WriteLiteral(@"
    <style>
        .el-input {
            width: 25%;
        }

        .fundAccount_right ul li input {
            width: 180px
        }

        .fundAccount_right ul {
            padding-left: 20px;
        }

            .fundAccount_right ul .el-tabs {
                width: 98%;
                margin-top: 30px;
            }
    </style>
"));

            // True only when a model exists and its Mobile is non-empty; a null model, a null
            // Mobile or an empty Mobile all count as no bound number. This one flag picks the
            // first tab's label, its submit button and, in the script, whether the mobile input is
            // disabled, so the three always agree.
            bool hasMobile = Model != null && !string.IsNullOrEmpty(Model.Mobile);

            // Opens the #app container that the Vue instance mounts on; Vue removes the v-cloak
            // attribute once it has compiled the template. el-tabs binds its selected pane to
            // activeName and calls handleClick on each tab click, which refreshes captcha images
            // and guards the security-password tab.
            WriteLiteral(@"<div class=""fundAccount_right myfr"" style=""width: 1000px"" id=""app"" v-cloak>
    <!--右侧标题的结构-->
    <span class=""fundNews_right_title"">账户安全</span>

    <ul class=""alipay-bind"">



        <el-tabs type=""border-card"" v-model=""activeName"" v-on:tab-click=""handleClick"">

            <el-tab-pane label=""");
            // The label is chosen on the server, so a bound Mobile renders the unbind label. It is
            // written with Write, so it is HTML-encoded before landing inside the quoted label
            // attribute.
            Write(hasMobile ? "解绑手机号" : "绑定手机号");
            // The bind/unbind form is bound to mobileData and checked by mobileRules through ref
            // mobileForm. The mobile input follows the Vue disabled flag, so an already bound
            // number can't be edited. The captcha image reloads on click. The SMS button stays
            // disabled while smsBtnShow is false, which is while the shared countdown runs and
            // shows count in seconds.
            WriteLiteral(@""" name=""bindMobile"">
                <el-form :model=""mobileData"" :rules=""mobileRules"" ref=""mobileForm"" label-width=""200px"" class=""demo-ruleForm"">
                    <li class=""fundAccount_cash_a"">
                        <el-form-item label=""手机号："" prop=""mobile"">
                            <el-input type=""text"" placeholder=""请输入手机号"" v-model=""mobileData.mobile"" :disabled=""disabled""></el-input>
                        </el-form-item>
                    </li>
                    <li class=""fundAccount_cash_a"">
                        <el-form-item label=""图形验证码："" prop=""picCode"">
                            <el-input v-model=""mobileData.picCode"" placeholder=""请输入图形验证码"" style=""width: 25%""></el-input>
                            <img :src=""mobileData.picCodeUrl"" v-on:click=""changeMobilePicCode"" title=""看不清，点击换一张"" />

                        </el-form-item>
                    </li>
                    <li class=""fundAccount_cash_a"">
                        <el-form-item label=""短信验证码："" prop=""smsCode"">
                            <el-input v-model=""mobileData.smsCode"" placeholder=""请输入短信验证码"" style=""width: 25%""></el-input>
                            <el-button icon=""el-icon-mobile-phone"" v-on:click=""mobileSend"" style=""width: 18%"" type=""success"" :disabled=""!smsBtnShow"">
                                <span v-show=""smsBtnShow"">获取验证码</span>
                                <span v-show=""!smsBtnShow"" class=""count"">{{count}} s</span>
                            </el-button>
                        </el-form-item>
                    </li>
                    <li class=""fundAccount_cash_a"">
                        <el-form-item label=""登录密码："" prop=""passWord"">
                            <el-input type=""password"" placeholder=""请输入登录密码"" v-model=""mobileData.passWord"" show-password></el-input>
                        </el-form-item>
                    </li>
                    <li style=""margin-top: 45px"">
                        <el-form-item>
");
            // Exactly one submit button is emitted, and the server decides which, not Vue.
            // Switching from bind to unbind therefore needs a fresh render, which the success
            // handlers get by reloading the page. Both buttons validate the same mobileForm.
            if (!hasMobile)
            {
                // Calls submitBindMobile, which checks the number pattern before running form
                // validation.
                WriteLiteral(@"                                <el-button type=""primary"" :loading=""submitLoading"" :disabled=""submitDisabled"" v-on:click=""submitBindMobile('mobileForm')"">绑定手机</el-button>
");
            }
            else
            {
                // Calls submitUnBindMobile, which skips the pattern check and relies only on
                // mobileRules, including the 11-character length rule.
                WriteLiteral(@"                                <el-button type=""primary"" :loading=""submitLoading"" :disabled=""submitDisabled"" v-on:click=""submitUnBindMobile('mobileForm')"">解绑手机</el-button>
");
            }
            // Closes the first tab and writes the other two. The password tab posts pwdData
            // through pwdForm and pwdRules. The security-password tab shows its mobile read-only
            // and then needs a captcha, an SMS code and the new password twice, checked by
            // privateRules through privateForm. All three forms share submitLoading,
            // submitDisabled and the one SMS countdown, so a pending submit or a running countdown
            // on one tab also affects the buttons on the others.
            WriteLiteral(@"                            <el-button v-on:click=""resetForm('mobileForm')"">重 置</el-button>
                        </el-form-item>
                    </li>
                </el-form>
            </el-tab-pane>

            <el-tab-pane label=""修改登录密码"" name=""setPwd"">
                <el-form :model=""pwdData"" :rules=""pwdRules"" ref=""pwdForm"" label-width=""200px"" class=""demo-ruleForm"">
                    <li class=""fundAccount_cash_a"">
                        <el-form-item label=""原登录密码："" prop=""passWord"">
                            <el-input type=""password"" placeholder=""请输入原登录密码"" v-model=""pwdData.passWord"" show-password></el-input>
                        </el-form-item>
                    </li>
                    <li class=""fundAccount_cash_a"">
                        <el-form-item label=""新登录密码："" prop=""passWordNew"">
                            <el-input type=""password"" placeholder=""请输入新密码"" v-model=""pwdData.passWordNew"" show-password></el-input>
                        </el-form-item>
                    </li>
                    <li class=""fundAccount_cash_a"">
                        <el-form-item label=""确认新密码："" prop=""passWordNewTwo"">
                            <el-input type=""password"" placeholder=""请再次输入新密码"" v-model=""pwdData.passWordNewTwo"" show-password></el-input>
                        </el-form-item>
                    </li>
                    <li style=""margin-top: 45px"">
                        <el-form-item>
                            <el-button type=""primary"" :loading=""submitLoading"" :disabled=""submitDisabled"" v-on:click=""submitSetPwd('pwdForm')"">修改密码</el-button>
                            <el-button v-on:click=""resetForm('pwdForm')"">重 置</el-button>
                        </el-form-item>
                    </li>
                </el-form>
            </el-tab-pane>
            <el-tab-pane label=""设置安全密码"" name=""setScPwd"">
                <el-form :model=""scPwdData"" :rules=""privateRules"" ref=""privateForm"" label-width=""200px"" class=""demo-ruleForm"">
                    <li class=""fundAccount_cash_a"">

                        <el-form-item label=""手机号："">
                            <el-input type=""text"" v-model=""scPwdData.mobile"" disabled></el-input>
                        </el-form-item>

                    </li>
                    <li class=""fundAccount_cash_a"">
                        <el-form-item label=""图形验证码："" prop=""picCode"">
                            <el-input v-model=""scPwdData.picCode"" placeholder=""请输入图形验证码"" style=""width: 25%""></el-input>
                            <img :src=""scPwdData.picCodeUrl"" v-on:click=""changeScPwdPicCode"" title=""看不清，点击换一张"" />

                        </el-form-item>
                    </li>
                    <li class=""fundAccount_cash_a"">
                        <el-form-item label=""短信验证码："" prop=""smsCode"">
                            <el-input v-model=""scPwdData.smsCode"" placeholder=""请输入短信验证码"" style=""width: 25%""></el-input>
                            <el-button icon=""el-icon-mobile-phone"" v-on:click=""scPwdSend"" style=""width: 18%"" type=""success"" :disabled=""!smsBtnShow"">
                                <span v-show=""smsBtnShow"">获取验证码</span>
                                <span v-show=""!smsBtnShow"" class=""count"">{{count}} s</span>
                            </el-button>
                        </el-form-item>
                    </li>
                    <li class=""fundAccount_cash_a"">
                        <el-form-item label=""安全密码："" prop=""privatePassWord"">
                            <el-input type=""password"" placeholder=""请输入安全密码"" v-model=""scPwdData.privatePassWord"" show-password></el-input>
                        </el-form-item>
                    </li>
                    <li class=""fundAccount_cash_a"">
                        <el-form-item label=""确认密码："" prop=""privatePassWordTwo"">
                            <el-input type=""password"" placeholder=""请再次输入安全密码"" v-model=""scPwdData.privatePassWordTwo"" show-password></el-input>
                        </el-form-item>
                    </li>
                    <li style=""margin-top: 45px"">
                        <el-form-item>
                            <el-button type=""primary"" :loading=""submitLoading"" :disabled=""submitDisabled"" v-on:click=""submitSetScPwd('privateForm')"">设 置</el-button>
                            <el-button v-on:click=""resetForm('privateForm')"">重 置</el-button>
                        </el-form-item>
                    </li>
                </el-form>
            </el-tab-pane>
        </el-tabs>

    </ul>
</div>



");

            // Runs when the layout renders the script section; it loads two helper scripts and
            // emits the Vue instance with server values spliced into JavaScript literals.
            DefineSection("script", () =>
            {
                // A null model yields an empty string; otherwise Model.Mobile is used as is. It is
                // written twice below, once into mobileData and once into scPwdData.
                string mobile = Model == null ? "" : Model.Mobile;

                // The helper scripts are written before the inline Vue code that calls into them.
                WriteLiteral("\r\n\r\n    <script src=\"");
                // Href resolves the app-relative ~ path against the application root, so the
                // script URL stays correct when the site runs under a virtual directory.
                Write(Href("~/Scripts/Public/cymetix.vue.js"));
                WriteLiteral("\"></script>\r\n    <script src=\"");
                // jquery.cookie supplies $.cookie, which the countdown uses to read and write the
                // total cookie.
                Write(Href("~/Scripts/Public/jquery.cookie.js"));
                // Assigns '5-2' to menuVue.$data.activeMenu, then builds this page's Vue instance
                // on #app. submitLoading and submitDisabled start false, so the submit buttons are
                // live, and the bind-mobile tab starts selected.
                WriteLiteral(@"""></script>
    <script>

        menuVue.$data.activeMenu = '5-2';
        new Vue({
            el: '#app',
            data: {
                submitLoading: false,
                submitDisabled: false,
                activeName: 'bindMobile',
                disabled: ");
                // Writes lowercase true or false as text. Writing the C# bool directly would give
                // True or False, which are not JavaScript literals and would break the script.
                Write(hasMobile ? "true" : "false");
                // smsBtnShow and count drive the resend countdown. On creation, isTimeEnd starts
                // remainTime if a total cookie exists and isn't the text NaN or null. remainTime
                // disables the button and, every 1000 ms, reads total, shows it as count,
                // decrements it and writes it back. At zero it deletes the cookie with expires -1
                // and re-enables the button. Example: after a send sets total to 60, the display
                // steps 60, 59 … 1, and the button returns on the sixtieth tick. A reload
                // mid-countdown resumes from the stored value.
                WriteLiteral(@",
                smsBtnShow: true,  // 初始启用按钮
                count: '',   // 初始化次数
                mobileData: {
                    mobile: '");
                // Embeds the bound number in a single-quoted JavaScript string through Write,
                // which HTML-encodes it. An empty value leaves the mobile field blank for the user
                // to fill.
                Write(mobile);
                // The first captcha URL gets a millisecond timestamp query, and
                // changeMobilePicCode and changeScPwdPicCode do the same, so each request has a
                // distinct URL and the browser fetches a new image instead of a cached one.
                // mobileSend and scPwdSend first test the number against ^[1][3-9][0-9]{9}$:
                // 13912345678 passes, 12912345678 fails. They then post the whole data object to
                // /Api/Common/GetSmsCode. Only code 0 sets total to 60 and starts remainTime; any
                // other code shows result.msg.
                WriteLiteral(@"',
                    passWord: '',
                    smsCode: '',
                    picCode:'',
                    picCodeUrl:'/Member/User/PicCode' + ""?t="" + (new Date()).getTime(),
                },
                pwdData: {
                    passWord: '',
                    passWordNew: '',
                    passWordNewTwo:'',
                },
                scPwdData: {
                    mobile: '");
                // Same server value as above. handleClick treats an empty string here as no bound
                // number: when the security-password tab is chosen, it shows an error whose close
                // callback switches activeName back to bindMobile. With a number present, it
                // instead loads that tab's captcha, whose URL starts empty, so no image is
                // requested until then.
                Write(mobile);
                // The rules require the mobile to be exactly 11 characters and both codes exactly
                // 4; passwords are only required. Each submit handler follows one pattern. Local
                // checks come first: the number pattern for binding, and matching new and
                // confirmation values for both password forms, which lets two empty values through
                // to the required rules. Then it validates, sets submitLoading and submitDisabled,
                // and posts the form data. Success shows result.msg and reloads through
                // location.href. Failure re-enables submit when the message closes. resetForm
                // clears the fields and both flags.
                WriteLiteral(@"',
                    privatePassWord: '',
                    privatePassWordTwo: '',
                    smsCode: '',
                    picCodeUrl:'',
                    picCode:'',
                },
                mobileRules: {
                    mobile: [
                        { required: true, message: '请输入需要绑定的手机号', trigger: 'blur' },
                        { min:11, max:11, message: '手机号不正确', trigger: 'blur' }
                    ],
                    picCode: [
                        { required: true, message: '请输入图形验证码', trigger: 'change' },
                        { min:4, max:4, message: '请输入正确的图形验证码', trigger: 'blur' }
                    ],
                    smsCode: [
                        { required: true, message: '请输入短信验证码', trigger: 'change' },
                        { min:4, max:4, message: '请输入正确的短信验证码', trigger: 'blur' }
                    ],
                    passWord: [
                        { required: true, message: '请输入登录密码', trigger: 'blur' }
                    ]
                },
                pwdRules: {
                    passWord: [
                        { required: true, message: '请输入原登录密码', trigger: 'blur' }
                    ],
                    passWordNew: [
                        { required: true, message: '请输入新登录密码', trigger: 'blur' }
                    ],
                    passWordNewTwo: [
                        { required: true, message: '请输入确认密码', trigger: 'blur' }
                    ]
                },
                privateRules: {

                    picCode: [
                        { required: true, message: '请输入图形验证码', trigger: 'change' },
                        { min:4, max:4, message: '请输入正确的图形验证码', trigger: 'blur' }
                    ],
                    smsCode: [
                        { required: true, message: '请输入短信验证码', trigger: 'change' },
                        { min:4, max:4, message: '请输入正确的短信验证码', trigger: 'blur' }
                    ],
                    privatePassWord: [
                        { required: true, message: '请输入安全密码', trigger: 'blur' }
                    ],
                    privatePassWordTwo: [
                        { required: true, message: '请输入确认密码', trigger: 'blur' }
                    ]
                }

            },
            created:function(){
                this.isTimeEnd();
            },
            methods: {
                handleClick: function (tab, event) {
                    var that = this;
                    if (that.activeName == ""setScPwd"") {
                        if (that.scPwdData.mobile == """") {
                            that.$message({
                                showClose: true, type: 'error',
                                message: '设置安全密码请先绑定手机',
                                onClose: function () {
                                    that.activeName = 'bindMobile';
                                }
                            });
                        } else {
                            that.scPwdData.picCodeUrl = '/Member/User/piccode' + ""?t="" + (new Date()).getTime();
                        }

                    };
                    if (that.activeName == ""bindMobile"") {
                            that.mobileData.picCodeUrl = '/Member/User/piccode' + ""?t="" + (new Date()).getTime();
                    };
                },
                changeMobilePicCode: function () {
                    this.mobileData.picCodeUrl = ""/Member/User/piccode"" + ""?t="" + (new Date()).getTime();
                },
                changeScPwdPicCode: function () {
                    this.scPwdData.picCodeUrl = ""/Member/User/piccode"" + ""?t="" + (new Date()).getTime();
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
                },
                mobileSend: function () {
                    var that = this;
                    var phone = /^[1][3-9][0-9]{9}$/;
                    if (!phone.test(that.mobileData.mobile)) {
                        that.$message({
                            showClose: true, type: 'error',
                            message: '请输入正确的手机号',
                        });
                        return false;
                    } else {
                        $.ajax({
                            url: '/Api/Common/GetSmsCode',
                            type: 'Post',
                            data: that.mobileData,
                            dataType: 'json',
                            success: function (result) {
                                if (result.code==0) {
                                    $.cookie(""total"", 60);
                                    that.remainTime();
                                    that.$message({
                                        showClose: true, type: 'success',
                                        message: '验证码已发送',
                                    });
                                }
                                else {
                                    that.$message({
                                        showClose: true, type: 'error',
                                        message: result.msg,
                                    });
                                }
                             }
                        });
                    }
                },
                scPwdSend: function () {
                    var that = this;
                    var phone = /^[1][3-9][0-9]{9}$/;
                    if (!phone.test(that.scPwdData.mobile)) {
                        that.$message({
                            showClose: true, type: 'error',
                            message: '请输入正确的手机号',
                        });
                        return false;
                    } else {
                        $.ajax({
                            url: '/Api/Common/GetSmsCode',
                            type: 'Post',
                            data: that.scPwdData,
                            dataType: 'json',
                            success: function (result) {
                                if (result.code==0) {
                                    $.cookie(""total"", 60);
                                    that.remainTime();
                                    that.$message({
                                        showClose: true, type: 'success',
                                        message: '验证码已发送',
                                    });
                                }
                                else {
                                    that.$message({
                                        showClose: true, type: 'error',
                                        message: result.msg,
                                    });
                                }
                             }
                        });
                    }
                },
                submitBindMobile: function (formName) {
                    var that = this;
                    var phone = /^[1][3-9][0-9]{9}$/;
                    if (!phone.test(that.mobileData.mobile)) {
                        that.$message({
                            showClose: true, type: 'error',
                            message: '请输入正确的手机号',
                        });
                        return false;
                    }
                    that.$refs[formName].validate((valid) => {
                        if (valid) {
                            that.submitLoading = true;
                            that.submitDisabled = true;
                            $.ajax({
                                url: '/Api/User/BindMobile',
                                type: 'Post',
                                data: this.mobileData,
                                dataType: 'json',
                                success: function (result) {
                                    that.submitLoading = false;
                                    if (result.code==0) {
                                        that.$message({
                                            showClose: true, type: 'success',
                                            message: result.msg,
                                            onClose: function () {
                                                location.href = location.href;
                                            }
                                        });
                                    }
                                    else {
                                        that.$message({
                                            showClose: true, type: 'error',
                                            message: result.msg,
                                            onClose: function () {
                                                that.submitDisabled = false;
                                            }
                                        });
                                    }

                                }

                            });

                        } else {
                                    return false;
                                }
                    });
                },
                submitUnBindMobile: function (formName) {
                    var that = this;
                    that.$refs[formName].validate((valid) => {
                        if (valid) {
                            that.submitLoading = true;
                            that.submitDisabled = true;
                            $.ajax({
                                url: '/Api/User/UnBindMobile',
                                type: 'Post',
                                data: this.mobileData,
                                dataType: 'json',
                                success: function (result) {
                                    that.submitLoading = false;
                                    if (result.code==0) {
                                        that.$message({
                                            showClose: true, type: 'success',
                                            message: result.msg,
                                            onClose: function () {
                                                location.href = location.href;
                                            }
                                        });
                                    }
                                    else {
                                        that.$message({
                                            showClose: true, type: 'error',
                                            message: result.msg,
                                            onClose: function () {
                                                that.submitDisabled = false;
                                            }
                                        });
                                    }

                                        }

                                    });

                                } else {
                                    return false;
                                }
                            });
                },
                submitSetPwd: function (formName) {
                    var that = this;
                    if (that.pwdData.passWordNew != that.pwdData.passWordNewTwo) {
                        that.$message({
                            showClose: true, type: 'error',
                            message: ""二次密码不一致"",

                        });
                        return false;
                    };
                    that.$refs[formName].validate((valid) => {
                        if (valid) {
                            that.submitLoading = true;
                            that.submitDisabled = true;
                            $.ajax({
                                url: '/Api/User/SetPwd',
                                type: 'Post',
                                data: this.pwdData,
                                dataType: 'json',
                                success: function (result) {
                                    that.submitLoading = false;
                                    if (result.code==0) {
                                        that.$message({
                                            showClose: true, type: 'success',
                                            message: result.msg,
                                            onClose: function () {
                                                location.href = location.href;
                                            }
                                        });
                                    }
                                    else {
                                        that.$message({
                                            showClose: true, type: 'error',
                                            message: result.msg,
                                            onClose: function () {
                                                that.submitDisabled = false;
                                            }
                                        });
                                    }

                                }

                            });

                        } else {
                                    return false;
                                }
                    });
                },
                submitSetScPwd: function (formName) {
                    var that = this;
                    if (that.scPwdData.privatePassWord != that.scPwdData.privatePassWordTwo) {
                        that.$message({
                            showClose: true, type: 'error',
                            message: ""二次密码不一致"",

                        });
                        return false;
                    };
                    that.$refs[formName].validate((valid) => {
                        if (valid) {
                            that.submitLoading = true;
                            that.submitDisabled = true;
                            $.ajax({
                                url: '/Api/User/SetScPwd',
                                type: 'Post',
                                data: this.scPwdData,
                                dataType: 'json',
                                success: function (result) {
                                    that.submitLoading = false;
                                    if (result.code==0) {
                                        that.$message({
                                            showClose: true, type: 'success',
                                            message: result.msg,
                                            onClose: function () {
                                                location.href = location.href;
                                            }
                                        });
                                    }
                                    else {
                                        that.$message({
                                            showClose: true, type: 'error',
                                            message: result.msg,
                                            onClose: function () {
                                                that.submitDisabled = false;
                                            }
                                        });
                                    }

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
