/*
 * Renders a member's fund detail page in two stages. The server writes four ViewBag figures
 * (balance, total spending, total income, overall income) straight into the HTML. A Vue instance
 * in the script section then loads the transaction table page by page from
 * /Api/Wealth/GetOperateList. The filters, sort field and page number all live in sendData, which
 * jQuery sends as the query string on every request.
 */
namespace ASP
{
    using System;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.WebPages;

    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Member/Views/Wealth/OperateLog.cshtml")]
    public class _Page_Areas_Member_Views_Wealth_OperateLog_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Page_Areas_Member_Views_Wealth_OperateLog_cshtml()
        {
        }

/// <summary>
/// Casts the running application object to global_asax, so reading this property throws
/// InvalidCastException if the application is of any other type.
/// </summary>
protected global_asax ApplicationInstance
{
    get
    {
        return (global_asax)Context.ApplicationInstance;
    }
}
        /// <summary>
        /// Output appears in call order. WriteLiteral emits markup as written, while Write
        /// HTML-encodes the dynamic ViewBag values.
        /// </summary>
        public override void Execute()
        {

// The layout page runs after this body, so it can read the title set here.
ViewBag.Title = "资金明细";

WriteLiteral("\r\n");


// The style section holds only a line break, so the layout receives an empty block for it.
DefineSection("style", () => {

WriteLiteral("\r\n");


});
// The type select sends an empty string for all records, 1 for spending and 2 for income. The date
// pickers bind StartTime and EndTime as year-month-day strings. The pagination control calls
// getList with the page number that was clicked.
WriteLiteral(@"
<div id=""app"">
    <el-card shadow=""never"" style=""min-height: 805px;"">
        <div slot=""header"" class=""clearfix"">
            <span style=""font-size:18px"">资金明细</span>
        </div>
        <ul class=""clearfix userGold_money"">
            <li>
                账户余额<span>
                    ");

               // ViewBag is dynamic, so a Money value that the controller never set is null and
               // writes nothing.
               Write(ViewBag.Money);

WriteLiteral(@"
                </span>
                <a href=""/Member/Wealth/RechargePay"" style=""display: inline-block;background: #ff366f;height: 30px;line-height: 30px;width: 60px;margin-left: 10px;color: white;"">充值</a>
            </li>
            <li class=""userGold_wire""></li>
            <li>
                累计支出<span>
                    ");

               // Like the balance, this total is written as the controller supplied it, with no
               // formatting here.
               Write(ViewBag.TotalZc);

WriteLiteral(@"
                </span>
            </li>
            <li class=""userGold_wire""></li>
            <li>
                累计收入<span>
                    ");

               // Income total, written the same way as the spending total.
               Write(ViewBag.TotalSr);

WriteLiteral(@"
                </span>
            </li>
            <li class=""userGold_wire""></li>
            <li>
                共计收入<span>
                    ");

               // Overall income, written the same way.
               Write(ViewBag.AllSr);

WriteLiteral(@"
                </span>
            </li>
        </ul>
        <el-card shadow=""hover"" :body-style=""{padding:'20px 20px 0px 20px'}"">
            <el-form :inline=""true"" size=""small"">
                <el-form-item label=""交易类型"">
                    <el-select id=""type"" v-model=""sendData.type"">
                        <el-option label=""全部"" value=""""></el-option>
                        <el-option label=""支出"" value=""1""></el-option>
                        <el-option label=""收入"" value=""2""></el-option>
                    </el-select>
                </el-form-item>
                <el-form-item label=""日期"">
                    <el-date-picker v-model=""sendData.StartTime""
                                    value-format=""yyyy-MM-dd""
                                    type=""date""
                                    placeholder=""选择开始日期"">
                    </el-date-picker>
                    -
                    <el-date-picker v-model=""sendData.EndTime""
                                    value-format=""yyyy-MM-dd""
                                    type=""date""
                                    placeholder=""选择结束日期"">
                    </el-date-picker>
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
                <el-table-column prop=""CreateTime"" label=""日期"" width=""220"" sortable>
                    <template slot-scope=""scope"">
                        <i class=""el-icon-time""></i>
                        <span style=""margin-left: 10px"">{{ scope.row.CreateTime }}</span>
                    </template>
                </el-table-column>
                <el-table-column prop=""Money"" label=""金额"" width=""120"" sortable></el-table-column>
                <el-table-column prop=""AccountMoney"" label=""账户金额"" width=""120""></el-table-column>
                <el-table-column prop=""Type"" label=""类型"" width=""100""></el-table-column>
                <el-table-column prop=""Remark"" label=""备注""></el-table-column>
            </el-table>
            <div class=""tcdPageCode"">
                <el-pagination background :page-size=""sendData.limit"" :total=""getData.total"" v-on:current-change=""getList"" layout=""total,prev, pager, next""></el-pagination>
            </div>

        </el-card>
    </el-card>
</div>
");

// Vue mounts on #app after this script runs and calls getList from created, so the table is
// fetched on load. Each success handler replaces the rows with result.list and the total with
// result.count. Only CreateTime and Money are marked sortable, so sortChange sets field to one of
// those and order to the table's sort direction. Search and sortChange call getList without a page
// argument, so page is set to undefined before the request.
DefineSection("script", () => {

WriteLiteral(@"


    <script>
        menuVue.$data.activeMenu = '4-5';
        new Vue({
            el: '#app',
            data: {
                getData: { code: 0, msg: '', list: [], total: 0 },
                sendData: {
                    page: 1,
                    limit: 10,
                    field: 'Id',
                    order: '',
                    type: '',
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
                        url: '/Api/Wealth/GetOperateList',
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
                }
            }
        });
    </script>
");

});

        }
    }
}
