/*
 * Renders the member account top-up page: the markup for a Vue app with Element UI tags shows the
 * current balance from ViewBag.Money, the Alipay payee name and account read from
 * SysConfigsStatic, an amount input and a pay button, plus a dialog holding a QR image. A "script"
 * section creates the Vue instance that binds to this markup. When the button is clicked, the
 * amount is sent to /Member/Wealth/CreateQRCode and the returned base64 text becomes the dialog
 * image. The script mounts on the #app element, so it only works if the layout places the section
 * where that element already exists.
 */
namespace ASP
{
    using System.Net;
    using System.Security;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Routing;
    using System.Web.WebPages;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.Optimization;
    using CYMETIX.Core;
    using CYMETIX.Core;
    using CYMETIX.DAL;
    using CYMETIX.Model;
    using Newtonsoft.Json;
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Member/Views/Wealth/RechargePay.cshtml")]
    public class _Page_Areas_Member_Views_Wealth_RechargePay_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Page_Areas_Member_Views_Wealth_RechargePay_cshtml()
        {
        }
        /// <summary>
        /// Casts the current request's application object to global_asax, so the cast throws if the
        /// running application is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// The output is built in call order, and many tags are split across calls, such as
        /// "&lt;div" followed by " id=\"app\"". Reordering or dropping a call produces broken
        /// markup.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 3 "..\..\Areas\Member\Views\Wealth\RechargePay.cshtml"
  
