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
    
    #line 1 "..\..\Areas\Member\Views\Account\BuyList.cshtml"
    
    using CYMETIX.DAL;
    using CYMETIX.Model;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using CYMETIX.Core;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Areas\Member\Views\Account\BuyList.cshtml"
    
    using Newtonsoft.Json;
    
    #line default
    #line hidden
    using System.IO;
    
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Member/Views/Account/BuyList.cshtml")]
    public partial class _Page_Areas_Member_Views_Account_BuyList_cshtml : System.Web.Mvc.WebViewPage<dynamic>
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

WriteLiteral("\r\n");

  
    ViewBag.Title = "绑定账号列表";

WriteLiteral("\r\n");

DefineSection("style", () => {

WriteLiteral(@"

");

});

WriteLiteral(@"<div class=""fundManage_right"" id=""app"">
    <el-card shadow=""never"" style=""min-height: 805px;"">
        <div slot=""header"" class=""clearfix"">
            <span style=""font-size:18px"">我的");

Write(ViewBag.Platform==null?"":ViewBag.Platform.Name);

WriteLiteral("账号</span>\r\n");

            
            #line 29 "..\..\Areas\Member\Views\Account\BuyList.cshtml"
             if(ViewBag.Platform!=null){

WriteLiteral("                <el-button size=\"mini\" icon=\"el-icon-plus\" style=\"float: right;\" type=\"primary" +
"\" v-on:click=\"handleCreate\">绑定");

Write(ViewBag.Platform==null?"":ViewBag.Platform.Name);

WriteLiteral("账号</el-button>\r\n");

            
            #line 30 "..\..\Areas\Member\Views\Account\BuyList.cshtml"
             }

WriteLiteral("        </div>\r\n        <el-card shadow=\"hover\" style=\"margin-top:10px\">\r\n            <" +
"el-table :data=\"getData.list\" v-loading=\"loading\" header-cell-class-name=\"fundM" +
"anage_list\" style=\"width: 100%\"\r\n                      v-on:sort-change=\'sortChang" +
"e\'>\r\n                <el-table-column prop=\"Account\"");

WriteAttribute("label", Tuple.Create(" label=\"", 913), Tuple.Create("\"", 973)
, Tuple.Create(Tuple.Create("", 921), Tuple.Create<System.Object, System.Int32>(ViewBag.Platform==null?"":ViewBag.Platform.Name
, 921), false)
, Tuple.Create(Tuple.Create("", 971), Tuple.Create("账号", 971), true)
);

WriteLiteral(" width=\"160\" align=\"center\"></el-table-column>\r\n                <el-table-colum" +
"n property=\"Sex\" label=\"性别\" width=\"65\" align=\"center\"></el-table-column>\r\n      " +
"          <el-table-column property=\"Ages\" label=\"年龄段\" width=\"100\" align=\"center" +
"\"></el-table-column>\r\n                <el-table-column property=\"AccountLevel\" " +
"label=\"买号等级\" width=\"100\" align=\"center\"></el-table-column>\r\n                <el-" +
"table-column prop=\"GoodsProvince\" label=\"收货地址\" width=\"270\" align=\"center\">\r\n      " +
"              <template slot-scope=\"scope\">\r\n                        <p>{{ scope" +
".row.GoodsProvince }}/{{ scope.row.GoodsCity }}/{{ scope.row.GoodsArea }}</p>\r\n    " +
"                    <p>{{ scope.row.GoodsName }} {{scope.row.GoodsTel}}</p>\r\n      " +
"                  <p>{{ scope.row.GoodsAddress }}</p>\r\n                    </temp" +
"late>\r\n                </el-table-column>\r\n                <el-table-column prop=" +
"\"CreateTime\" label=\"绑定日期\" width=\"140\" sortable align=\"center\">\r\n             " +
"       <template slot-scope=\"scope\">\r\n                        <i class=\"el-icon-" +
"time\"></i>\r\n                        <span>{{ scope.row.CreateTime }}</span>\r\n    " +
"                </template>\r\n                </el-table-column>\r\n                <" +
"el-table-column prop=\"State\" label=\"审核状态\" align=\"center\">\r\n\r\n                " +
"    <template slot-scope=\"scope\">\r\n                        <el-popover v-if=\"sco" +
"pe.row.State==\'审核未通过\'\" trigger=\"hover\" placement=\"top\">\r\n                          " +
"  <p>原因: {{ scope.row.Refuse }}</p>\r\n                            <div slot=\"referenc" +
"e\" class=\"name-wrapper\">\r\n                                <el-tag size=\"medium\" typ" +
"e=\"danger\">{{ scope.row.State }}</el-tag>\r\n                            </div>\r\n     " +
"                   </el-popover>\r\n                        <span v-if=\"scope.row.Stat" +
"e==\'待审核\'\"><el-tag size=\"medium\" type=\"info\">{{ scope.row.State }}</el-tag></span>\r\n  " +
"                      <span v-if=\"scope.row.State==\'审核通过\'\"><el-tag size=\"medium\" type=\"s" +
"uccess\">{{ scope.row.State }}</el-tag></span>\r\n                        <el-button st" +
"yle=\"margin-top:5px\" v-if=\"scope.row.State==\'审核未通过\'\" size=\"mini\" type=\"danger\"\r\n      " +
"                             v-on:click=\"handleEdit(scope.row.Id, scope.row)\">修改</el-button>\r\n        " +
"            </template>\r\n\r\n                </el-table-column>\r\n            </el-table>\r\n   " +
"         ");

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

Write(ViewBag.Platform==null?0:ViewBag.Platform.Id);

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
                        url: '/Api/Account/GetBuyAccountList',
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
                    location.href = '/Member/Account/BuyEdit?id='+ id+'&plat=");

Write(ViewBag.Platform==null?"":ViewBag.Platform.CallKey);

WriteLiteral(@"';
                },
                handleCreate: function (id) {
                    if (this.getData.total >= ");

Write(Convert.ToInt32(SysConfigsStatic.ConfigValue("buyaccount_bind_max_count",(int)ViewBag.Platform.Id,0,true)));

WriteLiteral(@") {
                        this.$message.error('绑定账号数量已达到限制！');
                        return false;
                    }
                    location.href = '/Member/Account/BuyEdit?plat=");

Write(ViewBag.Platform==null?"":ViewBag.Platform.CallKey);

WriteLiteral(@"';
                }
            }
        });
        if ('");

Write(HttpUtility.JavaScriptStringEncode(Request["plat"]));

WriteLiteral(@"' == 'TaoBao') {
            menuVue.$data.activeMenu = '2-1';
        }
        if ('");

Write(HttpUtility.JavaScriptStringEncode(Request["plat"]));

WriteLiteral(@"' == 'Jd') {
            menuVue.$data.activeMenu = '2-2';
        }
        if ('");

Write(HttpUtility.JavaScriptStringEncode(Request["plat"]));

WriteLiteral(@"' == 'Pdd') {
            menuVue.$data.activeMenu = '2-3';
        }
    </script>
");

});

}
    }
}
#pragma warning restore 1591
