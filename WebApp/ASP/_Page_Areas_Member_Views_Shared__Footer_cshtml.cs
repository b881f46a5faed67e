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
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 1 "..\..\Areas\Member\Views\Shared\_Footer.cshtml"
    
    #line default
    #line hidden
    using CYMETIX.WebApp;
    
    #line 3 "..\..\Areas\Member\Views\Shared\_Footer.cshtml"
    using CYMETIX.DAL;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Member/Views/Shared/_Footer.cshtml")]
    public partial class _Page_Areas_Member_Views_Shared__Footer_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Page_Areas_Member_Views_Shared__Footer_cshtml()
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
WriteLiteral("<footer>\r\n    <div");

WriteLiteral(" class=\"ekufooter\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"ekufooter-remark\"");

WriteLiteral(">\r\n            <p");

WriteLiteral(" class=\"misavioCopy\"");

WriteLiteral(">\r\n                Copyright&nbsp;&nbsp;© 2019");

            
            #line 9 "..\..\Areas\Member\Views\Shared\_Footer.cshtml"
                                  Write(SysConfigsStatic.ConfigValue("sys_web_name", true));

            
            #line default
            #line hidden
WriteLiteral(" &nbsp;&nbsp;");

            
            #line 9 "..\..\Areas\Member\Views\Shared\_Footer.cshtml"
                                                                                    Write(SysConfigsStatic.ConfigValue("sys_web_beian", true));

            
            #line default
            #line hidden
WriteLiteral(" &nbsp;&nbsp;版权所有\r\n                <img");

WriteLiteral(" style=\"margin: 15px 11px 0 31px;\"");

WriteAttribute("src", Tuple.Create(" src=\"", 365), Tuple.Create("\"", 394)
            , Tuple.Create(Tuple.Create("", 371), Tuple.Create<System.Object, System.Int32>(Href("~/Image/Member/hyrz.png")
            , 371), false)
);

WriteLiteral(" />\r\n            </p>\r\n        </div>\r\n    </div>\r\n</footer>\r\n<div>\r\n");

WriteLiteral("    ");

            
            #line 14 "..\..\Areas\Member\Views\Shared\_Footer.cshtml"
Write(Html.Raw(SysConfigsStatic.ConfigValue("sys_web_statistical_code", true)));

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>");

        }
    }
}
#pragma warning restore 1591