    // Setting the title here works because the view body runs before its layout, so the layout can
    // read ViewBag.Title when it renders.
    ViewBag.Title = "帐户充值";

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<div");

WriteLiteral(" id=\"app\"");

WriteLiteral(" v-cloak>\r\n    <el-card");

WriteLiteral(" shadow=\"never\"");

WriteLiteral(" style=\"min-height: 900px;\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" slot=\"header\"");

WriteLiteral(" class=\"clearfix\"");

WriteLiteral(">\r\n            <span");

WriteLiteral(" style=\"font-size:18px\"");

WriteLiteral(">帐户充值</span>\r\n        </div>\r\n        <template>\r\n            <el-tabs");

WriteLiteral(" v-model=\"activeName\"");

WriteLiteral(" type=\"border-card\"");

WriteLiteral(">\r\n                <el-tab-pane");

WriteLiteral(" label=\"在线充值\"");

WriteLiteral(" name=\"first\"");

WriteLiteral(">\r\n                    <el-form");

WriteLiteral(" ref=\"form\"");

WriteLiteral(" :model=\"formData\"");

WriteLiteral(" label-width=\"100px\"");

WriteLiteral(">\r\n                        <el-form-item");

WriteLiteral(" label=\"帐号余额：\"");

WriteLiteral(">\r\n                            <h3>");

            
            #line 28 "..\..\Areas\Member\Views\Wealth\RechargePay.cshtml"
                           // The value is written as it stands and HTML-encoded, with no number
                           // formatting. Its own text form decides how the balance and its
                           // decimals look before the "元" suffix.
                           Write(ViewBag.Money);

            
            #line default
            #line hidden
WriteLiteral("元</h3>\r\n                        </el-form-item>\r\n                        <el-form-item");

WriteLiteral(" label=\"充值方式：\"");

WriteLiteral(">\r\n                            支付宝\r\n                        </el-form-item>\r\n                        <el-form-item");

WriteLiteral(" label=\"收款人：\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 35 "..\..\Areas\Member\Views\Wealth\RechargePay.cshtml"
                       // The lookup runs in Execute, so every render reads the current configured
                       // value rather than a copy kept by the page.
                       Write(SysConfigsStatic.ConfigValue("recharge_alipay_name", true));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </el-form-item>\r\n                        <el-form-item");

WriteLiteral(" label=\"收款帐号：\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 38 "..\..\Areas\Member\Views\Wealth\RechargePay.cshtml"
                       // Uses the same lookup and flag as the payee name, with a different key.
                       Write(SysConfigsStatic.ConfigValue("recharge_alipay_account", true));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </el-form-item>\r\n                        <el-form-item");

WriteLiteral(" label=\"充值金额：\"");

WriteLiteral(">\r\n                            <el-input-number");

// The .number modifier keeps money numeric for the request query. With the start value 100 and
// :step of 10, one click up gives 110, and :precision shows two decimals.
WriteLiteral(" v-model.number=\"formData.money\"");

WriteLiteral(" controls-position=\"right\"");

WriteLiteral(" :precision=\"2\"");

WriteLiteral(" :step=\"10\"");

WriteLiteral(">\r\n                                    </el-input-number>\r\n                            ");

WriteLiteral("元\r\n                        </el-form-item>\r\n                        <el-form-item>\r\n                            <el-button");

WriteLiteral(" type=\"primary\"");

// GoPay is defined in the methods of the Vue instance in the script section below.
WriteLiteral(" v-on:click=\"GoPay\"");

WriteLiteral(">立即充值</el-button>\r\n                        </el-form-item>\r\n                    </el-form>\r\n                </el-tab-pane>\r\n                <el-tab-pane");

WriteLiteral(" label=\"网银汇款\"");

WriteLiteral(" name=\"second\"");

// This second tab has no content, so selecting it shows an empty pane.
WriteLiteral("></el-tab-pane>\r\n            </el-tabs>\r\n        </template>\r\n    </el-card>\r\n    <el-dialog");

WriteLiteral(" title=\"打开支付宝扫码付款\"");

// With .sync, closing the dialog through its own close control sets dialogVisible back to false.
// The footer button does this directly.
WriteLiteral("\r\n                :visible.sync=\"dialogVisible\"");

WriteLiteral("\r\n                width=\"400px\"");

WriteLiteral("\r\n               :lock-scroll=\"false\"");

WriteLiteral(">\r\n        <p");

WriteLiteral(" style=\"text-align:center\"");

WriteLiteral(">\r\n            <span");

WriteLiteral(" style=\"color: Red; font-weight: bold; font-size: 25px\"");

// This binds to the same formData.money as the input, so the shown amount follows any later change
// to the input.
WriteLiteral(">￥{{formData.money}}元</span>\r\n        </p>\r\n        <p");

WriteLiteral(" style=\"text-align:center\"");

WriteLiteral(">\r\n            <img");

WriteLiteral(" id=\"ewmsrc\"");

WriteLiteral(" width=\"300\"");

WriteLiteral(" height=\"300\"");

// The image source is the base64 text from the server with a data URI prefix added. Until a reply
// arrives, qrCodeBase64 is empty and the image has no usable source.
WriteLiteral(" :src=\"\'data:image/jpg;base64,\'+qrCodeBase64\"");

WriteLiteral(" />\r\n        </p>\r\n        <p");

WriteLiteral(" style=\"text-align:center\"");

WriteLiteral(">*付款成功后请关闭页面，正常5分钟之内到账</p>\r\n        <span");

WriteLiteral(" slot=\"footer\"");

WriteLiteral(" class=\"dialog-footer\"");

WriteLiteral(">\r\n            <el-button");

WriteLiteral(" type=\"primary\"");

WriteLiteral(" v-on:click=\"dialogVisible = false\"");

WriteLiteral(">关 闭</el-button>\r\n        </span>\r\n    </el-dialog>\r\n</div>\r\n");

// The delegate only runs when the layout renders the "script" section. ASP.NET throws if a defined
// section is never rendered.
DefineSection("script", () => {

// If the global menuVue is missing, the first statement throws and new Vue never runs. GoPay opens
// the dialog before the request returns, so the amount shows right away. qrCodeBase64 is only
// replaced on success, so the dialog can still show an earlier QR code. On failure, the error
// message appears and the dialog stays open.
WriteLiteral("\r\n    <script>\r\n        \r\n        menuVue.$data.activeMenu = \'4-1\';\r\n        new Vue" +
"({\r\n            el: \'#app\',\r\n            data: {\r\n                activeName: \'first\',\r\n" +
"                dialogVisible: false,\r\n                qrCodeBase64: \'\',\r\n     " +
"           formData: { money: 100 }\r\n            },\r\n            methods: {\r\n     " +
"           GoPay: function () {\r\n                    var that = this;\r\n             " +
"       this.dialogVisible = true;\r\n                    $.get(\"/Member/Wealth/CreateQR" +
"Code\", { money : that.formData.money }, function (data) {\r\n                        i" +
"f (data.suc) {\r\n                            that.qrCodeBase64 = data.msg;\r\n          " +
"              }\r\n                        else {\r\n                            that" +
".$message.error(data.msg);\r\n                        }\r\n                    });\r\n    " +
"            }\r\n            }\r\n        });\r\n    </script>\r\n");

});

        }
    }
}
