#pragma warning disable 1591

namespace ASP
{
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
    
    #line 3 "..\..\Areas\Member\Views\SellTaskMoney\TaskTmpl.cshtml"
    using WebApp.Areas.Member.Controllers;
    
    #line default
    #line hidden
    
    using WebApp.Controllers;
    using RuntimeBinder = Microsoft.CSharp.RuntimeBinder;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Member/Views/SellTaskMoney/TaskTmpl.cshtml")]
    #line hidden
    public class _Page_Areas_Member_Views_SellTaskMoney_TaskTmpl_cshtml : System.Web.Mvc.WebViewPage<dynamic> {
        
        #line default
        #line hidden
        
        public _Page_Areas_Member_Views_SellTaskMoney_TaskTmpl_cshtml() {
        }
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute() {
            #line 1 "..\..\Areas\Member\Views\SellTaskMoney\TaskTmpl.cshtml"
  
    ViewBag.Title = "任务模版管理";

#line default
#line hidden
WriteLiteral("\r\n");

DefineSection("style", () => {
WriteLiteral("\r\n\r\n    <style>\r\n    </style>\r\n");
}
);
WriteLiteral(@"
<div id=""app"">
    <el-card shadow=""never"" style=""min-height: 805px;"">
        <div slot=""header"" class=""clearfix"">
            <span style=""font-size:18px"">模版管理</span>
        </div>

        <el-card shadow=""hover"" :body-style=""{padding:'20px 20px 0px 20px'}"">
            <el-form :inline=""true"" size=""small"" class=""demo-form-inline"">
                <el-form-item label=""模版名称"">
                    <el-input type=""text"" name=""TaskTempName"" placeholder=""请输入模版名称"" v-model=""sendData.TaskTempName"" />
                </el-form-item>

                <el-form-item>
                    <el-button type=""primary"" icon=""el-icon-search"" v-on:click=""search();"" size=""mini"">搜索</el-button>
                </el-form-item>
            </el-form>
        </el-card>

        <div style=""margin-top:10px;""></div>
        <el-card shadow=""hover"">
            <el-table :data=""getData.list"" v-loading=""loading"" header-cell-class-name=""fundManage_list"" style=""width: 100%""
                      v-on:sort-change='sortChange'>
                <el-table-column prop=""CreateTime"" label=""创建时间"" width=""220"" sortable>
                    <template slot-scope=""scope"">
                        <i class=""el-icon-time""></i>
                        <span style=""margin-left: 10px"">{{ scope.row.CreateTime }}</span>
                    </template>
                </el-table-column>
                <el-table-column prop=""TaskTempName"" label=""模版名称""></el-table-column>
                <el-table-column prop=""Id"" label=""操作"" width=""350"" align=""right"">
                    <template slot-scope=""scope"">
                        <el-button style=""margin-top:5px"" size=""mini"" type=""primary"" icon=""el-icon-d-arrow-right""
                                   v-on:click=""handleAdd(scope.row.Id, scope.row)"">发布任务</el-button>
                        <el-button style=""margin-top:5px"" size=""mini"" type=""primary"" icon=""el-icon-edit""
                                   v-on:click=""handleEdit(scope.row.Id, scope.row)"">修改</el-button>
                        <el-button style=""margin-top:5px"" size=""mini"" type=""danger"" icon=""el-icon-delete""
                                   v-on:click=""handleDel(scope.row.Id, scope.row)"">删除</el-button>
                    </template>

                </el-table-column>
            </el-table>
            <div class=""tcdPageCode"">
                <el-pagination background :page-size=""sendData.limit"" :total=""getData.total"" v-on:current-change=""getList"" layout=""total,prev, pager, next""></el-pagination>
            </div>
        </el-card>

    </el-card>
</div>
");
DefineSection("script", () => {
WriteLiteral(@"


    <script>

        menuVue.$data.activeMenu = '11-4';
        new Vue({
            el: '#app',
            data: {
                getData: { code: 0, msg: '', list: [], total: 0 },
                sendData: {
                    page: 1,
                    limit: 10,
                    field: 'CreateTime',
                    order: '',
                    TaskTempName: '',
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
                        url: '/Member/SellTaskMoney/GetTaskTmpl',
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
 ");
WriteLiteral(@"               },
                handleAdd: function (id, row) {
                    location.href = '/Member/SellTaskMoney/Add?tmpl=' + id;
                },
                handleEdit: function (id, row) {
                    this.$prompt('请输入新名字', '编辑模版名', {
                        confirmButtonText: '确定',
                        cancelButtonText: '取消',
                        inputPattern: /^\S{2,20}$/,
                        inputErrorMessage: '格式不正确',
                        lockScroll: false,
                    }).then(({ value }) => {
                        var that = this;
                        $.ajax({
                            url: '/Member/SellTaskMoney/EditTaskTmpl',
                            type: 'Post',
                            data: { tmpl: id, tmplName: value },
                            dataType: 'json',
                            success: function (res) {
                                if (res.code == 0) {
                                    that.$message({
                                        type: 'success',
                       ");
WriteLiteral(@"                 message: '修改成功',
                                        onClose: function () {
                                            location.href = location.href;
                                        }
                                    });
                                }
                                else {
                                    that.$message.error(res.msg);
                                }
                            }
                        });

                    }).catch(() => {
                    });
                },
                handleDel: function (id, row) {
                    this.$confirm('此操作将永久删除该模版, 是否继续?', '删除提示', {
                        confirmButtonText: '确定',
                        cancelButtonText: '取消',
                        type: 'warning',
                        lockScroll: false,
                    }).then(() => {
                        var that = this;
                        $.ajax");
WriteLiteral(@"({
                            url: '/Member/SellTaskMoney/DelTaskTmpl',
                            type: 'Post',
                            data: { tmpl: id },
                            dataType: 'json',
                            success: function (res) {
                                if (res.code == 0) {
                                    that.$message({
                                        type: 'success',
                                        message: '删除成功',
                                        onClose: function () {
                                            location.href = location.href;
                                        }
                                    });
                                }
                                else {
                                    that.$message.error(res.msg);
                                }
                            }
                        });

                    }).catch(() => {
                    });
                },
            }
        });
");
WriteLiteral("\r\n    </script>\r\n");
}
);

        }
    }
}
#pragma warning restore 1591
