/*
 * Renders the member's task page as server HTML plus an inline Vue app that loads and manages the
 * rows in the browser. Execute sets the title, writes an empty style section, emits the filter
 * form, task table, pager and complaint dialog, and registers a script section holding the Vue
 * instance. The server supplies only the platform radios from ViewBag.PlatformList, the fixed
 * state numbers and ViewBag.ChannelCallKey. Platform or state changes, paging and the search
 * button all go through getList, which refills the table, while cancelling or submitting a
 * complaint posts to its own endpoint and reloads the page once the message closes.
 */
#pragma warning disable 1591

namespace ASP
{
    #line hidden
    using System;
    using System.Collections.Generic;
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
    
    #line 2 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
    using CYMETIX.Model;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Web.config"

    #line default
    #line hidden
    
    #line 3 "..\..\_ViewStart.cshtml"
    
    #line default
    #line hidden
    
    #line 2 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
    using CYMETIX.Core;
    
    #line default
    #line hidden
    using System.Web.WebPages.Html;
    
    /// <summary>
    /// This view renders the member's task list page. The model is dynamic: it reads PlatformList
    /// and ChannelCallKey from ViewBag, and the rows arrive later through the /Api/TaskMoney and
    /// /Api/Complaints calls.
    /// </summary>
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Member/Views/BuyTaskMoney/MyTaskList.cshtml")]
    public class _Page_Areas_Member_Views_BuyTaskMoney_MyTaskList_cshtml : System.Web.Mvc.WebViewPage<
dynamic>
    {
        /// <summary>
        /// The constructor is empty; the page runtime creates the instance and then calls Execute
        /// to produce the output.
        /// </summary>
        public _Page_Areas_Member_Views_BuyTaskMoney_MyTaskList_cshtml()
        {
        }
        /// <summary>
        /// The cast throws InvalidCastException if the running application instance is not
        /// global_asax.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Output follows document order: WriteLiteral appends markup unchanged, while Write
        /// HTML-encodes its argument. The DefineSection calls only register delegates, so their
        /// text appears wherever the layout renders those sections rather than at this point in the
        /// body.
        /// </summary>
        public override void Execute()
        {
            
            #line 3 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
  
    // ViewBag is shared with the layout, which runs after this body, so a title assigned here is
    // visible to it.
    ViewBag.Title = "我的红包任务";

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 11 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
// The layout has to render a "style" section. MVC throws when a page defines a section its layout
// never renders.
DefineSection("style", () => {

            
            #line default
            #line hidden
// The style block is empty, so the section adds nothing visible; defining it still gives the
// layout a section under that name.
WriteLiteral("\r\n\r\n    <style>\r\n    </style>\r\n");

});

WriteLiteral("\r\n<div");

// From here to the closing div the markup is a Vue template, so the {{ }} expressions and the v-
// and : attributes are compiled by Vue in the browser; Razor passes them through as plain text.
WriteLiteral(" id=\"app\"");

// Vue removes v-cloak once #app is compiled. Any [v-cloak] hiding rule applies only until then.
WriteLiteral(" v-cloak>\r\n    <el-card");

WriteLiteral(" shadow=\"never\"");

WriteLiteral(" style=\"min-height: 805px;\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" slot=\"header\"");

WriteLiteral(" class=\"clearfix\"");

WriteLiteral(">\r\n            <span");

WriteLiteral(" style=\"font-size:18px\"");

WriteLiteral(">红包任务管理</span>\r\n        </div>\r\n        <el-card");

WriteLiteral(" class=\"box-card\"");

WriteLiteral(" shadow=\"hover\"");

WriteLiteral(">\r\n            <el-form");

WriteLiteral(" size=\"small\"");

WriteLiteral(" class=\"demo-form-inline\"");

WriteLiteral(">\r\n                <el-row>\r\n                    <el-col");

WriteLiteral(" :span=\"24\"");

WriteLiteral(">\r\n                        <el-form-item");

WriteLiteral(" label=\"平台类型：\"");

WriteLiteral(" style=\"margin-bottom:0px;\"");

WriteLiteral(">\r\n                            <el-radio-group");

// Clicking a platform radio changes formData.platformId, whose watcher clears accountId and then
// calls getList, so the list reloads at once and the request after a platform change always
// carries accountId ''.
WriteLiteral(" v-model=\"formData.platformId\"");

WriteLiteral(">\r\n                                <el-radio");

// The empty label matches the initial platformId of '', so "all platforms" starts selected.
WriteLiteral(" label=\"\"");

WriteLiteral(" border");

WriteLiteral(" style=\"margin:0px 10px 0px 0px;\"");

// The 全部 radio is written once before the loop, so it always comes first, ahead of every platform.
WriteLiteral(">全部</el-radio>\r\n");

            
            #line 41 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
                                 // The controller must set ViewBag.PlatformList to an
                                 // IList<TaskPlatformModel>. If it is missing or of another type,
                                 // the as-cast yields null and the foreach throws
                                 // NullReferenceException.
                                 foreach (var x in this.ViewBag.PlatformList as IList<TaskPlatformModel>)
                                {
            
            #line default
            #line hidden
// One radio is written per platform, in list order; an empty list leaves only the 全部 option.
WriteLiteral("                                    <el-radio");

// The leading colon makes Vue evaluate x.Id, so platformId becomes a number. The "all" radio above
// uses the plain string ''. The platformId watcher fires for either kind of value.
WriteAttribute(":label", Tuple.Create(" :label=\"", 966), Tuple.Create("\"", 983)
            
            #line 43 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
        , Tuple.Create(Tuple.Create("", 975), Tuple.Create<System.Object, System.Int32>(x.Id
            
            #line default
            #line hidden
, 975), false)
);

WriteLiteral(" border");

WriteLiteral(" style=\"margin:0px 10px 0px 0px;\"");

WriteLiteral(">");

            
            #line 43 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
                                                                                                // Write HTML-encodes the name, so characters such as
                                                                                                // < or & in it appear as text inside the radio.
                                                                                                Write(x.Name);

            
            #line default
            #line hidden
WriteLiteral("</el-radio>\r\n");

            
            #line 44 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
                                }
            
            #line default
            #line hidden
WriteLiteral("                            </el-radio-group>\r\n                        </el-form-item>\r\n                    </el-col>\r\n                    <el-col");

WriteLiteral(" :span=\"24\"");

WriteLiteral(" style=\"margin-top:20px\"");

WriteLiteral(">\r\n                        <el-form-item");

WriteLiteral(" label=\"任务状态：\"");

WriteLiteral(">\r\n                            <el-radio-group");

// Each click on a state button changes formData.state, and its watcher reloads the list
// immediately, without the search button.
WriteLiteral(" v-model=\"formData.state\"");

WriteLiteral(">\r\n                                <el-radio-button");

// item.value serves as the key; the states array holds each of 0 through 9 once, so keys never
// collide.
WriteLiteral(" v-for=\"item in states\"");

WriteLiteral(" :key=\"item.value\"");

// The numeric value becomes the radio label, so formData.state holds a number, for example 4 after
// clicking 已付款 and 0 for 全部.
WriteLiteral(" :label=\"item.value\"");

WriteLiteral(">{{item.name}}</el-radio-button>\r\n                            </el-radio-group>\r\n                        </el-form-item>\r\n                    </el-col>\r\n                </el-row>\r\n                <el-row>\r\n                    <el-form-item");

WriteLiteral(" label=\"高级搜索：\"");

WriteLiteral(">\r\n                        <el-col");

WriteLiteral(" :span=\"5\"");

WriteLiteral(">\r\n                            <el-select");

WriteLiteral(" size=\"small\"");

// No watcher exists for accountId, so choosing a buyer account does not reload by itself; the
// choice is sent with the next search, page change or state change, and a platform change resets
// it to ''.
WriteLiteral(" v-model=\"formData.accountId\"");

WriteLiteral(" placeholder=\"请选择买号\"");

WriteLiteral(">\r\n                                <el-option");

WriteLiteral(" label=\"全部买号\"");

// The empty value matches the initial accountId of '', so "all accounts" starts selected. It is
// also the value the platform watcher resets to.
WriteLiteral(" value=\"\"");

WriteLiteral("></el-option>\r\n                                <el-option");

// The buyer account list comes from the same GetMyTaskList response as the rows. It is replaced on
// every reload.
WriteLiteral(" v-for=\"item in getData.buyAccList\"");

WriteLiteral(" :key=\"item.Id\"");

WriteLiteral(" :label=\"item.Account\"");

// Options display item.Account but store item.Id, so formData.accountId holds the account's id
// rather than its name.
WriteLiteral(" :value=\"item.Id\"");

WriteLiteral("></el-option>\r\n                            </el-select>\r\n                        </el-col>\r\n                        <el-col");

WriteLiteral(" :span=\"11\"");

WriteLiteral(" :offset=\"1\"");

WriteLiteral(">\r\n                            <el-date-picker");

WriteLiteral(" size=\"small\"");

// The date pickers have no watcher either, so a new start or end date takes effect only on the
// next reload triggered elsewhere, such as the search button.
WriteLiteral(" v-model=\"formData.startTime\"");

// value-format makes the model hold a day string in yyyy-MM-dd form with no time part. That string
// is what the list request sends.
WriteLiteral("\r\n                                            value-format=\"yyyy-MM-dd\"");

WriteLiteral("\r\n                                            type=\"date\"");

WriteLiteral("\r\n                                            placeholder=\"接取任务的开始日期\"");

WriteLiteral(" style=\"width:190px;\"");

WriteLiteral(">\r\n                            </el-date-picker>\r\n                            -\r\n                            <el-date-picker");

WriteLiteral(" size=\"small\"");

WriteLiteral(" v-model=\"formData.endTime\"");

WriteLiteral("\r\n                                            value-format=\"yyyy-MM-dd\"");

WriteLiteral("\r\n                                            type=\"date\"");

WriteLiteral("\r\n                                            placeholder=\"接取任务的结束日期\"");

WriteLiteral(" style=\"width:190px;\"");

WriteLiteral(">\r\n                            </el-date-picker>\r\n                        </el-col>\r\n                        <el-col");

WriteLiteral(" :span=\"1\"");

WriteLiteral(">\r\n                            <el-button");

WriteLiteral(" type=\"primary\"");

WriteLiteral(" icon=\"el-icon-search\"");

// search() calls getList, which re-sends all of formData; this is how account and date choices
// reach the server.
WriteLiteral(" v-on:click=\"search()\"");

WriteLiteral(" size=\"mini\"");

WriteLiteral(">搜索</el-button>\r\n                        </el-col>\r\n                    </el-form-item>\r\n                </el-row>\r\n            </el-form>\r\n        </el-card>\r\n        <el-card");

WriteLiteral(" shadow=\"hover\"");

WriteLiteral(" style=\"margin-top:20px\"");

WriteLiteral(">\r\n            <div");

// The spinner covers the table while loading is true; getList sets it before each request and
// clears it in the success callback.
WriteLiteral(" v-loading=\"loading\"");

WriteLiteral(">\r\n                <el-form");

WriteLiteral(" class=\"demo-form-inline\"");

WriteLiteral(">\r\n                    <el-table");

// getList stores its page argument in formData.page, sends every formData field as GET parameters
// to /Api/TaskMoney/GetMyTaskList, and on success replaces list, total and buyAccList wholesale,
// then appends one false to btnLoading per returned row. For example, two loads of 10 rows each
// leave btnLoading with 20 entries.
WriteLiteral(" :data=\"getData.list\"");

WriteLiteral("\r\n                              highlight-current-row");

WriteLiteral("\r\n                              style=\"width: 100%\"");

WriteLiteral(">\r\n                        <el-table-column");

// The expanded panel is built from the row object already held in getData.list, so expanding a row
// makes no request.
WriteLiteral(" type=\"expand\"");

WriteLiteral(">\r\n                            <template");

WriteLiteral(" slot-scope=\"props\"");

WriteLiteral(">\r\n                                <el-card");

WriteLiteral(" shadow=\"never\"");

WriteLiteral(">\r\n                                    <el-row");

WriteLiteral(" :gutter=\"20\"");

WriteLiteral(">\r\n                                        <el-col");

WriteLiteral(" :span=\"8\"");

WriteLiteral(">\r\n                                            <el-form");

WriteLiteral(" label-position=\"right\"");

WriteLiteral(" class=\"demo-table-expand\"");

WriteLiteral(">\r\n                                                <el-form-item");

WriteLiteral(" style=\"margin-bottom:0px\"");

WriteLiteral(" label=\"商品店铺:\"");

WriteLiteral(">\r\n                                                    <span>{{ props.row.ShopName }}</span>\r\n                                                </el-form-item>\r\n                                                <el-form-item");

WriteLiteral(" style=\"margin-bottom:0px\"");

WriteLiteral(" label=\"接单账号:\"");

WriteLiteral(">\r\n                                                    <span>{{ props.row.BuyName }}</span>\r\n                                                </el-form-item>\r\n                                                <el-form-item");

WriteLiteral(" style=\"margin-bottom:0px\"");

WriteLiteral(" label=\"订单编号:\"");

WriteLiteral(">\r\n                                                    <span>{{ props.row.OrderNo }}</span>\r\n                                                </el-form-item>\r\n                                            </el-form>\r\n                                        </el-col>\r\n                                        <el-col");

WriteLiteral(" :span=\"8\"");

WriteLiteral(">\r\n                                            <el-form");

WriteLiteral(" label-position=\"right\"");

WriteLiteral(" class=\"demo-table-expand\"");

WriteLiteral(">\r\n                                                <el-form-item");

WriteLiteral(" style=\"margin-bottom:0px\"");

WriteLiteral(" label=\"接单时间:\"");

// Timestamps in this panel are shown exactly as the API returns them; the template applies no
// formatting.
WriteLiteral(">\r\n                                                    <span>{{ props.row.AcceptTime }}</span>\r\n                                                </el-form-item>\r\n                                                <el-form-item");

WriteLiteral(" style=\"margin-bottom:0px\"");

WriteLiteral(" label=\"找到商品时间:\"");

WriteLiteral(">\r\n                                                    <span>{{ props.row.LookGoodsTime }}</span>\r\n                                                </el-form-item>\r\n                                                <el-form-item");

WriteLiteral(" style=\"margin-bottom:0px\"");

WriteLiteral(" label=\"付款时间:\"");

WriteLiteral(">\r\n                                                    <span>{{ props.row.PayTime }}</span>\r\n                                                </el-form-item>\r\n                                            </el-form>\r\n                                        </el-col>\r\n                                        <el-col");

WriteLiteral(" :span=\"8\"");

WriteLiteral(">\r\n                                            <el-form");

WriteLiteral(" label-position=\"right\"");

WriteLiteral(" class=\"demo-table-expand\"");

WriteLiteral(">\r\n                                                <el-form-item");

WriteLiteral(" style=\"margin-bottom:0px\"");

WriteLiteral(" label=\"发货时间:\"");

WriteLiteral(">\r\n                                                    <span>{{ props.row.SendTime }}</span>\r\n                                                </el-form-item>\r\n                                                <el-form-item");

WriteLiteral(" style=\"margin-bottom:0px\"");

WriteLiteral(" label=\"收货时间:\"");

WriteLiteral(">\r\n                                                    <span>{{ props.row.RecTime }}</span>\r\n                                                </el-form-item>\r\n                                                <el-form-item");

WriteLiteral(" style=\"margin-bottom:0px\"");

WriteLiteral(" label=\"完成时间:\"");

WriteLiteral(">\r\n                                                    <span>{{ props.row.FinishTime }}</span>\r\n                                                </el-form-item>\r\n                                            </el-form>\r\n                                        </el-col>\r\n                                        <el-card");

// Only an exact empty string hides the tip. A null or missing TaskTip still renders the card, with
// empty text.
WriteLiteral(" v-if=\"props.row.TaskTip!=''\"");

WriteLiteral(" shadow=\"never\"");

WriteLiteral(" body-style=\"padding:10px;\"");

WriteLiteral(">\r\n                                            <span");

WriteLiteral(" style=\"font-size:14px;\"");

WriteLiteral("><i");

WriteLiteral(" class=\"el-icon-s-opportunity\"");

WriteLiteral(" style=\"font-size:16px;color: #E6A23C;\"");

WriteLiteral("></i> 商家提醒：{{props.row.TaskTip}} </span>\r\n                                        </el-card>\r\n                                    </el-row>\r\n                                </el-card>\r\n                            </template>\r\n                        </el-table-column>\r\n                        <el-table-column");

WriteLiteral(" label=\"商品主图\"");

WriteLiteral(" align=\"center\"");

WriteLiteral(" width=\"110\"");

WriteLiteral(">\r\n                            <template");

WriteLiteral(" slot-scope=\"props\"");

WriteLiteral(">\r\n                                <div");

WriteLiteral(" class=\"grid-content bg-purple\"");

WriteLiteral(">\r\n                                    <el-image");

WriteLiteral(" style=\"width: 80px;\"");

// :lazy defers loading the picture until it scrolls into view. The preview list holds just the
// row's own picture, so clicking opens a one-image viewer.
WriteLiteral("\r\n                                              :lazy=\"true\"");

WriteLiteral("\r\n                                              :src=\"props.row.GoodsPic\"");

WriteLiteral("\r\n                                              :preview-src-list=\"[props.row.GoodsPic]\"");

WriteLiteral("></el-image>\r\n                                </div>\r\n                            </template>\r\n                        </el-table-column>\r\n                        <el-table-column");

WriteLiteral(" label=\"任务编号\"");

WriteLiteral("\r\n                                         align=\"center\"");

WriteLiteral("\r\n                                         width=\"100\"");

// This column has no template, so the cell shows the row's TaskId value as returned.
WriteLiteral("\r\n                                         prop=\"TaskId\"");

WriteLiteral(">\r\n                        </el-table-column>\r\n                        <el-table-column");

WriteLiteral(" label=\"商品标题\"");

WriteLiteral(" align=\"center\"");

WriteLiteral(" width=\"100\"");

WriteLiteral(">\r\n                            <template");

WriteLiteral(" slot-scope=\"props\"");

WriteLiteral(">\r\n                                <img");

WriteLiteral(" :src=\"props.row.IconPath\"");

WriteLiteral(" style=\"margin-top:5px;\"");

WriteLiteral(" />&nbsp;{{props.row.GoodsName}}\r\n                            </template>\r\n                        </el-table-column>\r\n                        <el-table-column");

WriteLiteral(" label=\"商品价格\"");

WriteLiteral("\r\n                                         align=\"center\"");

WriteLiteral("\r\n                                         width=\"80\"");

WriteLiteral("\r\n                                         prop=\"UnitPrice\"");

WriteLiteral(">\r\n                            <template");

WriteLiteral(" slot-scope=\"props\"");

// The price is printed as returned with 元 appended, so 12.5 renders as 12.5元; the Commission
// column below follows the same pattern.
WriteLiteral(">\r\n                                {{props.row.UnitPrice}}元\r\n                            </template>\r\n                        </el-table-column>\r\n                        <el-table-column");

WriteLiteral(" label=\"返还红包\"");

WriteLiteral("\r\n                                         align=\"center\"");

WriteLiteral("\r\n                                         width=\"80\"");

WriteLiteral("\r\n                                         prop=\"Commission\"");

WriteLiteral(">\r\n                            <template");

WriteLiteral(" slot-scope=\"props\"");

WriteLiteral(">\r\n                                {{props.row.Commission}}元\r\n                            </template>\r\n                        </el-table-column>\r\n                        <el-table-column");

WriteLiteral(" label=\"任务状态\"");

WriteLiteral("\r\n                                         align=\"center\"");

WriteLiteral("\r\n                                         width=\"100\"");

// The state column shows the row's State field as returned; it is not mapped through the states
// array used by the filter buttons.
WriteLiteral("\r\n                                         prop=\"State\"");

WriteLiteral(">\r\n                        </el-table-column>\r\n                        <el-table-column");

WriteLiteral(" label=\"接单时间\"");

WriteLiteral(" align=\"center\"");

WriteLiteral(" width=\"180\"");

WriteLiteral(">\r\n                            <template");

WriteLiteral(" slot-scope=\"props\"");

WriteLiteral(">\r\n                                <i");

WriteLiteral(" class=\"el-icon-time\"");

WriteLiteral("></i>&nbsp;{{props.row.AcceptTime}}\r\n                            </template>\r\n                        </el-table-column>\r\n                        <el-table-column");

WriteLiteral(" label=\"操作\"");

WriteLiteral(" align=\"center\"");

WriteLiteral(">\r\n                            <template");

WriteLiteral(" slot-scope=\"scope\"");

WriteLiteral(">\r\n                                <el-row");

WriteLiteral(" :gutter=\"20\"");

WriteLiteral(" style=\"margin-bottom:10px\"");

WriteLiteral(">\r\n                                    <el-col");

WriteLiteral(" :span=\"24\"");

WriteLiteral(">\r\n                                        <el-button");

WriteLiteral(" size=\"mini\"");

WriteLiteral("\r\n                                                   type=\"primary\"");

WriteLiteral("\r\n                                                   plain");

// The details button leaves the page for /Member/BuyTaskMoney/DoTask, passing the row's Id as
// orderId in the query string.
WriteLiteral("\r\n                                                   v-on:click=\"handleTaskDetail(scope.row.Id)\"");

WriteLiteral(">任务详情</el-button>\r\n                                    </el-col>\r\n                                </el-row>\r\n                                <el-row");

// Whether the cancel and complaint buttons appear depends only on the isCancelOrder and
// isComplaints flags the API sets on each row; the page does not derive them.
WriteLiteral(" v-if=\"scope.row.isCancelOrder\"");

WriteLiteral(">\r\n                                    <el-col");

WriteLiteral(" :span=\"24\"");

WriteLiteral(">\r\n                                        <el-button");

WriteLiteral(" size=\"mini\"");

WriteLiteral("\r\n                                                   type=\"danger\"");

WriteLiteral("\r\n                                                   plain");

// The busy flag is looked up by the row's position on the current page, not by order id. The
// cancel and complaint buttons on the same row share it.
WriteLiteral("\r\n                                                   :loading=\"btnLoading[scope.$index]\"");

// Disabling the button as well as spinning it blocks repeat clicks while a request is in flight.
// In handleCancel the flag is set with $set so the new array slot is reactive, and it returns to
// false only in the message's onClose, right before the page reloads.
WriteLiteral("\r\n                                                   :disabled=\"btnLoading[scope.$index]\"");

WriteLiteral("\r\n                                                   v-on:click.prevent=\"handleCancel(scope.$index,scope.row.Id)\"");

WriteLiteral(">取消任务</el-button>\r\n                                    </el-col>\r\n                                </el-row>\r\n                                <el-row");

WriteLiteral(" v-if=\"scope.row.isComplaints\"");

WriteLiteral(">\r\n                                    <el-col");

WriteLiteral(" :span=\"24\"");

WriteLiteral(">\r\n                                        <el-button");

WriteLiteral(" size=\"mini\"");

WriteLiteral("\r\n                                                   type=\"warning\"");

WriteLiteral("\r\n                                                   plain");

// handleComplaints marks the row busy, copies the order id and TaskUserId into formComplaints, and
// posts orderId with channelCallKey to /Api/Complaints/GetInfo. The dialog opens only in the
// success callback, which takes complaintsModel from result.data and attachmentList from
// result.list.
WriteLiteral("\r\n                                                   :loading=\"btnLoading[scope.$index]\"");

WriteLiteral("\r\n                                                   :disabled=\"btnLoading[scope.$index]\"");

// TaskUserId is passed on as complainedUserId in the complaint form.
WriteLiteral("\r\n                                                   v-on:click.prevent=\"handleComplaints(scope.$index,scope.row.Id,scope.row.TaskUserId)\"");

// The button text is supplied per row in ComplaintsText rather than written into the template.
WriteLiteral(">{{scope.row.ComplaintsText}}</el-button>\r\n                                    </el-col>\r\n                                </el-row>\r\n                            </template>\r\n                        </el-table-column>\r\n                    </el-table>\r\n                </el-form>\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"tcdPageCode\"");

WriteLiteral(" style=\"text-align:center;\"");

WriteLiteral(">\r\n                <el-pagination");

// The pager shows only when the total exceeds one page. With limit 10, a total of 10 hides it and
// a total of 11 shows two pages.
WriteLiteral(" v-if=\"getData.total > formData.limit\"");

WriteLiteral(" background");

// The same formData.limit sets the request size and the pager's page size, keeping the two in
// step: a total of 25 with limit 10 gives 3 pages.
WriteLiteral(" :page-size=\"formData.limit\"");

WriteLiteral(" :total=\"getData.total\"");

// current-change passes the new page number. getList stores it in formData.page before requesting.
WriteLiteral(" v-on:current-change=\"getList\"");

// The layout string lists the pager's parts in display order: total count, previous button, page
// numbers, next button.
WriteLiteral(" layout=\"total,prev, pager, next\"");

WriteLiteral("></el-pagination>\r\n            </div>\r\n        </el-card>\r\n\r\n        <el-dialog");

WriteLiteral(" title=\"任务投诉\"");

// before-close sends the header close icon through dialogClose, the same as the footer close
// button.
WriteLiteral(" :lock-scroll=\"false\"");

// visible.sync lets the dialog write its visibility back to dialogVisible; the dialog is opened
// only by handleComplaints setting it to true.
WriteLiteral("\r\n                   :visible.sync=\"dialogVisible\"");

WriteLiteral("\r\n                   width=\"500px\"");

WriteLiteral("\r\n                   :before-close=\"dialogClose\"");

WriteLiteral(">\r\n            <el-form");

WriteLiteral(" ref=\"form\"");

// The submit form and the read-only view switch on a loose comparison with ''. No object equals
// '', including the starting {} in complaintsModel. So this form appears only when
// /Api/Complaints/GetInfo returns data that loosely equals '', such as an empty string. Any object
// shows the filed complaint read-only instead.
WriteLiteral(" v-if=\"complaintsModel==\'\'\"");

// :model ties the form to formComplaints, but no rules are declared on it; the required reason and
// screenshot checks are done by hand in btnComplaints.
WriteLiteral(" :model=\"formComplaints\"");

WriteLiteral(" label-width=\"80px\"");

WriteLiteral(">\r\n                <el-form-item");

WriteLiteral(" label=\"投诉截图:\"");

WriteLiteral(">\r\n                    <el-row>\r\n                        <el-col");

WriteLiteral(" :span=\"6\"");

WriteLiteral("><cymetix-upload");

// The uploaded event carries attr and url, and attr names the formComplaints field to fill. Each
// attr here must match complaintsPic1, complaintsPic2 or complaintsPic3 in the data. Any one slot
// is enough to pass the screenshot check.
WriteLiteral(" v-on:uploaded=\"uploadComplaints\"");

WriteLiteral(" attr=\"complaintsPic1\"");

// uploadComplaints writes the uploaded URL into formComplaints under the slot's attr name. The
// three keys already exist in the data, so the assignment is reactive and this preview updates;
// uploading again to the same slot overwrites the earlier URL.
WriteLiteral(" :src=\"formComplaints.complaintsPic1\"");

WriteLiteral(" path=\"Task\"");

WriteLiteral("></cymetix-upload></el-col>\r\n                        <el-col");

WriteLiteral(" :span=\"6\"");

WriteLiteral(" :offset=\"2\"");

WriteLiteral("><cymetix-upload");

WriteLiteral(" v-on:uploaded=\"uploadComplaints\"");

WriteLiteral(" attr=\"complaintsPic2\"");

WriteLiteral(" :src=\"formComplaints.complaintsPic2\"");

WriteLiteral(" path=\"Task\"");

WriteLiteral("></cymetix-upload></el-col>\r\n                        <el-col");

WriteLiteral(" :span=\"6\"");

WriteLiteral(" :offset=\"2\"");

WriteLiteral("><cymetix-upload");

WriteLiteral(" v-on:uploaded=\"uploadComplaints\"");

WriteLiteral(" attr=\"complaintsPic3\"");

WriteLiteral(" :src=\"formComplaints.complaintsPic3\"");

WriteLiteral(" path=\"Task\"");

WriteLiteral("></cymetix-upload></el-col>\r\n                    </el-row>\r\n                </el-form-item>\r\n                <el-form-item");

WriteLiteral(" label=\"投诉原因:\"");

WriteLiteral(">\r\n                    <el-input");

WriteLiteral(" type=\"textarea\"");

// btnComplaints stops while desc is exactly '' and shows 请填写投诉原因; text made only of spaces passes
// the check.
WriteLiteral(" v-model=\"formComplaints.desc\"");

WriteLiteral("></el-input>\r\n                </el-form-item>\r\n            </el-form>\r\n\r\n            <el-form");

// Both forms use ref="form", but v-if and v-else never render together, so $refs.form refers to
// whichever form is showing.
WriteLiteral(" ref=\"form\"");

WriteLiteral(" v-else");

WriteLiteral(" label-width=\"80px\"");

WriteLiteral(">\r\n                <el-form-item");

WriteLiteral(" label=\"投诉截图:\"");

WriteLiteral(">\r\n                    <el-row>\r\n                        <el-col");

// Each attachment entry must expose Url. Nothing appears when GetInfo returns an empty list.
WriteLiteral(" v-for=\"item in attachmentList\"");

WriteLiteral(" :span=\"6\"");

WriteLiteral(" :offset=\"1\"");

WriteLiteral("><img");

// Each attachment's Url is used directly at a fixed 100 by 100 pixel size, without the preview
// viewer used in the table.
WriteLiteral(" :src=\"item.Url\"");

WriteLiteral(" style=\"width:100px;height:100px\"");

WriteLiteral(" /></el-col>\r\n                    </el-row>\r\n                </el-form-item>\r\n                <el-form-item");

WriteLiteral(" label=\"投诉原因:\"");

// These values come from the object GetInfo placed in complaintsModel; a field it lacks renders as
// blank text.
WriteLiteral(">\r\n                    {{complaintsModel.Content}}\r\n                </el-form-item>\r\n                <el-form-item");

WriteLiteral(" label=\"投诉时间:\"");

WriteLiteral(">\r\n                    {{complaintsModel.BeginTime}}\r\n                </el-form-item>\r\n                <el-form-item");

WriteLiteral(" label=\"处理结果:\"");

WriteLiteral(">\r\n                    {{complaintsModel.ResultContent}}\r\n                </el-form-item>\r\n                <el-form-item");

WriteLiteral(" label=\"处理说明:\"");

WriteLiteral(">\r\n                    {{complaintsModel.Remarks}}\r\n                </el-form-item>\r\n            </el-form>\r\n            <span");

// The footer sits outside both forms, so the close button stays visible whichever form is showing.
WriteLiteral(" slot=\"footer\"");

WriteLiteral(" class=\"dialog-footer\"");

WriteLiteral(">\r\n                <el-button");

// dialogClose hides the dialog and replaces btnLoading with an empty array, clearing the busy flag
// of every row at once, including the one whose complaint button opened the dialog.
WriteLiteral(" v-on:click=\"dialogClose\"");

WriteLiteral(">关 闭</el-button>\r\n                <el-button");

WriteLiteral(" type=\"primary\"");

// This uses the same test as the form above, so the confirm button exists only while the
// new-complaint form is showing. The read-only view offers just the close button.
WriteLiteral(" v-if=\"complaintsModel==\'\'\"");

WriteLiteral(" v-on:click=\"btnComplaints\"");

WriteLiteral(">确 定</el-button>\r\n            </span>\r\n        </el-dialog>\r\n</div>\r\n\r\n");

            
            #line 431 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
// The inline script here mounts Vue on #app, so that element must already be in the DOM when the
// script runs. Only the state numbers and the call key are fixed by the server at render time; all
// other state lives in the browser until the next reload.
DefineSection("script", () => {

            
            #line default
            #line hidden
WriteLiteral("\r\n    <script");

// These scripts load above the inline script. Any component the cymetix-upload tag refers to must
// be registered before new Vue compiles #app.
WriteAttribute("src", Tuple.Create(" src=\"", 15310), Tuple.Create("\"", 15339)
            
            #line 432 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
, Tuple.Create(Tuple.Create("", 15316), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/Public/cymetix.js")
            
            #line default
            #line hidden
, 15316), false)
);

// The browser runs these script tags in order, so cymetix.js executes before cymetix.vue.js and
// both run before the inline script.
WriteLiteral("></script>\r\n    <script");

// Href resolves the ~ path against the application root, so the script URL stays correct when the
// site runs under a virtual directory.
WriteAttribute("src", Tuple.Create(" src=\"", 15363), Tuple.Create("\"", 15396)
            
            #line 433 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
, Tuple.Create(Tuple.Create("", 15369), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/Public/cymetix.vue.js")
            
            #line default
            #line hidden
, 15369), false)
);

// menuVue must already exist as a global here. Otherwise a ReferenceError stops the script, and
// new Vue never runs.
WriteLiteral("></script>\r\n\r\n    <script>\r\n        menuVue.$data.activeMenu = '1-2';\r\n        new Vue({\r\n            el: '#app',\r\n            data: {\r\n                getData: { code: 0, msg: '', list: [],buyAccList: [], total: 0 },\r\n                states: [\r\n                        { name: \"全部\", value:0},\r\n                        { name: \"待审核\", value:");

            
            #line 442 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
                            // Each state's number is written as a literal and sent unchanged as
                            // formData.state. Value 0 above stands for all states and is the
                            // starting selection. Buttons appear in the array's order.
                            Write(1);

            
            #line default
            #line hidden
WriteLiteral("},\r\n                        { name: \"已接单\", value:");

            
            #line 443 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
                          // Write of an int outputs its digits, so this entry appears in the
                          // script as { name: "已接单", value:2 }.
                          Write(2);

            
            #line default
            #line hidden
WriteLiteral("},\r\n                        { name: \"已找到\", value:");

            
            #line 444 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
                          Write(3);

            
            #line default
            #line hidden
WriteLiteral("},\r\n                        { name: \"已付款\", value:");

            
            #line 445 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
                          Write(4);

            
            #line default
            #line hidden
WriteLiteral("},\r\n                        { name: \"已发货\", value:");

            
            #line 446 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
                          Write(5);

            
            #line default
            #line hidden
WriteLiteral("},\r\n                        { name: \"已收货\", value:");

            
            #line 447 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
                          Write(6);

            
            #line default
            #line hidden
WriteLiteral("},\r\n                        { name: \"已完成\", value:");

            
            #line 448 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
                          Write(7);

            
            #line default
            #line hidden
WriteLiteral("},\r\n                        { name: \"已取消\", value:");

            
            #line 449 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
                          // Picking 已取消 sends state=8 with the list request, and picking 投诉中 sends
                          // 9.
                          Write(8);

            
            #line default
            #line hidden
WriteLiteral("},\r\n                        { name: \"投诉中\", value:");

            
            #line 450 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
                          Write(9);

            
            #line default
            #line hidden
// The limit of 10 sets both the page size sent to the API and the pager threshold. The empty
// strings for platformId, accountId and the dates mean "no filter". complaintsModel starts as an
// object, so the dialog defaults to its read-only branch until GetInfo answers.
WriteLiteral("},\r\n                ],\r\n                formData: {\r\n                    page: 1,\r\n                    limit: 10,\r\n                    state: 0,\r\n                    platformId: \'\',\r\n                    accountId:\'\',\r\n                    startTime: \'\',\r\n                    endTime: \'\'\r\n                },\r\n                formComplaints: {\r\n                    orderId: 0,\r\n                    complainedUserId: 0,\r\n                    desc: \'\',\r\n                    complaintsPic1: \'\',\r\n                    complaintsPic2: \'\',\r\n                    complaintsPic3: \'\'\r\n                },\r\n                complaintsModel: {},\r\n                channelCallKey: \'");

            
            #line 468 "..\..\Areas\Member\Views\BuyTaskMoney\MyTaskList.cshtml"
                           // Write HTML-encodes the key and places it inside a single-quoted
                           // JavaScript string. The key is only sent back to
                           // /Api/Complaints/GetInfo together with the order id.
                           Write(this.ViewBag.ChannelCallKey);

            
            #line default
            #line hidden
// The first load runs as soon as the instance is created, with no page argument.
WriteLiteral(@"',
                dialogVisible: false,
                attachmentList:[],
                loading: true,
                btnLoading: [],

            },
            created: function () {
                this.getList();
            },
            methods: {
                uploadComplaints: function (obj) {
                    this.$data.formComplaints[obj.attr] = obj.url;
                },
                getList: function (currPage) {
                    this.formData.page = currPage;
                    var that = this;
                    that.loading = true;
                    $.ajax({
                        url: '/Api/TaskMoney/GetMyTaskList',
                        type: 'Get',
                        data: that.formData,
                        dataType: 'json',
                        success: function (result) {
                            that.getData.total = result.count;
                            that.getData.list = result.list;
                            that.getData.buyAccList = result.buyAccList;
                            that.loading = false;
                            result.list.map(function (item) {
                                that.btnLoading.push(false);
                            })
                        }
                    });
                },
                search: function () {
                    this.getList();
                },
                handleTaskDetail: function (orderId) {
                    location.href = '/Member/BuyTaskMoney/DoTask?orderId=' + orderId;
                },
                handleCancel: function (index,orderId) {
                    var that = this;
                    that.$set(that.btnLoading, index, true);
                    $.ajax({
                        url: '/Api/TaskMoney/CancelOrder',
                        type: 'Post',
                        data: { orderId: orderId },
                        dataType: 'json',
                        success: function (result) {
                            if (result.code == 0) {

                                that.$message({
                                    type: 'success',
                                    message: result.msg,
                                    onClose: function () {
                                        that.btnLoading[index] = false;
                                        location.reload();
                                    }
                                });
                            }
                            else {
                                that.$message({
                                    type: 'error',
                                    message: result.msg,
                                    onClose: function () {
                                        that.btnLoading[index] = false;
                                        location.reload();
                                    }
                                });
                            }
                        }
                    });
                },
                dialogClose: function () {
                    this.dialogVisible = false;
                    this.btnLoading = [];
                },
                handleComplaints: function(index,orderId, taskUserId){
                    var that = this;
                    that.$set(that.btnLoading, index, true);
                    that.formComplaints.orderId = orderId;
                    that.formComplaints.complainedUserId = taskUserId;
                    $.ajax({
                        url: '/Api/Complaints/GetInfo',
                        type: 'Post',
                        data: { orderId: orderId, channelCallKey: that.channelCallKey },
                        dataType: 'json',
                        success: function (result) {
                            that.dialogVisible = true;
                            that.complaintsModel = result.data;
                            that.attachmentList = result.list;
                        }
                    });
                },
                btnComplaints: function () {
                    var that = this;
                    if (that.formComplaints.desc == '') {
                        that.$message({ type: 'error', message:""请填写投诉原因"" });
                        return;
                    }
                    console.log(that.formComplaints.complaintsPic1)
                    if (that.formComplaints.complaintsPic1 == '' && that.formComplaints.complaintsPic2 == '' && that.formComplaints.complaintsPic3 == ''){
                        that.$message({ type: 'error', message:""请至少上传一张投诉截图"" });
                        return;
                    }
                    $.ajax({
                        url: '/Api/Complaints/MoneyOrder',
                        type: 'Post',
                        data: that.formComplaints,
                        dataType: 'json',
                        success: function (result) {
                            if (result.code == 0) {
                                that.dialogVisible = false;
                                that.$message({
                                    type: 'success',
                                    message: result.msg,
                                    onClose: function () {
                                        that.btnLoading = false;
                                        location.reload();
                                    }
                                });
                            }
                            else {
                                that.$message({
                                    type: 'error',
                                    message: result.msg,
                                    onClose: function () {
                                        that.btnLoading = false;
                                        location.reload();
                                    }
                                });
                            }
                        }
                    });
                }
            },
            watch: {
                'formData.platformId': function (val, oldval) {
                    this.formData.accountId = '';
                    this.getList();
                },
                'formData.state': function (val, oldval) {
                    this.getList();
                },

            }
        });
    </script>
");

});
}
    }
}
#pragma warning restore 1591
