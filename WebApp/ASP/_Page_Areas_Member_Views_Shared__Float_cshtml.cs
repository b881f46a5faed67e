#pragma warning disable 1591

namespace ASP
{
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
    
    #line 1 "..\..\Areas\Member\Views\Shared\_Float.cshtml"
    using Senparc.Weixin.MP.Helpers;
    
    #line default
    #line hidden
    using CYMETIX.WebApp;
    
    #line 3 "..\..\Areas\Member\Views\Shared\_Float.cshtml"
    using CYMETIX.DAL;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Member/Views/Shared/_Float.cshtml")]
    public partial class _Page_Areas_Member_Views_Shared__Float_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Page_Areas_Member_Views_Shared__Float_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
WriteLiteral("\r\n");

WriteLiteral("<link");

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" charset=\"UTF-8\"");

WriteLiteral(" href=\"https://static.shop.example/css/public_module/web_float.css?v=201893301\"");

WriteLiteral(">\r\n\r\n<div");

WriteLiteral(" class=\"web_float\"");

WriteLiteral(">\r\n    <!--<a href=\"/addchance-list\" target=\"_blank\" class=\"title\" style=\"background: " +
"url(/img/web_public/web_float_icon10.png) no-repeat center 2px;\">增<br/>加<br/>30" +
"%<br/>中<br/>奖<br/>率</a>-->\r\n    <a");

WriteLiteral(" href=\"/user-index\"");

WriteLiteral(" target=\"_blank\"");

WriteLiteral(" style=\"margin-top: 50px;\"");

WriteLiteral(" class=\"personal_center\"");

WriteLiteral("><img");

WriteLiteral(" src=\"/img/web_public/web_float_icon9.png\"");

WriteLiteral(" class=\"web_icon\"");

WriteLiteral(" />个人中心</a>\r\n    <em></em>\r\n    <a");

WriteLiteral(" href=\"/user-lattery-message?status=1\"");

WriteLiteral(" target=\"_blank\"");

WriteLiteral(" class=\"win_notices\"");

WriteLiteral(" style=\"position: relative;background: #ff366f;\"");

WriteLiteral(">\r\n        <span");

WriteLiteral(" class=\"misavio_win_number\"");

WriteLiteral(" style=\"background: black;\"");

WriteLiteral(">0</span><img");

WriteLiteral(" src=\"/img/web_public/web_float_icon11.png\"");

WriteLiteral(" class=\"web_icon\"");

WriteLiteral(" />中奖通知\r\n    </a>\r\n    <em></em>\r\n    <div");

WriteLiteral(" class=\"customer_service\"");

WriteLiteral(">\r\n        <a");

WriteLiteral(" href=\"javascript:;\"");

WriteLiteral(" class=\"customer_service\"");

WriteLiteral("><img");

WriteLiteral(" src=\"/img/web_public/web_float_icon2.png\"");

WriteLiteral(" class=\"web_icon\"");

WriteLiteral(" />售后客服</a>\r\n        <div");

WriteLiteral(" class=\"relation_box\"");

WriteLiteral(">\r\n            <img");

WriteLiteral(" src=\"/img/web_public/web_float_sign.png\"");

WriteLiteral(" />\r\n            <p");

WriteLiteral(" class=\"float_window_title\"");

WriteLiteral(">用户问题</p>\r\n            <div");

WriteLiteral(" class=\"user\"");

WriteLiteral(">\r\n                <p>买家客服：<a");

WriteLiteral(" target=\"_blank\"");

WriteLiteral(" class=\"userqiyu_access\"");

WriteLiteral(" datauid=\"959444\"");

WriteLiteral(" datanick=\"10000000000\"");

WriteLiteral(" href=\"javascript:;\"");

WriteLiteral(">点击联系</a></p>\r\n                <span>(处理各类买家售前和售后问题的咨询)</span>" +
"\r\n            </div>\r\n            <p");

WriteLiteral(" class=\"float_window_title\"");

WriteLiteral(">商家问题</p>\r\n            <div");

WriteLiteral(" class=\"seller\"");

WriteLiteral(">\r\n                <p>商家售后客服：<a");

WriteLiteral(" target=\"_blank\"");

WriteLiteral(" href=\"http://wpa.qq.com/msgrd?v=3&uin=100000000&site=qq&menu=yes\"");

WriteLiteral(">点击联系</a></p>\r\n                <span>(处理投诉、活动发布、审核、暂停、结算、买" +
"家违规等非运营类商家售后问题的咨询)</span>\r\n                <em");

WriteLiteral(" style=\"opacity: 1;background: none;filter: alpha(opacity = 100)\"");

WriteLiteral(">运营/活动效果请咨询运营顾问</em>\r\n            </div>\r\n        </div>\r\n    </div>\r\n    <em></e" +
"m>\r\n    <a");

WriteLiteral(" href=\"/newer-activity?newpage\"");

WriteLiteral(" target=\"_blank\"");

WriteLiteral(" class=\"new_people\"");

WriteLiteral("><img");

WriteLiteral(" src=\"/img/web_public/web_float_icon8.png\"");

WriteLiteral(" class=\"web_icon\"");

WriteLiteral(" />新人必中</a>\r\n    <em></em>\r\n    <a");

WriteLiteral(" href=\"/help/help_index\"");

WriteLiteral(" target=\"_blank\"");

WriteLiteral(" class=\"help_center\"");

WriteLiteral("><img");

WriteLiteral(" src=\"/img/web_public/web_float_icon5.png\"");

WriteLiteral(" class=\"web_icon\"");

WriteLiteral(" />帮助中心</a>\r\n    <em></em>\r\n    <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" class=\"top\"");

WriteLiteral("><img");

WriteLiteral(" src=\"/img/web_public/web_float_top.png\"");

WriteLiteral(" /></a>\r\n</div>");

        }
    }
}
#pragma warning restore 1591
