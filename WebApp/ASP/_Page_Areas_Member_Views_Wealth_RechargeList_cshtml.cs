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
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using WebApp;
    using CYMETIX.Model;
    using CYMETIX.Core.Extensions;
    
    #line 1 "..\..\Areas\Member\Views\Wealth\RechargeList.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Areas\Member\Views\Wealth\RechargeList.cshtml"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Member\Views\Wealth\RechargeList.cshtml"
    using CYMETIX.Model;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Areas\Member\Views\Wealth\RechargeList.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Areas\Member\Views\Wealth\RechargeList.cshtml"
    using CYMETIX.Core.Extensions;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Member/Views/Wealth/RechargeList.cshtml")]
    public partial class _Page_Areas_Member_Views_Wealth_RechargeList_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Page_Areas_Member_Views_Wealth_RechargeList_cshtml()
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
            
            #line 7 "..\..\Areas\Member\Views\Wealth\RechargeList.cshtml"
 
    ViewBag.Title = "充值明细";
    
    #line default
    #line hidden
WriteLiteral("\r\n");

DefineSection("style", () => {

WriteLiteral("\r\n\r\n");

});

WriteLiteral("\r\n<div");

WriteLiteral(" class=\"fundManage_right\"");

WriteLiteral(" id=\"app\"");

WriteLiteral(" v-cloak>\r\n    <el-card");

WriteLiteral(" shadow=\"never\"");

WriteLiteral(" style=\"min-height: 805px;\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" slot=\"header\"");

WriteLiteral(" class=\"clearfix\"");

WriteLiteral(">\r\n            <span");

WriteLiteral(" style=\"font-size:18px\"");

WriteLiteral(">充值明细</span>\r\n        </div>\r\n        <ul");

WriteLiteral(" class=\"clearfix userGold_money\"");

WriteLiteral(">\r\n            <li>\r\n                账户余额<span>\r\n");

WriteLiteral("                    ");

            
            #line 30 "..\..\Areas\Member\Views\Wealth\RechargeList.cshtml"
               Write(ViewBag.Money);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </span>\r\n                <a");

WriteLiteral(" href=\"RechargePay\"");

WriteLiteral(" style=\"display: inline-block;background:rgb(255, 54, 111) none repeat scroll 0% 0%" +
";height: 30px;line-height: 30px;width: 60px;margin-left: 10px;color: white;\"");

WriteLiteral(">充值</a>\r\n            </li>\r\n            <li");

WriteLiteral(" class=\"userGold_wire\"");

WriteLiteral("></li>\r\n            <li>\r\n                7天累计充值<span>\r\n");

WriteLiteral("                    ");

            
            #line 35 "..\..\Areas\Member\Views\Wealth\RechargeList.cshtml"
               Write(ViewBag.WeekSuccess);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </span>\r\n            </li>\r\n            <li");

WriteLiteral(" class=\"userGold_wire\"");

WriteLiteral("></li>\r\n            <li>\r\n                30天累计充值<span>\r\n");

WriteLiteral("                    ");

            
            #line 39 "..\..\Areas\Member\Views\Wealth\RechargeList.cshtml"
               Write(ViewBag.MonthSuccess);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </span>\r\n            </li>\r\n            <li");

WriteLiteral(" class=\"userGold_wire\"");

WriteLiteral("></li>\r\n            <li>\r\n                共计充值<span>\r\n");

WriteLiteral("                    ");

            
            #line 43 "..\..\Areas\Member\Views\Wealth\RechargeList.cshtml"
               Write(ViewBag.TotalSuccess);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </span>\r\n            </li>\r\n        </ul>\r\n        <el-card");

WriteLiteral(" shadow=\"hover\"");

WriteLiteral(" :body-style=\"{padding:\'20px 20px 0px 20px\'}\"");

WriteLiteral(">\r\n            <el-form");

WriteLiteral(" :inline=\"true\"");

WriteLiteral(" size=\"small\"");

WriteLiteral(" class=\"demo-form-inline\"");

WriteLiteral(">\r\n                <el-form-item");

WriteLiteral(" label=\"提现状态\"");

WriteLiteral(" style=\"margin-bottom:0px;\"");

WriteLiteral(">\r\n\r\n                    <el-select");

WriteLiteral(" v-model=\"sendData.State\"");

WriteLiteral(" placeholder=\"全部\"");

WriteLiteral(">\r\n                        <el-option");

WriteLiteral(" label=\"全部\"");

WriteLiteral(" value=\"\"");

