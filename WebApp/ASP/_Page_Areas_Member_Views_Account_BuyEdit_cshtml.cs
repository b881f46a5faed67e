/*
 * Renders the page for adding or editing a member's buyer account on one shopping platform, and
 * the page submits it through an AJAX post. Execute reads the platform from ViewBag and the
 * existing account, if any, from Model. From these it builds one anonymous object holding the form
 * values, the screenshot upload slots, and the option lists. It writes the form markup, then
 * embeds that object as JSON in the "script" section, where a Vue instance binds it to the form.
 */
namespace ASP
{
    using CYMETIX.Model;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using WebApp;
    using CYMETIX.Core.Extensions;
    
    #line 2 "..\..\Areas\Member\Views\Account\BuyEdit.cshtml"
    
    #line default
    #line hidden




	
    
    #line 3 "..\..\Areas\Member\Views\Account\BuyEdit.cshtml"
    
    #line default
    #line hidden




	
    
    #line 4 "..\..\Areas\Member\Views\Account\BuyEdit.cshtml"
    
    #line default
    #line hidden

	
    
    #line 5 "..\..\Areas\Member\Views\Account\BuyEdit.cshtml"
    using CYMETIX.Model;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Areas\Member\Views\Account\BuyEdit.cshtml"
    
    #line default
    #line hidden

    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Member/Views/Account/BuyEdit.cshtml")]
    public partial class _Page_Areas_Member_Views_Account_BuyEdit_cshtml : System.Web.Mvc.WebViewPage<BuyAccountModel>
    {

        public _Page_Areas_Member_Views_Account_BuyEdit_cshtml()
        {}

