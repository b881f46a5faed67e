#pragma warning disable 1591

namespace ASP
{
    using System.Collections.Generic;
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
    using WebApp;
    
    #line 1 "..\..\Areas\Member\Views\SellTaskMoney\List.cshtml"
    using WebApp.Areas.Member.Controllers;
    
    #line default
    #line hidden
    using WebApp.Helper;
    using CYMETIX.Model.Model;
    
    using WebApp.Controllers;
    using RuntimeBinder = Microsoft.CSharp.RuntimeBinder;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    
    #line hidden
    public partial class _Page_Areas_Member_Views_SellTaskMoney_List_cshtml : System.Web.Mvc.WebViewPage<dynamic> {
    }
}
#pragma warning restore 1591