WriteLiteral("></el-option>\r\n");

            
            #line 61 "..\..\Areas\Member\Views\Wealth\RechargeList.cshtml"
                         foreach (var x in typeof(RechargeLogModel.EnumState).GetAllItems())
                        {

            
            #line default
            #line hidden
WriteLiteral("                            <el-option");

WriteAttribute("label", Tuple.Create(" label=\"", 1797), Tuple.Create("\"", 1815)
, Tuple.Create(Tuple.Create("", 1805), Tuple.Create<System.Object, System.Int32>(x.Name
, 1805), false)
);

WriteAttribute("value", Tuple.Create(" value=\"", 1816), Tuple.Create("\"", 1835)
, Tuple.Create(Tuple.Create("", 1824), Tuple.Create<System.Object, System.Int32>(x.Value
, 1824), false)
);
WriteLiteral("></el-option>\r\n");

            
            #line 63 "..\..\Areas\Member\Views\Wealth\RechargeList.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                    </el-select>\r\n                </el-form-item>\r\n                <el" +
"-form-item");

WriteLiteral(" label=\"支付方式\"");

WriteLiteral(">\r\n\r\n                    <el-select");

WriteLiteral(" v-model=\"sendData.PayType\"");

WriteLiteral(" placeholder=\"全部\"");

WriteLiteral(">\r\n                        <el-option");

WriteLiteral(" label=\"全部\"");

WriteLiteral(" value=\"\"");

WriteLiteral("></el-option>\r\n");

            
            #line 70 "..\..\Areas\Member\Views\Wealth\RechargeList.cshtml"
                         foreach (var x in typeof(RechargeLogModel.EnumPayType).GetAllItems())
                        {

            
            #line default
            #line hidden
WriteLiteral("                            <el-option");

WriteAttribute("label", Tuple.Create(" label=\"", 2312), Tuple.Create("\"", 2330)
, Tuple.Create(Tuple.Create("", 2320), Tuple.Create<System.Object, System.Int32>(x.Name
, 2320), false)
);

WriteAttribute("value", Tuple.Create(" value=\"", 2331), Tuple.Create("\"", 2350)
, Tuple.Create(Tuple.Create("", 2339), Tuple.Create<System.Object, System.Int32>(x.Value
, 2339), false)
);
WriteLiteral("></el-option>\r\n");

            
            #line 72 "..\..\Areas\Member\Views\Wealth\RechargeList.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                    </el-select>\r\n                </el-form-item>\r\n                <el" +
"-form-item");

WriteLiteral(" label=\"交易号\"");

WriteLiteral(">\r\n                    <el-input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" name=\"TradeNo\"");

WriteLiteral(" placeholder=\"请输入交易号\"");

WriteLiteral(" v-model=\"sendData.TradeNo\"");

WriteLiteral(" />\r\n\r\n                </el-form-item>\r\n                <el-form-item");

WriteLiteral(" label=\"提现账户\"");

WriteLiteral(">\r\n                    <el-input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" name=\"CardNumber\"");

WriteLiteral(" placeholder=\"请输入提现账户\"");

WriteLiteral(" v-model=\"sendData.CardNumber\"");

WriteLiteral(" />\r\n\r\n                </el-form-item>\r\n                <el-form-item");

WriteLiteral(" label=\"申请时间\"");

WriteLiteral(">\r\n                    <el-date-picker");

WriteLiteral(" v-model=\"sendData.StartTime\"");

WriteLiteral("\r\n                                    value-format=\"yyyy-MM-dd\"");

WriteLiteral("\r\n                                    type=\"date\"");

WriteLiteral("\r\n                                    placeholder=\"选择开始日期\"");

WriteLiteral(">\r\n                    </el-date-picker>\r\n                    -\r\n                   " +
" <el-date-picker");

WriteLiteral(" v-model=\"sendData.EndTime\"");

WriteLiteral("\r\n                                    value-format=\"yyyy-MM-dd\"");

WriteLiteral("\r\n                                    type=\"date\"");

WriteLiteral("\r\n                                    placeholder=\"选择结束日期\"");

WriteLiteral(">\r\n                    </el-date-picker>\r\n                </el-form-item>\r\n        " +
"        <el-form-item>\r\n                    <el-button");

WriteLiteral(" type=\"primary\"");

WriteLiteral(" icon=\"el-icon-search\"");

WriteLiteral(" v-on:click=\"search();\"");

WriteLiteral(" size=\"mini\"");

WriteLiteral(">搜索</el-button>\r\n                </el-form-item>\r\n            </el-form>\r\n        " +
"</el-card>\r\n\r\n        <div");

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

WriteLiteral(" label=\"充值时间\"");

WriteLiteral(" width=\"220\"");

