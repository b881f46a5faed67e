#pragma warning disable 1591

namespace ASP
{
    #line hidden
    using System.Data.Linq;
    using System.Data.Objects.DataClasses;
    using System.Data.SqlTypes;
    using System.Diagnostics;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using WebApp;
    
    #line 3 "..\..\Global.asax"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Global.asax"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Global.asax"
    
    #line default
    #line hidden
    
    #line 6 "..\..\Global.asax"
    using System.Web;
    
    #line default
    #line hidden
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class global_asax : MvcApplication
    {
private static bool @__initialized;
[System.Diagnostics.DebuggerNonUserCodeAttribute()]
public global_asax()
{
	if ((global_asax.@__initialized == false))
	{
		global_asax.@__initialized = true;
	}
}
protected System.Web.Profile.DefaultProfile Profile {
	get {
		return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
	}
}
    }
}

#pragma warning restore 1591
