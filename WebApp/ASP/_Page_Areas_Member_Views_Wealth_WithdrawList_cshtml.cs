namespace ASP {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Member/Views/Wealth/WithdrawList.cshtml")]
    public class _Page_Areas_Member_Views_Wealth_WithdrawList_cshtml : System.Web.Mvc.WebViewPage<dynamic> {
        
        #line hidden
        
        
        #line 3 "..\..\Areas\Member\Views\Wealth\WithdrawList.cshtml"
       protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        #line default
        #line hidden
        
        public _Page_Areas_Member_Views_Wealth_WithdrawList_cshtml() {
        }
        
        public override void Execute() {
            
            #line 1 "..\..\Areas\Member\Views\Wealth\WithdrawList.cshtml"
  
    ViewBag.Title = "提现记录";

            
            #line default
            #line hidden
WriteLiteral("\r\n");

DefineSection("style", () => {

WriteLiteral("\r\n\r\n");

});

WriteLiteral("\r\n<div");

WriteLiteral(" class=\"fundManage_right\"");

WriteLiteral(" id=\"app\"");

WriteLiteral(">\r\n    <el-card");

WriteLiteral(" shadow=\"never\"");

WriteLiteral(" style=\"min-height: 805px;\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" slot=\"header\"");

WriteLiteral(" class=\"clearfix\"");

WriteLiteral(">\r\n            <span");

WriteLiteral(" style=\"font-size:18px\"");

WriteLiteral(">提现明细</span>\r\n        </div>\r\n    <ul");

WriteLiteral(" class=\"clearfix userGold_money\"");

WriteLiteral(">\r\n        <li>\r\n            账户余额<span>\r\n");

WriteLiteral("                ");

            
            #line 49 "..\..\Areas\Member\Views\Wealth\WithdrawList.cshtml"
           Write(ViewBag.Money);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </span>\r\n            <a");

WriteLiteral(" href=\"/Member/Wealth/RechargePay\"");

WriteLiteral(" style=\"display: inline-block;background: #ff366f;height: 30px;line-height: 30px;" +
"width: 60px;margin-left: 10px;color: white;\"");

WriteLiteral(">充值</a>\r\n        </li>\r\n        <li");

WriteLiteral(" class=\"userGold_wire\"");

WriteLiteral("></li>\r\n        <li>\r\n            7天累计提现<span>\r\n");

WriteLiteral("                ");

            
            #line 55 "..\..\Areas\Member\Views\Wealth\WithdrawList.cshtml"
           Write(ViewBag.WeekSuccess);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </span>\r\n        </li>\r\n        <li");

WriteLiteral(" class=\"userGold_wire\"");

WriteLiteral("></li>\r\n        <li>\r\n            30天累计提现<span>\r\n");

WriteLiteral("                ");

            
            #line 61 "..\..\Areas\Member\Views\Wealth\WithdrawList.cshtml"
           Write(ViewBag.MonthSuccess);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </span>\r\n        </li>\r\n        <li");

WriteLiteral(" class=\"userGold_wire\"");

WriteLiteral("></li>\r\n        <li>\r\n            共计提现<span>\r\n");

WriteLiteral("                ");

            
            #line 67 "..\..\Areas\Member\Views\Wealth\WithdrawList.cshtml"
           Write(ViewBag.TotalSuccess);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </span>\r\n        </li>\r\n    </ul>\r\n    <el-card");

WriteLiteral(" shadow=\"hover\"");

WriteLiteral(" :body-style=\"{padding:\'20px 20px 0px 20px\'}\"");

WriteLiteral(">\r\n        <el-form");

WriteLiteral(" :inline=\"true\"");

WriteLiteral(" size=\"small\"");

WriteLiteral(">\r\n            <el-form-item");

WriteLiteral(" label=\"交易类型\"");

WriteLiteral(">\r\n\r\n                <el-select");

WriteLiteral(" v-model=\"sendData.State\"");

WriteLiteral(" placeholder=\"全部\"");

WriteLiteral(">\r\n                    <el-option");

WriteLiteral(" label=\"全部\"");

WriteLiteral(" value=\"\"");

WriteLiteral("></el-option>\r\n");

            
            #line 82 "..\..\Areas\Member\Views\Wealth\WithdrawList.cshtml"
                     foreach (var item in CYMETIX.Core.Extensions.EnumExtension.GetAllItems(typeof(CYMETIX.Model.WithdrawLogModel.EnumState))) {

            
            #line default
            #line hidden
WriteLiteral("                        <el-option");

WriteAttribute("label", Tuple.Create(" label=\"", 1582), Tuple.Create("\"", 1600)
            
            #line 83 "..\..\Areas\Member\Views\Wealth\WithdrawList.cshtml"
, Tuple.Create(Tuple.Create("", 1590), Tuple.Create<System.Object, System.Int32>(item.Name
            
            #line default
            #line hidden
, 1590), false)
);

WriteAttribute("value", Tuple.Create(" value=\"", 1601), Tuple.Create("\"", 1620)
            
            #line 83 "..\..\Areas\Member\Views\Wealth\WithdrawList.cshtml"
                                                                , Tuple.Create(Tuple.Create("", 1609), Tuple.Create<System.Object, System.Int32>(item.Value
            
            #line default
            #line hidden
, 1609), false)
);

WriteLiteral("></el-option>\r\n");

            
            #line 84 "..\..\Areas\Member\Views\Wealth\WithdrawList.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                </el-select>\r\n            </el-form-item>\r\n            <el-form-item");

WriteLiteral(" label=\"日期\"");

WriteLiteral(">\r\n                <el-date-picker");

WriteLiteral(" v-model=\"sendData.StartTime\"");

WriteLiteral("\r\n                                value-format=\"yyyy-MM-dd\"");

WriteLiteral("\r\n                                type=\"date\"");

WriteLiteral("\r\n                                placeholder=\"选择开始日期\"");

WriteLiteral(">\r\n                </el-date-picker>\r\n                -\r\n                <el-date-picker");

WriteLiteral(" v-model=\"sendData.EndTime\"");

WriteLiteral("\r\n                                value-format=\"yyyy-MM-dd\"");

WriteLiteral("\r\n                                type=\"date\"");

WriteLiteral("\r\n                                placeholder=\"选择结束日期\"");

WriteLiteral(">\r\n                </el-date-picker>\r\n            </el-form-item>\r\n            <el-form-item>\r\n                <el-button");

WriteLiteral(" type=\"primary\"");

WriteLiteral(" icon=\"el-icon-search\"");

WriteLiteral(" v-on:click=\"search();\"");

WriteLiteral(" size=\"mini\"");

WriteLiteral(">搜索</el-button>\r\n            </el-form-item>\r\n        </el-form>\r\n    </el-card>\r\n\r\n\r\n    <div");

WriteLiteral(" style=\"margin-top:10px;\"");

WriteLiteral("></div>\r\n    <el-card");

WriteLiteral(" shadow=\"hover\"");

WriteLiteral(">\r\n        <el-table");

WriteLiteral(" :data=\"getData.list\"");

WriteLiteral(" v-loading=\"loading\"");

WriteLiteral(" header-cell-class-name=\"fundManage_list\"");

WriteLiteral(" style=\"width: 100%\"");

WriteLiteral("\r\n                  v-on:sort-change=\'sortChange\'");

WriteLiteral(">\r\n            <el-table-column");

WriteLiteral(" prop=\"CreateTime\"");

WriteLiteral(" label=\"申请时间\"");

WriteLiteral(" width=\"220\"");

WriteLiteral(" sortable>\r\n                <template");

WriteLiteral(" slot-scope=\"scope\"");

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"el-icon-time\"");

WriteLiteral("></i>\r\n                    <span");

WriteLiteral(" style=\"margin-left: 10px\"");

WriteLiteral(">{{ scope.row.CreateTime }}</span>\r\n                </template>\r\n            </el-" +
"table-column>\r\n            <el-table-column");

WriteLiteral(" prop=\"Account\"");

WriteLiteral(" label=\"提现账户\"");

WriteLiteral(">\r\n                <template");

WriteLiteral(" slot-scope=\"scope\"");

WriteLiteral(">\r\n                    <span");

WriteLiteral(" style=\"margin-left: 0px\"");

WriteLiteral(">（{{ scope.row.BankName }}） {{ scope.row.Account }} {{ scope.row.RealName }}</spa" +
"n>\r\n                </template>\r\n\r\n            </el-table-column>\r\n            <el-table" +
"-column");

WriteLiteral(" prop=\"Money\"");

WriteLiteral(" label=\"提现金额\"");

WriteLiteral(" width=\"100\"");

WriteLiteral(">\r\n                <template");

WriteLiteral(" slot-scope=\"scope\"");

WriteLiteral(">\r\n\r\n                    {{ scope.row.Money+scope.row.ServiceCharge }}\r\n            " +
"    </template>\r\n            </el-table-column>\r\n            <el-table-column");

WriteLiteral(" prop=\"Money\"");

WriteLiteral(" label=\"实际到账\"");

WriteLiteral(" width=\"100\"");

WriteLiteral(">\r\n                <template");

WriteLiteral(" slot-scope=\"scope\"");

WriteLiteral(">\r\n                    {{ scope.row.Money }}\r\n                </template>\r\n     " +
"       </el-table-column>\r\n            <el-table-column");

WriteLiteral(" prop=\"State\"");

WriteLiteral(" label=\"提现状态\"");

WriteLiteral(" width=\"100\"");

WriteLiteral(" align=\"right\"");

WriteLiteral(">\r\n\r\n                <template");

WriteLiteral(" slot-scope=\"scope\"");

WriteLiteral(">\r\n                    <el-popover");

WriteLiteral(" v-if=\"scope.row.State==\'提现失败\'\"");

WriteLiteral(" trigger=\"hover\"");

WriteLiteral(" placement=\"top\"");

WriteLiteral(">\r\n                        <p>原因: {{ scope.row.FailContent }}</p>\r\n               " +
"         <div");

WriteLiteral(" slot=\"reference\"");

WriteLiteral(" class=\"name-wrapper\"");

WriteLiteral(">\r\n                            <el-tag");

WriteLiteral(" size=\"medium\"");

WriteLiteral(" type=\"danger\"");

WriteLiteral(">{{ scope.row.State }}</el-tag>\r\n                        </div>\r\n              " +
"      </el-popover>\r\n                    <span");

WriteLiteral(" v-if=\"scope.row.State==\'提现中\'\"");

WriteLiteral("><el-tag");

WriteLiteral(" size=\"medium\"");

WriteLiteral(" type=\"info\"");

WriteLiteral(">{{ scope.row.State }}</el-tag></span>\r\n                    <span");

WriteLiteral(" v-if=\"scope.row.State==\'提现完成\'\"");

WriteLiteral("><el-tag");

WriteLiteral(" size=\"medium\"");

WriteLiteral(" type=\"success\"");

WriteLiteral(">{{ scope.row.State }}</el-tag></span>\r\n                </template>\r\n\r\n        " +
"    </el-table-column>\r\n        </el-table>\r\n        <div");

WriteLiteral(" class=\"tcdPageCode\"");

WriteLiteral(">\r\n            <el-pagination background");

WriteLiteral(" :page-size=\"sendData.limit\"");

WriteLiteral(" :total=\"getData.total\"");

WriteLiteral(" v-on:current-change=\"getList\"");

WriteLiteral(" layout=\"total,prev, pager, next\"");

WriteLiteral("></el-pagination>\r\n        </div>\r\n    </el-card>\r\n\r\n    </el" +
"-card>\r\n</div>\r\n");

DefineSection("script", () => {

WriteLiteral(@"


    <script>
        menuVue.$data.activeMenu = '4-6';
        new Vue({
            el: '#app',
            data: {
                getData: { code: 0, msg: '', list: [], total: 0 },
                sendData: {
                    page: 1,
                    limit: 10,
                    field: 'Id',
                    order: '',
                    State: '',
                    StartTime: '',
                    EndTime: ''
                },
                loading: true,
                state: [{ name: '提现中', value: 0 }, { name: '提现成功', value: 1 }, { name: '提现失败', value: 2 }]
            },
            created: function () {
                this.getList();
            },
            methods: {
                getList: function (currPage) {
                    this.sendData.page = currPage;
                    var that = this;

                    $.ajax({
                        url: '/Api/Wealth/GetWithdrawList',
                        type: 'Get',
                        data: that.sendData,
                        dataType: 'json',
                        success: function (result) {
                            that.getData.total = result.count;
                            that.getData.list = result.list;
                            that.loading = false;
                        }
                    });
                },
                sortChange: function (column, prop, order) {
                    this.sendData.field = column.prop;
                    this.sendData.order = column.order;
                    this.getList();
                },
                search: function () {
                    this.getList();
                }
            }
        });
    </script>
");

});

        }
    }
}
#pragma warning restore 1591
