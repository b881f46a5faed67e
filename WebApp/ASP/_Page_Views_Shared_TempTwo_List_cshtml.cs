#pragma warning disable 1591

namespace ASP
{
    #line hidden
    using System.Collections.Generic;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Data.Entity.Spatial;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Profile;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using WebApp;
    
    #line 1 "..\..\Views\Shared\TempTwo\List.cshtml"
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Shared\TempTwo\List.cshtml"
    using WebApp.Controllers;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Shared\TempTwo\List.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Shared\TempTwo\List.cshtml"
    
    #line default
    #line hidden
    #line 5 "..\..\Views\Shared\TempTwo\List.cshtml"
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Shared\TempTwo\List.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Shared\TempTwo\List.cshtml"
    using System.Web.SessionState;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Shared\TempTwo\List.cshtml"
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Shared\TempTwo\List.cshtml"
    using CYMETIX.Core;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Shared\TempTwo\List.cshtml"
    
    #line default
    #line hidden
    
    #line 11 "..\..\Views\Shared\TempTwo\List.cshtml"
    using System.Net.Http;
    
    #line default
    #line hidden
    
    #line 12 "..\..\Views\Shared\TempTwo\List.cshtml"
    using System.Net.Http.Headers;
    
    #line default
    #line hidden
    
    #line 13 "..\..\Views\Shared\TempTwo\List.cshtml"
    
    #line default
    #line hidden
    
    #line 14 "..\..\Views\Shared\TempTwo\List.cshtml"
    
    #line default
    #line hidden
    
    #line 15 "..\..\Views\Shared\TempTwo\List.cshtml"
    using Newtonsoft.Json;
    
    #line default
    #line hidden
    
    #line 16 "..\..\Views\Shared\TempTwo\List.cshtml"
    using HtmlAgilityPack;
    
    #line default
    #line hidden
    
    #line 17 "..\..\Views\Shared\TempTwo\List.cshtml"
    
    #line default
    #line hidden
    
    #line 18 "..\..\Views\Shared\TempTwo\List.cshtml"
    using System.Net.Http.Formatting;
    
    #line default
    #line hidden
    
    #line 19 "..\..\Views\Shared\TempTwo\List.cshtml"
    
    #line default
    #line hidden
    
    #line 20 "..\..\Views\Shared\TempTwo\List.cshtml"
    using CYMETIX.Core.Common;
    
    #line default
    #line hidden
    
    #line 21 "..\..\Views\Shared\TempTwo\List.cshtml"
    
    #line default
    #line hidden
    
    #line 22 "..\..\Views\Shared\TempTwo\List.cshtml"
    
    #line default
    #line hidden
    
    #line 23 "..\..\Views\Shared\TempTwo\List.cshtml"
    
    #line default
    #line hidden
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/TempTwo/List.cshtml")]

    public class _Page_Views_Shared_TempTwo_List_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Page_Views_Shared_TempTwo_List_cshtml()
        {
        }
protected global_asax ApplicationInstance {
	get {
		return ((global_asax)(Context.ApplicationInstance));
	}
}
        public override void Execute()
        {
WriteLiteral("任务大厅2\r\n11");
        }
    }
    
    #pragma warning restore 1591
}
