#pragma warning disable 1591

namespace ASP
{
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
    
    #line 6 "..\..\Areas\Member\Views\Wealth\PointList.cshtml"
    using System;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Areas\Member\Views\Wealth\PointList.cshtml"
    
    #line default
    #line hidden
    
    #line 8 "..\..\Areas\Member\Views\Wealth\PointList.cshtml"
    
    #line default
    #line hidden
    
    #line 9 "..\..\Areas\Member\Views\Wealth\PointList.cshtml"
    
    #line default
    #line hidden
    
    #line 10 "..\..\Areas\Member\Views\Wealth\PointList.cshtml"
    using CYMETIX.Model;
    
    #line default
    #line hidden
    
    #line 11 "..\..\Areas\Member\Views\Wealth\PointList.cshtml"
    
    #line default
    #line hidden
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Member/Views/Wealth/PointList.cshtml")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class _Page_Areas_Member_Views_Wealth_PointList_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {        
        #line hidden
        
        public _Page_Areas_Member_Views_Wealth_PointList_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
            
            #line 3 "..\..\Areas\Member\Views\Wealth\PointList.cshtml"
  
    ViewBag.Title = "积分明细";

            
            #line default
            #line hidden
WriteLiteral("\r\n");


DefineSection("style", () => {
WriteLiteral("\r\n");
});
WriteLiteral("\r\n<div");

WriteLiteral(" id=\"app\"");

WriteLiteral(">\r\n    <el-card");

WriteLiteral(" shadow=\"never\"");

WriteLiteral(" style=\"min-height: 805px;\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" slot=\"header\"");

WriteLiteral(" class=\"clearfix\"");

WriteLiteral(">\r\n            <span");

WriteLiteral(" style=\"font-size:18px\"");

WriteLiteral(">积分明细</span>\r\n        </div>\r\n        <ul");

WriteLiteral(" class=\"clearfix userGold_money\"");

WriteLiteral(">\r\n            <li>\r\n                账户积分<span>\r\n");

WriteLiteral("                    ");

            
            #line 19 "..\..\Areas\Member\Views\Wealth\PointList.cshtml"
               Write(ViewBag.Point);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </span>\r\n\r\n            </li>\r\n            <li");

WriteLiteral(" class=\"userGold_wire\"");

WriteLiteral("></li>\r\n            <li>\r\n                累计支出<span>\r\n");

WriteLiteral("                    ");

            
            #line 23 "..\..\Areas\Member\Views\Wealth\PointList.cshtml"
               Write(ViewBag.TotalZc);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </span>\r\n            </li>\r\n            <li");

WriteLiteral(" class=\"userGold_wire\"");

WriteLiteral("></li>\r\n            <li>\r\n                累计收入<span>\r\n");

WriteLiteral("                    ");

            
            #line 27 "..\..\Areas\Member\Views\Wealth\PointList.cshtml"
               Write(ViewBag.TotalSr);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </span>\r\n            </li>\r\n            <li");

WriteLiteral(" class=\"userGold_wire\"");

WriteLiteral("></li>\r\n            <li>\r\n                共计收入<span>\r\n");

WriteLiteral("                    ");

            
            #line 31 "..\..\Areas\Member\Views\Wealth\PointList.cshtml"
               Write(ViewBag.AllSr);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </span>\r\n            </li>\r\n        </ul>\r\n        <el-card");

WriteLiteral(" shadow=\"hover\"");

WriteLiteral(" :body-style=\"{padding:\'20px 20px 0px 20px\'}\"");

WriteLiteral(">\r\n            <el-form");

WriteLiteral(" :inline=\"true\"");

WriteLiteral(" size=\"small\"");

WriteLiteral(">\r\n                <el-form-item");

WriteLiteral(" label=\"交易类型\"");

WriteLiteral(">\r\n                    <el-select");

WriteLiteral(" id=\"type\"");

WriteLiteral(" v-model=\"sendData.type\"");

WriteLiteral(">\r\n                        <el-option");

WriteLiteral(" label=\"全部\"");

WriteLiteral(" value=\"\"");

WriteLiteral("></el-option>\r\n                        <el-option");

WriteLiteral(" label=\"支出\"");

WriteLiteral(" value=\"1\"");

WriteLiteral("></el-option>\r\n                        <el-option");

WriteLiteral(" label=\"收入\"");

WriteLiteral(" value=\"2\"");

WriteLiteral("></el-option>\r\n                    </el-select>\r\n                </el-form-item>\r\n");

WriteLiteral("                <el-form-item");

WriteLiteral(" label=\"日期\"");

WriteLiteral(">\r\n                    <el-date-picker");

WriteLiteral(" v-model=\"sendData.StartTime\"");

WriteLiteral("\r\n                                    value-format=\"yyyy-MM-dd\"");

WriteLiteral("\r\n                                    type=\"date\"");

WriteLiteral("\r\n                                    placeholder=\"选择开始日期\"");

WriteLiteral(">\r\n                    </el-date-picker>\r\n                    -\r\n                " +
"    <el-date-picker");

WriteLiteral(" v-model=\"sendData.EndTime\"");

WriteLiteral("\r\n                                    value-format=\"yyyy-MM-dd\"");

WriteLiteral("\r\n                                    type=\"date\"");

WriteLiteral("\r\n                                    placeholder=\"选择结束日期\"");

WriteLiteral(">\r\n                    </el-date-picker>\r\n                </el-form-item>\r\n   " +
"             <el-form-item>\r\n                    <el-button");

WriteLiteral(" type=\"primary\"");

WriteLiteral(" icon=\"el-icon-search\"");

WriteLiteral(" v-on:click=\"search();\"");

WriteLiteral(" size=\"mini\"");

WriteLiteral(">搜索</el-button>\r\n                </el-form-item>\r\n            </el-form>\r\n    " +
"    </el-card>\r\n\r\n");

WriteLiteral("        <div");

WriteLiteral(" style=\"margin-top:10px;\"");

WriteLiteral("></div>\r\n        <el-card");

WriteLiteral(" shadow=\"hover\"");

WriteLiteral(">\r\n            <el-table");

WriteLiteral(" :data=\"getData.list\"");

WriteLiteral(" v-loading=\"loading\"");

WriteLiteral(" header-cell-class-name=\"fundManage_list\"");

WriteLiteral(" style=\"width: 100%\"");

WriteLiteral("\r\n                      v-on:sort-change=\'sortChange\'");

WriteLiteral(">\r\n                <el-table-column");

WriteLiteral(" prop=\"CreateTime\"");

WriteLiteral(" label=\"日期\"");

WriteLiteral(" width=\"220\"");

WriteLiteral(" sortable>\r\n                    <template");

WriteLiteral(" slot-scope=\"scope\"");

WriteLiteral(">\r\n                        <i");

WriteLiteral(" class=\"el-icon-time\"");

WriteLiteral("></i>\r\n                        <span");

WriteLiteral(" style=\"margin-left: 10px\"");

WriteLiteral(">{{ scope.row.CreateTime }}</span>\r\n                    </template>\r\n      " +
"          </el-table-column>\r\n                <el-table-column");

WriteLiteral(" prop=\"Point\"");

WriteLiteral(" label=\"积分\"");

WriteLiteral(" width=\"120\"");

WriteLiteral(" sortable></el-table-column>\r\n                <el-table-column");

WriteLiteral(" prop=\"AccountPoint\"");

WriteLiteral(" label=\"账户积分\"");

WriteLiteral(" width=\"120\"");

WriteLiteral("></el-table-column>\r\n                <el-table-column");

WriteLiteral(" prop=\"Type\"");

WriteLiteral(" label=\"类型\"");

WriteLiteral(" width=\"100\"");

WriteLiteral("></el-table-column>\r\n                <el-table-column");

WriteLiteral(" prop=\"Remark\"");

WriteLiteral(" label=\"备注\"");

WriteLiteral("></el-table-column>\r\n            </el-table>\r\n            <div");

WriteLiteral(" class=\"tcdPageCode\"");

WriteLiteral(">\r\n                <el-pagination background");

WriteLiteral(" :page-size=\"sendData.limit\"");

WriteLiteral(" :total=\"getData.total\"");

WriteLiteral(" v-on:current-change=\"getList\"");

WriteLiteral(" layout=\"total,prev, pager, next\"");

WriteLiteral("></el-pagination>\r\n            </div>\r\n        </el-card>\r\n  " +
"  </el-card>\r\n</div>\r\n\r\n\r\n");


DefineSection("script", () => {
WriteLiteral("\r\n\r\n\r\n    <script>\r\n        menuVue.$data.activeMenu = \'4-7\';\r\n        new Vue" +
"({\r\n            el: \'#app\',\r\n            data: {\r\n                getData: { code: " +
"0, msg: \'\', list: [], total: 0 },\r\n                sendData: {\r\n                    " +
"page: 1,\r\n                    limit: 10,\r\n                    field: \'Id\',\r\n                    order: \'\',\r\n                    type: \'\',\r\n              " +
"      StartTime: \'\',\r\n                    EndTime: \'\'\r\n                },\r\n          " +
"      loading: true,\r\n\r\n            },\r\n            created: function () {\r\n     " +
"           this.getList();\r\n            },\r\n            methods: {\r\n                getList" +
": function (currPage) {\r\n                    this.sendData.page = currPage;\r\n                   " +
" var that = this;\r\n\r\n                    $.ajax({\r\n                        url: \'/Ap" +
"i/Wealth/GetPointList\',\r\n                        type: \'Get\',\r\n                      " +
"  data: that.sendData,\r\n                        dataType: \'json\',\r\n                 " +
"       success: function (result) {\r\n                            that.getData.total =" +
" result.count;\r\n                            that.getData.list = result.list;\r\n       " +
"                     that.loading = false;\r\n                        }\r\n              " +
"      });\r\n                },\r\n                sortChange: function (column) {\r\n         " +
"           this.sendData.field = column.prop;\r\n                    this.sendData.order =" +
" column.order;\r\n                    this.getList();\r\n                },\r\n             " +
"   search: function () {\r\n                    this.getList();\r\n                }\r\n     " +
"       }\r\n        });\r\n    </script>\r\n");

});

        }
    }
}
#pragma warning restore 1591
