#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    using WebApp;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Member/Views/Shop/Index.cshtml")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2119:SealMethodsThatSatisfyPrivateInterfaces")]
    public class _Page_Areas_Member_Views_Shop_Index_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {

        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
public override void Execute()
{


 
	ViewBag.Title = "绑定店铺列表";


            WriteLiteral("\r\n");



            DefineSection("style", () => {

            WriteLiteral(@"

");

});

            WriteLiteral("<div");

            WriteLiteral(" class=\"fundManage_right\"");

            WriteLiteral(" id=\"app\"");

            WriteLiteral(" v-cloak>\r\n    <el-card");

            WriteLiteral(" shadow=\"never\"");

            WriteLiteral(" style=\"min-height:810px\"");

            WriteLiteral(">\r\n        <div");

            WriteLiteral(" slot=\"header\"");

            WriteLiteral(" class=\"clearfix\"");

            WriteLiteral(">\r\n            <span");

            WriteLiteral(" style=\"font-size:18px\"");

            WriteLiteral(">我的");

            
            #line 15 "Index.cshtml"
             Write((ViewBag.Platform!=null)?ViewBag.Platform.Name:"");

            
            #line default
            #line hidden
            WriteLiteral("店铺</span>\r\n");

            
            #line 16 "Index.cshtml"
            if ((ViewBag.Platform != null))
            {

            
            #line default
            #line hidden
            WriteLiteral("                <el-button");

            WriteLiteral(" size=\"mini\"");

            WriteLiteral(" icon=\"el-icon-plus\"");

            WriteLiteral(" style=\"float: right;\"");

            WriteLiteral(" type=\"primary\"");

            WriteLiteral(" v-on:click=\"handleCreate\"");

            WriteLiteral(">绑定");

            
            #line 17 "Index.cshtml"
                                                                                                        Write((ViewBag.Platform!=null)?ViewBag.Platform.Name:"");

            
            #line default
            #line hidden
            WriteLiteral("店铺</el-button>\r\n");

            
            #line 18 "Index.cshtml"
            }

            
            #line default
            #line hidden
            WriteLiteral("        </div>\r\n        <el-card");

            WriteLiteral(" shadow=\"hover\"");

            WriteLiteral(" style=\"margin-top:10px\"");

            WriteLiteral(">\r\n            <el-table");

            WriteLiteral(" :data=\"getData.list\"");

            WriteLiteral(" v-loading=\"loading\"");

            WriteLiteral(" header-cell-class-name=\"fundManage_list\"");

            WriteLiteral(" style=\"width: 100%\"");

            WriteLiteral("\r\n                      v-on:sort-change=\'sortChange\'");

            WriteLiteral(">\r\n                <el-table-column");

            WriteLiteral(" prop=\"Name\"");

            WriteLiteral(" label=\"已绑定店铺名\"");

            WriteLiteral(" width=\"180\"");

            WriteLiteral(" align=\"center\"");

            WriteLiteral("></el-table-column>\r\n                <el-table-column");

            WriteLiteral(" prop=\"Account\"");

            WriteAttribute("label", Tuple.Create(" label=\"", 990), Tuple.Create("\"", 1083)
            
            #line 35 "Index.cshtml"
, Tuple.Create(Tuple.Create("", 998), Tuple.Create<System.Object, System.Int32>((ViewBag.Platform!=null)?(ViewBag.Platform.CallKey=="TaoBao"?"店铺掌柜":"店铺账号"):"账号", 998), false)
);

            WriteLiteral(" width=\"100\"");

            WriteLiteral(" align=\"center\"");

            WriteLiteral("></el-table-column>\r\n                <el-table-column");

            WriteLiteral(" prop=\"RepeatBuyDay\"");

            WriteLiteral(" label=\"复购天数\"");

            WriteLiteral(" width=\"80\"");

            WriteLiteral(" align=\"center\"");

            WriteLiteral("></el-table-column>\r\n                <el-table-column");

            WriteLiteral(" prop=\"SendProvince\"");

            WriteLiteral(" label=\"发货省/市/区\"");

            WriteLiteral(" width=\"180\"");

            WriteLiteral(" align=\"center\"");

            WriteLiteral(">\r\n                    <template");

            WriteLiteral(" slot-scope=\"scope\"");

            WriteLiteral(">\r\n                        {{ scope.row.SendProvince }}/{{ scope.row.SendCity }}/{{ " +
"scope.row.SendArea }}\r\n                    </template>\r\n                </el-table-colum" +
"n>\r\n                <el-table-column");

            WriteLiteral(" prop=\"SendAddress\"");

            WriteLiteral(" label=\"发货详细地址\"");

            WriteLiteral(" width=\"160\"");

            WriteLiteral(" align=\"center\"");

            WriteLiteral("></el-table-column>\r\n                <el-table-column");

            WriteLiteral(" prop=\"CreateTime\"");

            WriteLiteral(" label=\"绑定日期\"");

            WriteLiteral(" width=\"130\"");

            WriteLiteral(" sortable");

            WriteLiteral(" align=\"center\"");

            WriteLiteral(">\r\n                    <template");

            WriteLiteral(" slot-scope=\"scope\"");

            WriteLiteral(">\r\n                        <i");

            WriteLiteral(" class=\"el-icon-time\"");

            WriteLiteral("></i>\r\n                        <span>{{ scope.row.CreateTime }}</span>\r\n         " +
"           </template>\r\n                </el-table-column>\r\n                <el-table-" +
"column");

            WriteLiteral(" prop=\"State\"");

            WriteLiteral(" label=\"审核状态\"");

            WriteLiteral(" align=\"center\"");

            WriteLiteral(">\r\n\r\n                    <template");

            WriteLiteral(" slot-scope=\"scope\"");

            WriteLiteral(">\r\n                        <el-popover");

            WriteLiteral(" v-if=\"scope.row.State==\'拒绝\'\"");

            WriteLiteral(" trigger=\"hover\"");

            WriteLiteral(" placement=\"top\"");

            WriteLiteral(">\r\n                            <p>原因: {{ scope.row.Refuse }}</p>\r\n                 " +
"           <div");

            WriteLiteral(" slot=\"reference\"");

            WriteLiteral(" class=\"name-wrapper\"");

            WriteLiteral(">\r\n                                <el-tag");

            WriteLiteral(" size=\"medium\"");

            WriteLiteral(" type=\"danger\"");

            WriteLiteral(">{{ scope.row.State }}</el-tag>\r\n                            </div>\r\n       " +
"                 </el-popover>\r\n                        <span");

            WriteLiteral(" v-if=\"scope.row.State==\'待审核\'\"");

            WriteLiteral("><el-tag");

            WriteLiteral(" size=\"medium\"");

            WriteLiteral(" type=\"info\"");

            WriteLiteral(">{{ scope.row.State }}</el-tag></span>\r\n                        <span");

            WriteLiteral(" v-if=\"scope.row.State==\'正常\'\"");

            WriteLiteral("><el-tag");

            WriteLiteral(" size=\"medium\"");

            WriteLiteral(" type=\"success\"");

            WriteLiteral(">{{ scope.row.State }}</el-tag></span>\r\n                        <el-button");

            WriteLiteral(" style=\"margin-top:5px\"");

            WriteLiteral(" size=\"mini\"");

            WriteLiteral(" type=\"primary\"");

            WriteLiteral(" plain");

            WriteLiteral("\r\n                                   v-on:click=\"handleEdit(scope.row.Id, sc" +
"ope.row)\"");

            WriteLiteral(">修改</el-button>\r\n                    </template>\r\n\r\n                " +
"</el-table-column>\r\n            </el-table>\r\n            ");

            WriteLiteral("\r\n        </el-card>\r\n        ");

            WriteLiteral("\r\n    </el-card>\r\n</div>\r\n");

            DefineSection("script", () => {

            WriteLiteral(@"


    <script>
        new Vue({
            el: '#app',
            data: {
                getData: { code: 0, msg: '', list: [], total: 0 },
                sendData: {
                    page: 1,
                    limit: 10,
                    field: 'CreateTime',
                    order: '',
                    platformId: ");

            
            #line 287 "Index.cshtml"
                           Write((ViewBag.Platform!=null)?ViewBag.Platform.Id:0);

            
            #line default
            #line hidden
            WriteLiteral(@",
                    StartTime: '',
                    EndTime: ''
                },
                loading: true,

            },
            created: function () {
                this.getList();
            },
            methods: {
                getList: function (currPage) {
                    this.sendData.page = currPage;
                    var that = this;

                    $.ajax({
                        url: '/Member/Shop/GetList',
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
                sortChange: function (column) {
                    this.sendData.field = column.prop;
                    this.sendData.order = column.order;
                    this.getList();
                },
                search: function () {
                    this.getList();
                },
                handleEdit: function (id) {
                    location.href = '/Member/Shop/Edit?id='+ id+'&plat=");

            
            #line 323 "Index.cshtml"
                                            Write((ViewBag.Platform!=null)?ViewBag.Platform.CallKey:"");

            
            #line default
            #line hidden
            WriteLiteral(@"';
                },
                handleCreate: function (id) {
                    location.href = '/Member/Shop/Edit?plat=");

            
            #line 326 "Index.cshtml"
                                        Write((ViewBag.Platform!=null)?ViewBag.Platform.CallKey:"");

            
            #line default
            #line hidden
            WriteLiteral(@"';
                }
            }
        });
        if ('");

            
            #line 329 "Index.cshtml"
         Write(HttpUtility.JavaScriptStringEncode(Request["plat"]));

            
            #line default
            #line hidden
            WriteLiteral(@"' == 'TaoBao') {
            menuVue.$data.activeMenu = '3-1';
        }
        if ('");

            
            #line 332 "Index.cshtml"
         Write(HttpUtility.JavaScriptStringEncode(Request["plat"]));

            
            #line default
            #line hidden
            WriteLiteral(@"' == 'Jd') {
            menuVue.$data.activeMenu = '3-2';
        }
        if ('");

            
            #line 335 "Index.cshtml"
         Write(HttpUtility.JavaScriptStringEncode(Request["plat"]));

            
            #line default
            #line hidden
            WriteLiteral("\' == \'Pdd\') {\r\n            menuVue.$data.activeMenu = \'3-3\';\r\n        }\r\n    </sc" +
"ript>\r\n");

});

        }
    }
}
#pragma warning restore 1591
