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
    using CYMETIX.Common;
    
    #line default
    #line hidden

    public partial class _Page_Areas_Member_Views_Account_BuyEdit_cshtml : System.Web.Mvc.WebViewPage<BuyAccountModel>
    {

        public _Page_Areas_Member_Views_Account_BuyEdit_cshtml()
        {}

        /// <summary>
        /// Typed access to the application object serving the current request, so members declared
        /// on global_asax can be used without casting at each call site.
        /// </summary>
        protected WebApp.global_asax ApplicationInstance {
            get {
                // The direct cast throws InvalidCastException if the request's application is not
                // a global_asax, and it needs a live request context.
                return ((WebApp.global_asax)(base.Context.ApplicationInstance));
            }
        }
    }
}
