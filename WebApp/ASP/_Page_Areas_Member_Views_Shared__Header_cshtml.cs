namespace ASP {
    using System;
    using System.IO;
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
    using CYMETIX.Model;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Member/Views/Shared/_Header.cshtml")]
    public class _Page_Areas_Member_Views_Shared__Header_cshtml : System.Web.Mvc.WebViewPage<dynamic> {
        
        public _Page_Areas_Member_Views_Shared__Header_cshtml() {
        }
        
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        public override void Execute() {


WriteLiteral("\r\n<div class=\"web_nav\">\r\n    <div class=\"nav_center clearfix\">\r\n        <p class=\"myfl\">\r\n");

     if(ViewBag.IsAuthenticated != null && ViewBag.IsAuthenticated){

WriteLiteral("                <span class=\"personnews-user\">\r\n                    <span class=\"personnews-user_name\" style=\"cursor: pointer;\">");

Write(ViewBag.LoginName);

WriteLiteral("</span>\r\n                    <span class=\"personnews-user_link\">\r\n                        " +
"<span class=\"clearfix\" style=\"margin-bottom: 24px;\">\r\n                            <a href" +
"=\"/member/home/index\" class=\"myfl\">");

Write(ViewBag.RoleType);

WriteLiteral("中心</a>\r\n                        </span>\r\n                        <span class=\"clea" +
"rfix\">\r\n                            <a href=\"/member/home/logout\" class=\"myfl\">退出</a>\r\n   " +
"                     </span>\r\n                    </span>\r\n                </span>\r\n" +
"");

WriteLiteral("                <i>|</i>\r\n");

WriteLiteral("                <a href=\"/member/message/index\" id=\"web_notice_numbox\">通知（<span class" +
"=\"web_notice_num\">");

Write(ViewBag.needReadMsg);

WriteLiteral("</span>）</a>\r\n");

     }
     else
     {

WriteLiteral("                <a href=\"/account/login\" class=\"\">登录</a><i>|</i>\n");

WriteLiteral("                <a href=\"/account/register?role=1\">试客注册</a><i>|</i>\n");

WriteLiteral("                <a href=\"/account/register?role=2\">商家注册</a>\r\n");

     }

WriteLiteral("        </p>\r\n        <p class=\"myfr\">\r\n            <a href=\"/\">");

Write(CYMETIX.DAL.SysConfigsStatic.ConfigValue("sys_web_name", true));

WriteLiteral("首页</a>\r\n            ");

WriteLiteral("\r\n");

     if (ViewBag.RoleType == UserInfoModel.EnumRoleType.试客)
    {

WriteLiteral("                <i>|</i>\r\n");

WriteLiteral("                <a href=\"/Member/User/Invitation\">推广赚钱</a>\r\n");

    }

WriteLiteral("            <i>|</i>\r\n            <a href=\"javascript:;\" onclick=\"show_favorite(locat" +
"ion.href, document.title);\"><img src=\"/image/member/web_top_star.png\" />收藏我们" +
"</a>\r\n            <i>|</i>\r\n            <a href=\"/help/index\" target=\"_blank\">帮助中心</a" +
">\r\n\r\n        </p>\r\n    </div>\r\n</div>\r\n<header>\r\n    <div class=\"main clearfix\">\r\n  " +
"      <h1 class=\"logo\">\r\n            <a href=\"/member/home/index\"><img");

WriteAttribute("src", Tuple.Create(" src=\"", 2173), Tuple.Create("\"", 2224)
            
            #line 64 "..\..\Areas\Member\Views\Shared\_Header.cshtml"
                                            , Tuple.Create(Tuple.Create("", 2179), Tuple.Create<System.Object, System.Int32>(CYMETIX.DAL.SysConfigsStatic.ConfigValue("sys_web_logo", true)
            
            #line default
            #line hidden
, 2179), false)
);

WriteLiteral(" alt=\"\" style=\"margin-top: -10px;width:180px\" /></a>\r\n        </h1>\r\n        <span cl" +
"ass=\"background_name\"><a href=\"/member/home/index\" style=\"color:#666666;\">");

Write(ViewBag.RoleType);

WriteLiteral("管理中心</a></span>\r\n    </div>\r\n</header>");

        }
    }
}
