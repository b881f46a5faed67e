/*
 * Renders the member-area page that lists a platform's withdrawal-account bindings as a Vue and
 * Element UI table filled in the browser. Execute writes the static markup in order, inserting the
 * platform name and id taken from ViewBag.Platform. The script section creates a Vue instance
 * whose getList loads rows and a total from /Api/Account/GetWithdrawAccList by jQuery ajax.
 * Sorting and paging events change sendData and reload through getList. Other rows open
 * WithdrawAccEdit, and a bind button appears only when the total is zero.
 */
namespace ASP
{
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
    using WebApp;
    
    #line 2 "..\..\Areas\Member\Views\Account\WithdrawAccList.cshtml"

    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Member\Views\Account\WithdrawAccList.cshtml"

    #line default
    #line hidden
    
    #line 4 "..\..\Areas\Member\Views\Account\WithdrawAccList.cshtml"
    using WebApp;

    #line default
    #line hidden
    
    #line 5 "..\..\Areas\Member\Views\Account\WithdrawAccList.cshtml"

    #line default
    #line hidden
    
    // The virtual path attribute ties this class to its view path, so requests for that view are
    // served by this class.
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    #line 21 "..\..\Areas\Member\Views\Account\WithdrawAccList.cshtml"
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Member/Views/Account/WithdrawAccList.cshtml")]
    public class _Page_Areas_Member_Views_Account_WithdrawAccList_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        
        public _Page_Areas_Member_Views_Account_WithdrawAccList_cshtml()
        {
        }
        /// <summary>
        /// Casts the request's application object to global_asax. The cast throws
        /// InvalidCastException if the running application instance is not of that type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Output is produced strictly in call order. Markup passed to DefineSection is not written
        /// here; it is stored under the section name for the layout to render.
        /// </summary>
        public override void Execute()
        {
            
            #line 23 "..\..\Areas\Member\Views\Account\WithdrawAccList.cshtml"
  
    // Stores the page title, "withdrawal account binding list", in ViewBag for the layout to read.
    ViewBag.Title = "提现账号绑定列表";


            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 27 "..\..\Areas\Member\Views\Account\WithdrawAccList.cshtml"
 
    // The "style" section holds only line breaks, so a layout that renders it gets no extra CSS.
    DefineSection("style", delegate() {
WriteLiteral("\r\n\r\n\r\n");

});

            
            #line default
            #line hidden
WriteLiteral("\r\n<div");

WriteLiteral(" class=\"fundManage_right\"");

WriteLiteral(" id=\"app\"");

// v-cloak lets the page keep the raw template hidden until the Vue instance mounted on #app has
// compiled it, if its CSS hides v-cloak elements.
WriteLiteral(" v-cloak>\r\n    <el-card");

WriteLiteral(" shadow=\"never\"");

WriteLiteral(" style=\"min-height: 805px;\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" slot=\"header\"");

WriteLiteral(" class=\"clearfix\"");

WriteLiteral(">\r\n            <span");

WriteLiteral(" style=\"font-size:18px\"");

WriteLiteral(">");

            
            #line 36 "..\..\Areas\Member\Views\Account\WithdrawAccList.cshtml"
                                       // When ViewBag.Platform is null, the header shows only the
                                       // fixed suffix text. Otherwise the platform's Name goes in
                                       // front of it, HTML-encoded by Write.
                                       Write(ViewBag.Platform == null ?"":ViewBag.Platform.Name);

            
            #line default
            #line hidden
WriteLiteral("提现账号绑定</span>\r\n        </div>\r\n        <div");

WriteLiteral(" style=\"margin-top:20px\"");

WriteLiteral(">\r\n            <el-card");

WriteLiteral(" shadow=\"hover\"");

WriteLiteral(">\r\n                <el-table");

// Table rows come from getData.list, which the ajax success callback replaces. The loading overlay
// stays on until that callback sets loading to false.
WriteLiteral(" :data=\"getData.list\"");

WriteLiteral(" v-loading=\"loading\"");

WriteLiteral(" header-cell-class-name=\"fundManage_list\"");

WriteLiteral(" style=\"width: 100%\"");

// The sort-change event passes the column object to sortChange, whose prop and order become the
// request's sort field and direction.
WriteLiteral("\r\n                          v-on:sort-change=\'sortChange\'");

WriteLiteral(">\r\n\r\n                    <el-table-column");

WriteLiteral(" prop=\"CreateTime\"");

WriteLiteral(" label=\"绑定日期\"");

WriteLiteral(" width=\"130\"");

// Only the CreateTime column is marked sortable, so it is the only column that can emit
// sort-change.
WriteLiteral(" sortable");

WriteLiteral(" align=\"center\"");

WriteLiteral(">\r\n\r\n                        <template");

WriteLiteral(" slot-scope=\"scope\"");

WriteLiteral(">\r\n                            <i");

WriteLiteral(" class=\"el-icon-time\"");

WriteLiteral("></i>\r\n                            <span>{{ scope.row.CreateTime }}</span>\r\n        " +
"                </template>\r\n                    </el-table-column>\r\n               " +
"     <el-table-column");

WriteLiteral(" prop=\"RealName\"");

WriteLiteral(" label=\"真实姓名\"");

WriteLiteral(" width=\"100\"");

WriteLiteral(" align=\"center\"");

WriteLiteral("></el-table-column>\r\n                    <el-table-column");

WriteLiteral(" prop=\"BankName\"");

WriteLiteral(" label=\"银行/账号\"");

WriteLiteral(" align=\"center\"");

WriteLiteral(">\r\n                        <template");

WriteLiteral(" slot-scope=\"scope\"");

WriteLiteral(">\r\n                            <span");

// A row whose BankAccount is exactly the empty string shows the grey "not bound" placeholder. Any
// other value takes the second span and shows the bank name above the account.
WriteLiteral(" v-if=\"scope.row.BankAccount==\'\'\"");

WriteLiteral(" style=\"color:#ccc;\"");

WriteLiteral(">未绑定</span>\r\n                            <span");

WriteLiteral(" v-if=\"scope.row.BankAccount!=\'\'\"");

WriteLiteral(">{{ scope.row.BankName }}<br />{{ scope.row.BankAccount }}</span>\r\n\r\n    " +
"                    </template>\r\n                    </el-table-column>\r\n             " +
"       <el-table-column");

WriteLiteral(" prop=\"ZfbAccount\"");

WriteLiteral(" label=\"支付宝帐号\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" align=\"center\"");

WriteLiteral(">\r\n                        <template");

WriteLiteral(" slot-scope=\"scope\"");

WriteLiteral(">\r\n                            <span");

WriteLiteral(" v-if=\"scope.row.ZfbAccount==\'\'\"");

WriteLiteral(" style=\"color:#ccc;\"");

WriteLiteral(">未绑定</span>\r\n                            <span");

WriteLiteral(" v-if=\"scope.row.ZfbAccount!=\'\'\"");

WriteLiteral(">{{scope.row.ZfbAccount}}</span>\r\n                        </template>\r\n    " +
"                </el-table-column>\r\n                    <el-table-column");

WriteLiteral(" prop=\"WxAccount\"");

WriteLiteral(" label=\"微信帐号\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" align=\"center\"");

WriteLiteral(">\r\n                        <template");

WriteLiteral(" slot-scope=\"scope\"");

WriteLiteral(">\r\n                            <span");

WriteLiteral(" v-if=\"scope.row.WxAccount==\'\'\"");

WriteLiteral(" style=\"color:#ccc;\"");

WriteLiteral(">未绑定</span>\r\n                            <span");

WriteLiteral(" v-if=\"scope.row.WxAccount!=\'\'\"");

WriteLiteral(">{{scope.row.WxAccount}}</span>\r\n                        </template>" +
"\r\n\r\n                    </el-table-column>\r\n\r\n                    <el-table-colu" +
"mn");

WriteLiteral(" prop=\"State\"");

WriteLiteral(" label=\"审核状态\"");

WriteLiteral(" align=\"center\"");

WriteLiteral(">\r\n                        <template");

WriteLiteral(" slot-scope=\"scope\"");

WriteLiteral(">\r\n                            <el-popover");

// State is matched against three literal status strings. A rejected row gets a danger tag with a
// hover popover showing Refuse. A State matching none of the three renders no tag.
WriteLiteral(" v-if=\"scope.row.State==\'审核未通过\'\"");

WriteLiteral(" trigger=\"hover\"");

WriteLiteral(" placement=\"top\"");

WriteLiteral(">\r\n                                <p>原因: {{ scope.row.Refuse }}</p>\r\n         " +
"                       <div");

WriteLiteral(" slot=\"reference\"");

WriteLiteral(" class=\"name-wrapper\"");

WriteLiteral(">\r\n                                    <el-tag");

WriteLiteral(" size=\"medium\"");

WriteLiteral(" type=\"danger\"");

WriteLiteral(">{{ scope.row.State }}</el-tag>\r\n                                " +
"</div>\r\n                            </el-popover>\r\n                            <spa" +
"n");

WriteLiteral(" v-if=\"scope.row.State==\'审核中\'\"");

WriteLiteral("><el-tag");

WriteLiteral(" size=\"medium\"");

WriteLiteral(" type=\"info\"");

WriteLiteral(">{{ scope.row.State }}</el-tag></span>\r\n                            <span");

WriteLiteral(" v-if=\"scope.row.State==\'审核通过\'\"");

WriteLiteral("><el-tag");

WriteLiteral(" size=\"medium\"");

WriteLiteral(" type=\"success\"");

WriteLiteral(">{{ scope.row.State }}</el-tag></span>\r\n               " +
"             <el-button");

WriteLiteral(" style=\"margin-top:5px\"");

// The edit button appears only for rejected or approved rows, so rows still under review cannot be
// opened for editing from this list.
WriteLiteral(" v-if=\"scope.row.State==\'审核未通过\'||scope.row.State==\'审核通过\'\"");

WriteLiteral(" size=\"mini\"");

WriteLiteral(" type=\"danger\"");

// handleEdit gets the row's Id and builds the edit URL from it.
WriteLiteral("\r\n                                       v-on:click=\"handleEdit(scope.row.Id, scope.r" +
"ow)\"");

WriteLiteral(">修改</el-button>\r\n                        </template>\r\n\r\n                    </el-" +
"table-column>\r\n                </el-table>\r\n                <div");

WriteLiteral(" class=\"tcdPageCode\"");

WriteLiteral(">\r\n                    <el-pagination background");

// Page size follows sendData.limit, which starts at 10. With a total of 25 that gives three pages.
WriteLiteral(" :page-size=\"sendData.limit\"");

WriteLiteral(" :total=\"getData.total\"");

// current-change calls getList with the newly selected page number, which getList copies into
// sendData.page before requesting.
WriteLiteral(" v-on:current-change=\"getList\"");

WriteLiteral(" layout=\"total,prev, pager, next\"");

WriteLiteral("></el-pagination>\r\n                </div>\r\n            </el-card>\r\n       " +
" </div>\r\n        <el-row");

// bindBtnShow is set after each load to whether the reported total is 0. The bind button therefore
// shows only when the platform has no bound accounts.
WriteLiteral(" v-show=\"bindBtnShow\"");

WriteLiteral(" style=\"margin-top:30px;\"");

WriteLiteral(">\r\n            <el-col");

WriteLiteral(" :span=\"11\"");

WriteLiteral(" :offset=\"10\"");

WriteLiteral(">\r\n                <el-button");

WriteLiteral(" type=\"primary\"");

WriteLiteral(" style=\"width:200px;\"");

// This link opens the edit page without an id, unlike handleEdit, which passes the row's Id.
WriteLiteral(" onclick=\"window.location.href=\'/Member/Account/WithdrawAccEdit\'\"");

WriteLiteral(">绑定</el-button>\r\n            </el-col>\r\n        </el-row>\r\n    </el-" +
"card>\r\n\r\n\r\n</div>\r\n");

             
            #line 181 "..\..\Areas\Member\Views\Account\WithdrawAccList.cshtml"
 
    // The "script" section is also stored for the layout, so its script runs wherever the layout
    // renders that section.
    DefineSection("script", delegate() {
// The first statement sets activeMenu on the page's menuVue data to '4-4' before this page's own
// Vue instance is created.
WriteLiteral("\r\n\r\n\r\n    <script>\r\n        menuVue.$data.activeMenu = \'4-4\';\r\n        new Vue" +
"({\r\n            el: \'#app\',\r\n            data: {\r\n                getData: { code" +
": 0, msg: \'\', list: [], total: 0 },\r\n                sendData: {\r\n                " +
"    page: 1,\r\n                    limit: 10,\r\n                    field: \'CreateTim" +
"e\',\r\n                    order: \'\',\r\n                    platformId: ");

            
            #line 201 "..\..\Areas\Member\Views\Account\WithdrawAccList.cshtml"
                          // The platform id is written straight into the script as a number
                          // literal. It falls back to 0 when ViewBag.Platform is null, so every
                          // request carries a platformId.
                          Write(ViewBag.Platform == null ? 0 : ViewBag.Platform.Id);

            
            #line default
            #line hidden
// created runs getList once when the instance is built. Every request sends the whole sendData
// object as query parameters. Only the success callback updates total, list, loading and
// bindBtnShow, so a failed request leaves the table as it was. sortChange keeps the current limit
// and platform but sets field and order from the clicked column before reloading.
WriteLiteral(@",
                    StartTime: '',
                    EndTime: ''
                },
                loading: true,
                bindBtnShow: false,
            },
            created: function () {
                this.getList();
            },
            methods: {
                getList: function (currPage) {
                    this.sendData.page = currPage;
                    var that = this;

                    $.ajax({
                        url: '/Api/Account/GetWithdrawAccList',
                        type: 'Get',
                        data: that.sendData,
                        dataType: 'json',
                        success: function (result) {
                            that.getData.total = result.count;
                            that.getData.list = result.list;
                            that.loading = false;
                            that.bindBtnShow = that.getData.total ==0 ;

                        }
                    });
                },
                sortChange: function (column) {
                    this.sendData.field = column.prop;
                    this.sendData.order = column.order;
                    this.getList();
                },
                search: function () {
                    this.getList();
                },
                handleEdit: function (id,row) {
                    location.href = '/Member/Account/WithdrawAccEdit?id=' + id;
                }
            }
        });
    </script>
");

});

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