        /// <summary>
        /// Typed access to the application object serving the current request, so members declared
        /// on global_asax can be used without casting at each call site.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                // The direct cast throws InvalidCastException if the request's application is not
                // a global_asax, and it needs a live request context.
                return ((global_asax)(base.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// The add/edit form of a buy account: the account, the buyer's profile and delivery address, and the
        /// screenshots the platform's settings ask for; it posts to /Api/Account/BuyAccountEdit.
        /// </summary>
        public override void Execute()
        {
            // Title meaning "bind buyer account"; it is used for both adding and editing, while
            // the card heading below tells the two apart.
            ViewBag.Title = "绑定买号";
            // ViewBag.Platform must be set to a TaskPlatformModel, because every later step reads
            // its CallKey, Id or Name and would throw on null.
            var plat = (TaskPlatformModel)ViewBag.Platform;
            // Upload slots for the screenshots this platform requires; the client turns each entry
            // into one upload field.
            var shots = new System.Collections.Generic.List<object>();
            // Each entry has the form platform key:form field:label. Entries for all three
            // platforms share one list, so a single filter picks the right ones.
            foreach (var s in new[] { "TaoBao:TbUserInfo:淘宝用户信息截图", "TaoBao:TbEvaluate:评价截图", "TaoBao:TbTaoQi:淘气值截图", "TaoBao:TbAlipayAuthentic:支付宝实名认证截图", "TaoBao:TbHuaBei:花呗额度截图", "Jd:JdUserInfo:京东用户信息截图", "Jd:JdVipScore:京东会员积分截图", "Pdd:PddUserInfo:拼多多用户信息截图" })
            {
                var p = s.Split(':');
                // ViewData["Need…"] is unboxed only when the platform matches, because && stops
                // early, so the controller only has to set the flags for the current platform. For
                // example, "Jd:JdVipScore:…" with CallKey "Jd" and NeedJdVipScore true adds { attr
                // = "JdVipScore", label = … }.
                if (p[0] == plat.CallKey && (bool)ViewData["Need" + p[1]]) shots.Add(new { attr = p[1], label = p[2] });
            }
            // Only TaoBao and Jd have a level enum; any other platform gets null, which becomes a
            // JSON null, and v-if then hides the level select.
            var levels = plat.CallKey == "TaoBao" ? typeof(BuyAccountModel.EnumTbAccountLevel) : plat.CallKey == "Jd" ? typeof(BuyAccountModel.EnumJdAccountLevel) : null;
            // Its property names become the Vue data keys, so renaming one also means changing the
            // markup and script that read it.
            var data = new
            {
                formData = new
                {
                    Id = Model == null ? 0 : Model.Id, PlatformId = plat.Id, Account = Model == null ? "" : Model.Account, Sex = Model == null ? 1 : (int)Model.Sex, Ages = Model == null ? 1 : (int)Model.Ages,
                    AccountLevel = Model == null ? 1 : Model.AccountLevel, GoodsName = Model == null ? "" : Model.GoodsName, GoodsTel = Model == null ? "" : Model.GoodsTel,
                    GoodsProvince = Model == null ? "" : Model.GoodsProvince, GoodsCity = Model == null ? "" : Model.GoodsCity, GoodsArea = Model == null ? "" : Model.GoodsArea, GoodsAddress = Model == null ? "" : Model.GoodsAddress,
                    TbUserInfo = ViewBag.TbUserInfo ?? "", TbEvaluate = ViewBag.TbEvaluate ?? "", TbTaoQi = ViewBag.TbTaoQi ?? "", TbAlipayAuthentic = ViewBag.TbAlipayAuthentic ?? "", TbHuaBei = ViewBag.TbHuaBei ?? "",
                    JdUserInfo = ViewBag.JdUserInfo ?? "", JdVipScore = ViewBag.JdVipScore ?? "", PddUserInfo = ViewBag.PddUserInfo ?? ""
                },
                shots,
                ages = System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<System.Enum>(System.Enum.GetValues(typeof(BuyAccountModel.EnumAges))), a => new { name = a.GetDescription(), value = System.Convert.ToInt32(a) }),
                levels = levels == null ? null : System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<System.Enum>(System.Enum.GetValues(levels)), a => new { name = a.ToString(), value = System.Convert.ToInt32(a) }),
                plat = plat.CallKey,
                submitLoading = false
            };
            // The root div has id "app", which the script's el selector mounts to. v-cloak hides
            // the raw template until Vue compiles it.
            WriteLiteral(@"
<div class=""fundAccount_right myfr"" id=""app"" v-cloak>
    <el-card shadow=""never"">
        <div slot=""header""><span class=""fundNews_right_title"">");
            // A present Model means an existing account, so the heading shows the edit wording;
            // otherwise it shows the bind wording.
            Write(Model == null ? "绑定" : "修改");
            Write(plat.Name);
            WriteLiteral(@"买号</span></div>
        <el-form ref=""form"" :model=""formData"" label-width=""140px"" style=""width:600px"">
            <el-form-item label=""买号"" required><el-input v-model=""formData.Account"" :disabled=""formData.Id>0""></el-input></el-form-item>
            <el-form-item label=""性别""><el-radio-group v-model=""formData.Sex""><el-radio :label=""1"">男</el-radio><el-radio :label=""2"">女</el-radio></el-radio-group></el-form-item>
            <el-form-item label=""年龄段""><el-select v-model=""formData.Ages""><el-option v-for=""a in ages"" :key=""a.value"" :label=""a.name"" :value=""a.value""></el-option></el-select></el-form-item>
            <el-form-item label=""信誉等级"" v-if=""levels""><el-select v-model=""formData.AccountLevel""><el-option v-for=""a in levels"" :key=""a.value"" :label=""a.name"" :value=""a.value""></el-option></el-select></el-form-item>
            <el-form-item label=""收货人""><el-input v-model=""formData.GoodsName""></el-input></el-form-item>
            <el-form-item label=""收货电话""><el-input v-model=""formData.GoodsTel""></el-input></el-form-item>
            <el-form-item label=""收货地区"">
                <el-input v-model=""formData.GoodsProvince"" placeholder=""省"" style=""width:32%""></el-input>
                <el-input v-model=""formData.GoodsCity"" placeholder=""市"" style=""width:32%""></el-input>
                <el-input v-model=""formData.GoodsArea"" placeholder=""区"" style=""width:32%""></el-input>
            </el-form-item>
            <el-form-item label=""详细地址""><el-input v-model=""formData.GoodsAddress""></el-input></el-form-item>
            <el-form-item v-for=""s in shots"" :key=""s.attr"" :label=""s.label"">
                <cymetix-upload v-on:uploaded=""upload"" :attr=""s.attr"" :src=""formData[s.attr]"" path=""BuyAccount""></cymetix-upload>
            </el-form-item>
            <el-form-item>
                <el-button type=""primary"" :loading=""submitLoading"" v-on:click=""submitForm"">提交审核</el-button>
                <el-button v-on:click=""history.back()"">返回</el-button>
            </el-form-item>
        </el-form>
    </el-card>
</div>
");
            // The layout has to render a "script" section for this code to reach the page.
            DefineSection("script", () =>
            {
                WriteLiteral("\r\n    <script src=\"");
                Write(Href("~/Scripts/Public/cymetix.vue.js"));
                WriteLiteral("\"></script>\r\n    <script>\r\n        menuVue.$data.activeMenu = '");
                // The active menu key is chosen by platform; any platform that is neither TaoBao
                // nor Jd falls to the last key.
                Write(plat.CallKey == "TaoBao" ? "2-1" : plat.CallKey == "Jd" ? "2-2" : "2-3");
                WriteLiteral("';\r\n        var data = ");
                WriteLiteral(Newtonsoft.Json.JsonConvert.SerializeObject(data, new Newtonsoft.Json.JsonSerializerSettings { StringEscapeHandling = Newtonsoft.Json.StringEscapeHandling.EscapeHtml }));
                // submitForm only checks that Account is non-empty on the client. A result with
                // code 0 shows the message and then navigates to the list filtered by platform
                // key. Any other code only shows result.msg. submitLoading is reset only in the
                // success callback.
                WriteLiteral(@";
        new Vue({
            el: '#app',
            data: data,
            methods: {
                upload: function (obj) {
                    this.formData[obj.attr] = obj.url;
                },
                submitForm: function () {
                    var that = this;
                    if (that.formData.Account == '') { that.$message({ type: 'error', message: '请填写买号' }); return; }
                    that.submitLoading = true;
                    $.ajax({
                        url: '/Api/Account/BuyAccountEdit', type: 'Post', data: that.formData, dataType: 'json',
                        success: function (result) {
                            that.submitLoading = false;
                            if (result.code == 0) {
                                that.$message({ type: 'success', message: result.msg, onClose: function () { location.href = '/Member/Account/BuyList?plat=' + that.plat; } });
                            } else {
                                that.$message({ type: 'error', message: result.msg });
                            }
                        }
                    });
                }
            }
        });
    </script>
");
            });
        }
    }
}