WriteLiteral(" sortable>\r\n                    <template");

WriteLiteral(" slot-scope=\"scope\"");

WriteLiteral(">\r\n                        <i");

WriteLiteral(" class=\"el-icon-time\"");

WriteLiteral("></i>\r\n                        <span");

WriteLiteral(" style=\"margin-left: 10px\"");

WriteLiteral(">{{ scope.row.CreateTime }}</span>\r\n                    </template>\r\n      " +
"          </el-table-column>\r\n                <el-table-column");

WriteLiteral(" prop=\"PayType\"");

WriteLiteral(" label=\"支付方式\"");

WriteLiteral(" width=\"130\"");

WriteLiteral("></el-table-column>\r\n                ");

WriteLiteral("\r\n                <el-table-column");

WriteLiteral(" prop=\"Money\"");

WriteLiteral(" label=\"充值金额\"");

WriteLiteral(" width=\"120\"");

WriteLiteral(">\r\n                     <template");

WriteLiteral(" slot-scope=\"scope\"");

WriteLiteral(">\r\n                        {{ scope.row.Money }}元\r\n                    </template>" +
"\r\n                </el-table-column>\r\n                <el-table-column");

WriteLiteral(" prop=\"TradeNo\"");

WriteLiteral(" label=\"交易号\"");

WriteLiteral("></el-table-column>\r\n                <el-table-column");

WriteLiteral(" prop=\"State\"");

WriteLiteral(" label=\"充值状态\"");

WriteLiteral(" width=\"120\"");

WriteLiteral(" align=\"right\"");

WriteLiteral("></el-table-column>\r\n            </el-table>\r\n            <div");

WriteLiteral(" class=\"tcdPageCode\"");

WriteLiteral(">\r\n                <el-pagination background");

WriteLiteral(" :page-size=\"sendData.limit\"");

WriteLiteral(" :total=\"getData.total\"");

WriteLiteral(" v-on:current-change=\"getList\"");

WriteLiteral(" layout=\"total,prev, pager, next\"");

WriteLiteral("></el-pagination>\r\n            </div>\r\n        </el-card>\r\n\r\n    </el-card>\r\n" +
"</div>\r\n");

DefineSection("script", () => {

WriteLiteral("\r\n    <script");

WriteLiteral(" src=\"/node_modules/babel-polyfill/dist/polyfill.min.js\"");

WriteLiteral("></script>\r\n\r\n    <script>\r\n        menuVue.$data.activeMenu = \'4-2\';\r\n        new" +
" Vue({\r\n            el: \'#app\',\r\n            data: {\r\n                getData: { code: " +
"0, msg: \'\', list: [], total: 0 },\r\n                sendData: {\r\n                    p" +
"age: 1,\r\n                    limit: 10,\r\n                    field: \'Id\',\r\n        " +
"            order: \'\',\r\n                    PayType: \'\',\r\n                    Stat" +
"e: \'\',\r\n                    StartTime: \'\',\r\n                    EndTime: \'\',\r\n" +
"                    TradeNo: \'\',\r\n                    CardNumber: \'\',\r\n             " +
"   },\r\n                loading: true,\r\n                state: [{ name: \'充值中\', valu" +
"e: 0 }, { name: \'充值成功\', value: 1 }, { name: \'充值失败\', value: 2 }],\r\n                " +
"payType: [{ name: \'支付宝支付\', value: 1 }, { name: \'微信支付\', value: 2 }, { name: \'网页支付" +
"\', value: 3 }]\r\n            },\r\n            created: function () {\r\n              " +
"  this.getList();\r\n            },\r\n            methods: {\r\n                getList" +
": function (currPage) {\r\n                    this.sendData.page = currPage;\r\n       " +
"             var that = this;\r\n\r\n                    $.ajax({\r\n                     " +
"   url: \'/Member/Wealth/GetRechargeList\',\r\n                        type: \'Get\',\r\n    " +
"                    data: that.sendData,\r\n                        dataType: \'json\',\r\n " +
"                       success: function (result) {\r\n                            that" +
".getData.total = result.count;\r\n                            that.getData.list = resu" +
"lt.list;\r\n                            that.loading = false;\r\n                       " +
" }\r\n                    });\r\n                },\r\n                sortChange: functio" +
"n (column, prop, order) {\r\n                    this.sendData.field = column.prop;\r\n  " +
"                  this.sendData.order = column.order;\r\n                    this.getLis" +
"t();\r\n                },\r\n                search: function () {\r\n                   " +
" this.getList();\r\n                }\r\n            }\r\n        });\r\n    </script>\r\n");

});

        }
    }
}
#pragma warning restore 1591
