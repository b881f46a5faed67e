/*
 * Renders a seller-side order list for one task as a Vue application with Element UI components.
 * The page has a filter form, a paged order table with per-row actions, and a complaint dialog.
 * Execute writes the markup and fills the platform and shop dropdowns from ViewBag lists on the
 * server. It also registers a script section whose inline Vue instance holds all client state:
 * formData, getData, btnLoading and the complaint fields. Server data reaches the client only at
 * render time, as the task Id, the LimitAuditAccount check, the enum name used in the approve and
 * reject conditions, and ViewBag.ChannelCallKey. After load, the created hook calls getList to
 * fill the table. Each row action posts to a member or complaint endpoint and then reloads either
 * the list or the whole page.
 */
namespace ASP
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Management.Instrumentation;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Security.Principal;
    using System.Threading.Tasks;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using CYMETIX.Core;
    using CYMETIX.DAL;
    using CYMETIX.Model;
    using Microsoft.CSharp.RuntimeBinder;


    #line 5 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"

    #line default
    #line hidden
    
    #line 1 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
    using System.Web;

    #line default
    #line hidden
    
    #line 2 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
    using System.Web.Mvc;

    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
    using System.Web.Mvc.Ajax;

    #line default
    #line hidden
    
    #line 4 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
    using System.Web.Mvc.Html;

    #line default
    #line hidden
    using WebApp;
    
    
    /// <summary>
    /// Compiled Razor view for the money-order list, typed on TaskMoneyModel. The model may be
    /// null, and both model reads in Execute check for that.
    /// </summary>
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Member/Views/SellTaskMoneyOrder/List.cshtml")]
    public class _Page_Areas_Member_Views_SellTaskMoneyOrder_List_cshtml : System.Web.Mvc.WebViewPage<TaskMoneyModel>
    {
        /// <summary>
        /// Performs no setup. The MVC view engine supplies Model, ViewBag and Context before it
        /// calls Execute, and the page reads all three only inside Execute.
        /// </summary>
        public _Page_Areas_Member_Views_SellTaskMoneyOrder_List_cshtml()
        {
        }
        /// <summary>
        /// Casts the running application to global_asax; any other application class makes this
        /// getter throw InvalidCastException.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the markup in source order. The DefineSection blocks are only registered here and
        /// are rendered wherever the layout asks for "style" and "script".
        /// </summary>
        public override void Execute()
        {

            
            #line 6 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
  
    // Set before any markup is written, because the layout renders after this body and reads the
    // title then.
    ViewBag.Title = "商家红包订单管理";

    
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 11 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
// The style section is defined but left empty, so the layout still finds it.
DefineSection("style", () => {
WriteLiteral("\r\n\r\n    <style>\r\n    </style>\r\n");
});

WriteLiteral("\r\n<div");

WriteLiteral(" class=\"fundManage_right\"");

WriteLiteral(" id=\"app\"");

// Vue removes the v-cloak attribute once it has compiled #app. Before that, the raw {{ }} text is
// hidden only where a [v-cloak] style rule applies.
WriteLiteral(" v-cloak>\r\n    <el-card");

WriteLiteral(" shadow=\"never\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" slot=\"header\"");

WriteLiteral(" class=\"clearfix\"");

WriteLiteral(">\r\n            <span");

WriteLiteral(" style=\"font-size:18px\"");

WriteLiteral(">订单管理</span>\r\n        </div>\r\n        <el-card");

WriteLiteral(" class=\"box-card\"");

WriteLiteral(" shadow=\"hover\"");

WriteLiteral(">\r\n            <el-form");

WriteLiteral(" size=\"small\"");

WriteLiteral(" class=\"demo-form-inline\"");

WriteLiteral(">\r\n                <el-row");

WriteLiteral(" :gutter=\"0\"");

WriteLiteral(" style=\"margin-top:10px;\"");

WriteLiteral(">\r\n                    <el-col");

// Element UI columns count out of 24, so this status row takes 17 of the 24 grid columns.
WriteLiteral(" :span=\"17\"");

WriteLiteral(">\r\n                        <el-form-item");

WriteLiteral(" label=\"订单状态：\"");

WriteLiteral(">\r\n                            <el-radio-group");

// Bound to formData.State, which the watcher in the script section reloads on, so changing tabs
// fetches at once.
WriteLiteral(" v-model=\"formData.State\"");

// Vue watchers fire only when the value actually changes, so clicking the tab that is already
// selected sends no request.
WriteLiteral(">\r\n                                <el-radio-button");

WriteLiteral(" v-for=\"item in states\"");

// v-if removes a hidden tab entirely. Only the pending-review tab carries a computed isVisible.
WriteLiteral(" v-if=\"item.isVisible\"");

WriteLiteral(" :key=\"item.value\"");

// Bound with a colon, so the label stays a number (for example 7) rather than the string "7". That
// is also the form the watcher compares.
WriteLiteral(" :label=\"item.value\"");

WriteLiteral(">{{item.name}}</el-radio-button>\r\n                            </el-radio-group>\r\n                        </el-form-item>\r\n                    </el-col>\r\n                </el-row>\r\n                <el-row");

WriteLiteral(" :gutter=\"10\"");

WriteLiteral(">\r\n                    <el-form-item");

WriteLiteral(" label-width=\"0\"");

WriteLiteral(">\r\n                        <el-col");

WriteLiteral(" :span=\"4\"");

WriteLiteral(">\r\n                            <el-select");

// The option values below are written as plain attributes, not :value bindings. The selected
// PlatformId is therefore the item's Id as a string, and jQuery sends it as a query parameter
// either way.
WriteLiteral(" v-model=\"formData.PlatformId\"");

WriteLiteral(" placeholder=\"请选择平台\"");

WriteLiteral(">\r\n                                <el-option");

WriteLiteral(" label=\"请选择平台\"");

// The empty-valued option matches the '' start value of formData.PlatformId, so choosing it clears
// the platform filter.
WriteLiteral(" value=\"\"");

WriteLiteral("></el-option>\r\n");

            
            #line 44 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
                                 // ViewBag.PlatformList must hold an IList<TaskPlatformModel>. If
                                 // it is missing or of another type, the as-cast yields null and
                                 // the foreach throws NullReferenceException.
                                 foreach (TaskPlatformModel item in ViewBag.PlatformList as IList<TaskPlatformModel>)
                                {
                                    

// One option is written per platform in list order. An empty list leaves only the "please choose"
// option.
WriteLiteral("                                    <el-option");

// Razor WriteAttribute: the integer in each tuple is a character position in List.cshtml, and the
// false flag marks item.Name as a dynamic value that is HTML-encoded, unlike literal parts. A null
// value as the only part drops the attribute entirely.
WriteAttribute("label", Tuple.Create(" label=\"", 1488), Tuple.Create("\"", 1506)
            
            #line 46 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
, Tuple.Create(Tuple.Create("", 1496), Tuple.Create<System.Object, System.Int32>(item.Name
            
            #line default
            #line hidden
, 1496), false)
);

// item.Id goes through the same encoded path as the label, so its string form becomes the option
// value, for example value="3" for an Id of 3.
WriteAttribute("value", Tuple.Create(" value=\"", 1507), Tuple.Create("\"", 1523)
            
            #line 46 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
                               , Tuple.Create(Tuple.Create("", 1515), Tuple.Create<System.Object, System.Int32>(item.Id
            
            #line default
            #line hidden
, 1515), false)
);

WriteLiteral("></el-option>\r\n");

            
            #line 47 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </el-select>\r\n                        </el-col>\r\n                        <el-col");

WriteLiteral(" :span=\"4\"");

WriteLiteral(">\r\n                            <el-select");

// Behaves like PlatformId: a shop picked from the list yields its Id as a string, and the empty
// option yields ''.
WriteLiteral(" v-model=\"formData.ShopId\"");

WriteLiteral(" placeholder=\"请选择店铺\"");

WriteLiteral(">\r\n                                <el-option");

WriteLiteral(" label=\"请选择店铺\"");

// Same as the platform select: an empty value means no shop filter.
WriteLiteral(" value=\"\"");

WriteLiteral("></el-option>\r\n");

            
            #line 55 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
                                 // Same precondition for ViewBag.ShopList, which must hold an
                                 // IList<ShopAccountModel>.
                                 foreach (ShopAccountModel item in ViewBag.ShopList as IList<ShopAccountModel>)
                                {
                                    

WriteLiteral("                                    <el-option");

WriteAttribute("label", Tuple.Create(" label=\"", 2045), Tuple.Create("\"", 2063)
            
            #line 57 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
, Tuple.Create(Tuple.Create("", 2053), Tuple.Create<System.Object, System.Int32>(item.Name
            
            #line default
            #line hidden
, 2053), false)
);

WriteAttribute("value", Tuple.Create(" value=\"", 2064), Tuple.Create("\"", 2080)
            
            #line 57 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
                               , Tuple.Create(Tuple.Create("", 2072), Tuple.Create<System.Object, System.Int32>(item.Id
            
            #line default
            #line hidden
, 2072), false)
);

WriteLiteral("></el-option>\r\n");

            
            #line 58 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("                            </el-select>\r\n                        </el-col>\r\n                        <el-col");

WriteLiteral(" :span=\"3\"");

WriteLiteral(">\r\n                            <el-input");

WriteLiteral(" type=\"text\"");

// No code submits this name. getList and exportResult both read formData.BuyName instead.
WriteLiteral(" name=\"BuyName\"");

WriteLiteral(" placeholder=\"请输入买号\"");

// getList sends BuyName through jQuery's own parameter encoding, and exportResult passes it
// through encodeURIComponent, so spaces and non-ASCII text reach the server intact in both paths.
WriteLiteral(" v-model=\"formData.BuyName\"");

WriteLiteral(" />\r\n                        </el-col>\r\n                        <el-col");

WriteLiteral(" :span=\"8\"");

WriteLiteral(">\r\n                            <el-date-picker");

WriteLiteral(" size=\"small\"");

WriteLiteral(" v-model=\"formData.StartTime\"");

// value-format makes StartTime and EndTime plain strings in yyyy-MM-dd form with no time part.
// Either one may stay empty.
WriteLiteral("\r\n                                            value-format=\"yyyy-MM-dd\"");

WriteLiteral("\r\n                                            type=\"date\"");

WriteLiteral("\r\n                                            placeholder=\"发布任务的开始日期\"");

WriteLiteral(" style=\"width:130px;\"");

WriteLiteral(">\r\n                            </el-date-picker>\r\n                            -\r\n                            <el-date-picker");

WriteLiteral(" size=\"small\"");

// No client check compares the two dates. An EndTime earlier than StartTime is sent as chosen, and
// the server decides the result.
WriteLiteral(" v-model=\"formData.EndTime\"");

WriteLiteral("\r\n                                            value-format=\"yyyy-MM-dd\"");

WriteLiteral("\r\n                                            type=\"date\"");

WriteLiteral("\r\n                                            placeholder=\"发布任务的结束日期\"");

WriteLiteral(" style=\"width:130px;\"");

WriteLiteral(">\r\n                            </el-date-picker>\r\n                        </el-col>\r\n                        <el-col");

WriteLiteral(" :span=\"2\"");

WriteLiteral(">\r\n                            <el-button");

WriteLiteral(" type=\"primary\"");

WriteLiteral(" icon=\"el-icon-search\"");

// search reads formData as it stands. Filters other than State take effect only when this button
// is clicked.
WriteLiteral(" v-on:click=\"search();\"");

WriteLiteral(" size=\"mini\"");

WriteLiteral(">搜索</el-button>\r\n                        </el-col>\r\n                        <el-col");

WriteLiteral(" :span=\"1\"");

WriteLiteral(">\r\n                            <el-button");

WriteLiteral(" style=\"margin-left:10px;\"");

WriteLiteral(" type=\"primary\"");

WriteLiteral(" icon=\"el-icon-copy-document\"");

// Export reads the current form values directly, so it uses filters typed in even if search has
// not been clicked since.
WriteLiteral(" v-on:click=\"exportResult();\"");

WriteLiteral(" size=\"mini\"");

// Neither page nor limit is part of the export query. Example: with TaskId 12, the all-orders tab
// and no other filters, the browser goes to
// ExportResult?TaskId=12&State=0&ShopId=&PlatformId=&BuyName=&StartTime=&EndTime=.
WriteLiteral(">导出</el-button>\r\n                        </el-col>\r\n\r\n                    </el-form-item>\r\n                </el-row>\r\n            </el-form>\r\n        </el-card>\r\n        <el-card");

WriteLiteral(" shadow=\"hover\"");

WriteLiteral(" style=\"margin-top:20px\"");

WriteLiteral(">\r\n            <div");

// loading starts true, so the table shows the overlay until the first GetList success callback
// sets it to false. Each audit or blacklist action turns the overlay on again while its request
// runs.
WriteLiteral(" v-loading=\"loading\"");

WriteLiteral(">\r\n                <el-form");

WriteLiteral(" class=\"demo-form-inline\"");

WriteLiteral(">\r\n                    <el-table");

// Each GetList response replaces this array as a whole, so rows from an earlier page or filter
// never mix with the new ones.
WriteLiteral(" :data=\"getData.list\"");

WriteLiteral("\r\n                              highlight-current-row");

WriteLiteral("\r\n                              style=\"width: 100%\"");

WriteLiteral(">\r\n                        <el-table-column");

// The expand column adds a toggle per row. props.row is that row's object from result.list, and
// Vue renders undefined fields as empty text.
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

WriteLiteral(">\r\n                                                    <span>{{ props.row.ShopName }}</span>\r\n" +
"                                                </el-form-item>\r\n                                " +
"                <el-form-item");

WriteLiteral(" style=\"margin-bottom:0px\"");

WriteLiteral(" label=\"快递公司:\"");

WriteLiteral(">\r\n                                                    <span>{{ props.row.ExpressNam" +
"e }}</span>\r\n                                                </el-form-item>\r\n                " +
"                                <el-form-item");

WriteLiteral(" style=\"margin-bottom:0px\"");

WriteLiteral(" label=\"快递单号:\"");

WriteLiteral(">\r\n                                                    <span>{{ props.row.ExpressCo" +
"de }}</span>\r\n                                                </el-form-item>\r\n                " +
"                            </el-form>\r\n                                        </el-col>\r" +
"\n                                        <el-col");

WriteLiteral(" :span=\"8\"");

WriteLiteral(">\r\n                                            <el-form");

WriteLiteral(" label-position=\"right\"");

WriteLiteral(" class=\"demo-table-expand\"");

WriteLiteral(">\r\n                                                <el-form-item");

WriteLiteral(" style=\"margin-bottom:0px\"");

WriteLiteral(" label=\"接单时间:\"");

WriteLiteral(">\r\n                                                    <span>{{ props.row.AcceptTime }" +
"}</span>\r\n                                                </el-form-item>\r\n                   " +
"                             <el-form-item");

WriteLiteral(" style=\"margin-bottom:0px\"");

WriteLiteral(" label=\"找到商品时间:\"");

WriteLiteral(">\r\n                                                    <span>{{ props.row.LookGoodsTime " +
"}}</span>\r\n                                                </el-form-item>\r\n                   " +
"                             <el-form-item");

WriteLiteral(" style=\"margin-bottom:0px\"");

WriteLiteral(" label=\"付款时间:\"");

WriteLiteral(">\r\n                                                    <span>{{ props.row.PayTime }}</sp" +
"an>\r\n                                                </el-form-item>\r\n                       " +
"                     </el-form>\r\n                                        </el-col>\r\n          " +
"                              <el-col");

WriteLiteral(" :span=\"8\"");

WriteLiteral(">\r\n                                            <el-form");

WriteLiteral(" label-position=\"right\"");

WriteLiteral(" class=\"demo-table-expand\"");

WriteLiteral(">\r\n                                                <el-form-item");

WriteLiteral(" style=\"margin-bottom:0px\"");

WriteLiteral(" label=\"发货时间:\"");

WriteLiteral(">\r\n                                                    <span>{{ props.row.SendTime }}</" +
"span>\r\n                                                </el-form-item>\r\n                       " +
"                         <el-form-item");

WriteLiteral(" style=\"margin-bottom:0px\"");

WriteLiteral(" label=\"收货时间:\"");

WriteLiteral(">\r\n                                                    <span>{{ props.row.RecTime }}</sp" +
"an>\r\n                                                </el-form-item>\r\n                       " +
"                         <el-form-item");

WriteLiteral(" style=\"margin-bottom:0px\"");

WriteLiteral(" label=\"完成时间:\"");

WriteLiteral(">\r\n                                                    <span>{{ props.row.FinishTime " +
"}}</span>\r\n                                                </el-form-item>\r\n                   " +
"                         </el-form>\r\n                                        </el-col>\r\n     " +
"                                   <el-card");

// Only the exact empty string hides the card. With JavaScript loose comparison, a null or missing
// TaskTip also counts as different from ''.
WriteLiteral(" v-if=\"props.row.TaskTip!=\'\'\"");

WriteLiteral(" shadow=\"never\"");

WriteLiteral(" body-style=\"padding:10px;\"");

WriteLiteral(">\r\n                                            <span");

WriteLiteral(" style=\"font-size:14px;\"");

WriteLiteral("><i");

WriteLiteral(" class=\"el-icon-s-opportunity\"");

WriteLiteral(" style=\"font-size:16px;color: #E6A23C;\"");

WriteLiteral("></i> 备注：{{props.row.TaskRemark}} </span>\r\n                                        </" +
"el-card>\r\n                                    </el-row>\r\n                                </" +
"el-card>\r\n                            </template>\r\n                        </el-table-column>" +
"\r\n                        <el-table-column");

WriteLiteral(" label=\"商品图\"");

WriteLiteral(" align=\"center\"");

WriteLiteral(" width=\"130\"");

WriteLiteral(">\r\n                            <template");

WriteLiteral(" slot-scope=\"props\"");

WriteLiteral(">\r\n                                <div");

WriteLiteral(" class=\"grid-content bg-purple\"");

WriteLiteral(">\r\n                                    <el-image");

WriteLiteral(" style=\"width: 100px;\"");

WriteLiteral(" :lazy=\"true\"");

// :lazy makes the image load only when it scrolls into view, so a page of ten rows does not fetch
// every picture at once.
WriteLiteral(" :src=\"props.row.GoodsPic\"");

// The preview list holds only the row's own picture, so the viewer opens on it with nothing to
// page through.
WriteLiteral("  :preview-src-list=\"[props.row.GoodsPic]\"");

WriteLiteral("></el-image>\r\n                                </div>\r\n                            </temp" +
"late>\r\n                        </el-table-column>\r\n                        <el-table-col" +
"umn");

WriteLiteral(" label=\"编号/状态\"");

WriteLiteral("\r\n                                         align=\"left\"");

WriteLiteral("\r\n                                         width=\"120\"");

WriteLiteral(">\r\n                            <template");

WriteLiteral(" slot-scope=\"props\"");

WriteLiteral(">\r\n                                <p>ID: {{props.row.Id}}</p>\r\n                           " +
"     <p><span");

WriteLiteral(" style=\"font-weight:bold;\"");

// State is printed as sent. The approve and reject buttons compare this same field with an enum
// name, so for those rows it is a name string rather than a number.
WriteLiteral(">{{props.row.State}}</span></p>\r\n                            </template>\r\n         " +
"               </el-table-column>\r\n                        <el-table-column");

WriteLiteral(" label=\"价格/红包\"");

WriteLiteral("\r\n                                         align=\"left\"");

WriteLiteral("\r\n                                         width=\"130\"");

// prop names the column's field for the table itself. The slot template below replaces the cell
// display.
WriteLiteral("\r\n                                         prop=\"UnitPrice\"");

WriteLiteral(">\r\n                            <template");

WriteLiteral(" slot-scope=\"props\"");

WriteLiteral(">\r\n                                <p><i");

WriteLiteral(" class=\"el-icon-money\"");

WriteLiteral(" style=\"color:#409EFF;\"");

// UnitPrice is printed unformatted before the currency sign, so 12.5 shows as 12.5元 and 12 as 12元.
WriteLiteral(">&nbsp;</i>{{props.row.UnitPrice}}元</p>\r\n                                <p");

WriteLiteral(" style=\"color:red;font-weight:bold;\"");

WriteLiteral(">\r\n                                    <i");

WriteLiteral(" class=\"el-icon-coin\"");

WriteLiteral(" style=\"color:#409EFF;\"");

WriteLiteral("></i>\r\n                                    + {{props.row.AppendMoney}} 元\r\n        " +
"                        </p>\r\n                            </template>\r\n                       " +
" </el-table-column>\r\n                        <el-table-column");

WriteLiteral(" label=\"试客信息\"");

WriteLiteral("\r\n                                         align=\"left\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(">\r\n                            <template");

WriteLiteral(" slot-scope=\"props\"");

WriteLiteral(">\r\n                                <p");

WriteLiteral(" style=\"margin-bottom:2px;\"");

WriteLiteral(">");

WriteLiteral("<img");

// LevelIcon is the image source and LevelName appears as its hover title. Both come from the row
// unchanged.
WriteLiteral(" :src=\"props.row.LevelIcon\"");

WriteLiteral(" :title=\"props.row.LevelName\"");

WriteLiteral(" width=\"60\"");

WriteLiteral(" /></p>\r\n                                ");

WriteLiteral("\r\n                                <p");

WriteLiteral(" style=\"margin-bottom:2px;\"");

WriteLiteral(" title=\"试客买号\"");

WriteLiteral(">");

WriteLiteral("<i");

WriteLiteral(" class=\"el-icon-s-custom\"");

WriteLiteral(" style=\"color:#409EFF;\"");

WriteLiteral(">&nbsp;</i>{{props.row.BuyName}}</p>\r\n                                <p>\r\n   " +
"                                 <el-tag");

WriteLiteral(" size=\"small\"");

WriteLiteral(" effect=\"dark\"");

WriteLiteral(" type=\"info\"");

WriteLiteral(" style=\"cursor:pointer;\"");

// Passes the row's AccountId as the user to blacklist and the row Id as the order; the remark is
// asked for in a prompt before anything is posted.
WriteLiteral(" v-on:click=\"addBlackList(props.row.AccountId,props.row.Id)\"");

// The prompt's inputPattern /^\S{0,200}$/ accepts from 0 to 200 non-whitespace characters. An
// empty remark passes, and any remark containing a space is rejected with the format message. On
// confirm, addBlackList posts userId, orderId and remark to AddBlackList. A code of 0 reloads the
// list when the success message closes; any other code shows res.msg. Cancelling the prompt
// rejects its promise, and the empty catch absorbs that, so nothing is posted.
WriteLiteral(">\r\n                                        <i");

WriteLiteral(" class=\"el-icon-lock\"");

WriteLiteral("></i> 黑名单\r\n                                    </el-tag>\r\n                         " +
"       </p>\r\n                            </template>\r\n                        </el-table-" +
"column>\r\n                        <el-table-column");

WriteLiteral(" label=\"试客订单统计\"");

WriteLiteral("\r\n                                         align=\"left\"");

WriteLiteral(">\r\n                            <template");

WriteLiteral(" slot-scope=\"props\"");

WriteLiteral(">\r\n                                <p>");

WriteLiteral("<i");

WriteLiteral(" class=\"el-icon-s-shop\"");

WriteLiteral(" style=\"color:#aaa;\"");

// The 90-day and 30-day windows are fixed in these labels; the counts themselves come from the
// server and are shown unchanged.
WriteLiteral("></i>&nbsp;90天本店完成 <span");

WriteLiteral(" style=\"color:red;font-weight:bold;\"");

// BuySCount fills the 90-day same-shop count and BuyGCount the 90-day platform count, each printed
// without formatting.
WriteLiteral(">{{props.row.BuySCount}}</span> 个订单</p>\r\n                                <p>");

WriteLiteral("<i");

WriteLiteral(" class=\"el-icon-s-claim\"");

WriteLiteral(" style=\"color:#aaa;\"");

WriteLiteral("></i>&nbsp;90天平台完成 <span");

WriteLiteral(" style=\"color:red;font-weight:bold;\"");

WriteLiteral(">{{props.row.BuyGCount}}</span> 个订单</p>\r\n                                <p>");

WriteLiteral("<i");

WriteLiteral(" class=\"el-icon-s-order\"");

WriteLiteral(" style=\"color:#aaa;\"");

WriteLiteral("></i>&nbsp;30天总完成率: <span");

WriteLiteral(" style=\"color:red;font-weight:bold;\"");

// The value is shown as sent, followed by %, so 85 shows as 85 % while 0.85 would show as 0.85 %.
WriteLiteral(">{{props.row.BuyFinishPercentMonth}}</span> %</p>\r\n                                <" +
"p>");

WriteLiteral("<i");

WriteLiteral(" class=\"el-icon-s-marketing\"");

WriteLiteral(" style=\"color:#aaa;\"");

WriteLiteral("></i>&nbsp;平台总完成率: <span");

WriteLiteral(" style=\"color:red;font-weight:bold;\"");

// BuyFinishPercent follows the same rule as the 30-day rate above: the number is shown as sent,
// with a % sign added after it.
WriteLiteral(">{{props.row.BuyFinishPercent}}</span> %</p>\r\n                            </te" +
"mplate>\r\n                        </el-table-column>\r\n\r\n                        <el-table-co" +
"lumn");

WriteLiteral(" label=\"操作\"");

WriteLiteral(" align=\"center\"");

WriteLiteral(" width=\"120\"");

WriteLiteral(">\r\n                            <template");

WriteLiteral(" slot-scope=\"scope\"");

WriteLiteral(">\r\n                                <el-row");

WriteLiteral(" :gutter=\"20\"");

WriteLiteral(" style=\"margin-bottom:5px\"");

WriteLiteral(">\r\n                                    <el-col");

WriteLiteral(" :span=\"24\"");

WriteLiteral(">\r\n                                        <el-button");

WriteLiteral(" size=\"mini\"");

WriteLiteral("\r\n                                                   type=\"primary\"");

WriteLiteral("\r\n                                                   plain");

// Navigation is a full page load to Details with the order id in the query string. The filters,
// page and tab chosen here are not carried along.
WriteLiteral("\r\n                                                   v-on:click=\"handleOrderDetail(scop" +
"e.row.Id)\"");

WriteLiteral(">订单详情</el-button>\r\n                                    </el-col>\r\n                 " +
"               </el-row>\r\n                                <el-row");

WriteLiteral(" :gutter=\"20\"");

WriteLiteral(" style=\"margin-bottom:5px\"");

WriteLiteral(">\r\n                                    <el-col");

WriteLiteral(" :span=\"24\"");

WriteLiteral(">\r\n                                        <el-button");

WriteLiteral(" size=\"mini\"");

WriteLiteral("\r\n                                                   type=\"success\"");

WriteLiteral("\r\n                                                   plain");

// The v-if text is built from two literal parts around the enum name. EnumState.Submit.ToString()
// yields "Submit", so the attribute renders as v-if="scope.row.State=='Submit'", and the button
// shows only for rows whose State string is exactly Submit.
WriteAttribute("v-if", Tuple.Create("\r\n                                                   v-if=\"", 12857), Tuple.Create("\"", 12982)
, Tuple.Create(Tuple.Create("", 12916), Tuple.Create("scope.row.State==\'", 12916), true)
, Tuple.Create(Tuple.Create("", 12934), Tuple.Create<System.Object, System.Int32>(TaskMoneyOrderModel.EnumState.Submit.ToString()
            
            #line default
            #line hidden
, 12934), false)
, Tuple.Create(Tuple.Create("", 12981), Tuple.Create("\'", 12981), true)
);

// btnLoading is indexed by the row's position on the current page, and each getList response
// appends one entry per row.
WriteLiteral("\r\n                                                   :loading=\"btnLoading[scope.$index" +
"]\"");

WriteLiteral("\r\n                                                   :disabled=\"btnLoading[scope.$inde" +
"x]\"");

// auditAgree first shows a confirm box. Confirming posts orderId to AuditAgree, and a code of 0
// reloads the list only when the success message closes. Any other code shows res.msg and leaves
// the rows as they are. Cancel is absorbed by the empty catch. The arrow functions keep this bound
// to the Vue instance, so that.loading and that.getList reach its data.
WriteLiteral("\r\n                                                   v-on:click.prevent=\"auditAgree(sco" +
"pe.$index,scope.row.Id)\"");

WriteLiteral(">审核通过</el-button>\r\n                                    </el-col>\r\n                 " +
"               </el-row>\r\n                                <el-row");

WriteLiteral(" :gutter=\"20\"");

WriteLiteral(" style=\"margin-bottom:5px\"");

WriteLiteral(">\r\n                                    <el-col");

WriteLiteral(" :span=\"24\"");

WriteLiteral(">\r\n                                        <el-button");

WriteLiteral(" size=\"mini\"");

WriteLiteral("\r\n                                                   type=\"danger\"");

WriteLiteral("\r\n                                                   plain");

// Same condition as the approve button, so reject and approve always appear or disappear together
// for a row.
WriteAttribute("v-if", Tuple.Create("\r\n                                                   v-if=\"", 13704), Tuple.Create("\"", 13829)
, Tuple.Create(Tuple.Create("", 13763), Tuple.Create("scope.row.State==\'", 13763), true)
, Tuple.Create(Tuple.Create("", 13781), Tuple.Create<System.Object, System.Int32>(TaskMoneyOrderModel.EnumState.Submit.ToString()
            
            #line default
            #line hidden
, 13781), false)
, Tuple.Create(Tuple.Create("", 13828), Tuple.Create("\'", 13828), true)
);

WriteLiteral("\r\n                                                   :loading=\"btnLoading[scope.$index" +
"]\"");

// The audit handlers never write btnLoading. These two buttons are therefore disabled only while a
// complaint lookup started from the same row index is marked busy.
WriteLiteral("\r\n                                                   :disabled=\"btnLoading[scope.$inde" +
"x]\"");

// auditRefuse follows the same confirm, post, message and reload steps as auditAgree, but posts to
// AuditRefuse.
WriteLiteral("\r\n                                                   v-on:click.prevent=\"auditRefuse(sc" +
"ope.$index,scope.row.Id)\"");

WriteLiteral(">审核拒绝</el-button>\r\n                                    </el-col>\r\n                 " +
"               </el-row>\r\n                                <el-row");

// The complaint button appears only on rows the server flags with isComplaints, and its caption is
// taken from ComplaintsText.
WriteLiteral(" v-if=\"scope.row.isComplaints\"");

WriteLiteral(">\r\n                                    <el-col");

WriteLiteral(" :span=\"24\"");

WriteLiteral(">\r\n                                        <el-button");

WriteLiteral(" size=\"mini\"");

WriteLiteral("\r\n                                                   type=\"warning\"");

WriteLiteral("\r\n                                                   plain");

// handleComplaints sets this index to true with $set, so Vue notices the change even when the
// array has no entry at that position yet. A failed lookup sets it back to false. After a
// successful lookup it stays true until dialogClose clears the array.
WriteLiteral("\r\n                                                   :loading=\"btnLoading[scope.$index" +
"]\"");

WriteLiteral("\r\n                                                   :disabled=\"btnLoading[scope.$inde" +
"x]\"");

// The row's TaskUserId becomes complainedUserId for a new complaint. GetInfo is queried with the
// order id before the dialog opens, and its answer decides which form is shown.
WriteLiteral("\r\n                                                   v-on:click.prevent=\"handleComplai" +
"nts(scope.$index,scope.row.Id,scope.row.TaskUserId)\"");

// On success, GetInfo's result.data goes into complaintsModel and result.list into attachmentList
// before the dialog opens. What result.data holds therefore decides whether the entry form or the
// read-only view appears.
WriteLiteral(">{{scope.row.ComplaintsText}}</el-button>\r\n                                    </e" +
"l-col>\r\n                                </el-row>\r\n                            </templa" +
"te>\r\n                        </el-table-column>\r\n                    </el-table>\r\n     " +
"           </el-form>\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"tcdPageCode\"");

WriteLiteral(" style=\"text-align:center;\"");

WriteLiteral(">\r\n                <el-pagination");

// The pager exists only while total exceeds limit. With limit 10, a result of 10 rows shows no
// pager, and 11 rows show two pages.
WriteLiteral(" v-if=\"getData.total > formData.limit\"");

WriteLiteral(" background");

WriteLiteral(" :page-size=\"formData.limit\"");

// getData.total takes result.count from each GetList response, so the pager's page count is total
// divided by limit, rounded up. For example, 25 rows at 10 per page give 3 pages.
WriteLiteral(" :total=\"getData.total\"");

// current-change passes the chosen page number to getList, which stores it in formData.page before
// requesting.
WriteLiteral(" v-on:current-change=\"getList\"");

// The layout has no page-size chooser, so limit keeps its start value of 10 for the life of the
// page.
WriteLiteral(" layout=\"total,prev, pager, next\"");

WriteLiteral("></el-pagination>\r\n            </div>\r\n        </el-card>\r\n        <el-dialog");

WriteLiteral(" title=\"任务投诉\"");

WriteLiteral(" :lock-scroll=\"false\"");

// visible.sync lets the dialog update dialogVisible itself. Closing requests still pass through
// before-close first.
WriteLiteral("\r\n                   :visible.sync=\"dialogVisible\"");

WriteLiteral("\r\n                   width=\"500px\"");

// before-close sends the header close button and other dialog close attempts through dialogClose
// too, so every way of closing runs the same handler.
WriteLiteral("\r\n                   :before-close=\"dialogClose\"");

WriteLiteral(">\r\n            <el-form");

WriteLiteral(" ref=\"form\"");

// This entry form and the read-only form below both use ref="form"; v-if and v-else keep only one
// of them in the DOM at a time.
WriteLiteral(" v-if=\"complaintsModel==\'\'\"");

WriteLiteral(" :model=\"formComplaints\"");

WriteLiteral(" label-width=\"80px\"");

WriteLiteral(">\r\n                <el-form-item");

WriteLiteral(" label=\"投诉截图:\"");

WriteLiteral(">\r\n                    <el-row>\r\n                        <el-col");

WriteLiteral(" :span=\"6\"");

WriteLiteral("><cymetix-upload");

// uploadComplaints receives an object carrying attr and url and stores url under
// formComplaints[attr]. All three picture keys already exist in data, so the assignment is
// reactive and the preview updates.
WriteLiteral(" v-on:uploaded=\"uploadComplaints\"");

// attr names the formComplaints field that receives the uploaded URL. It must be one of
// complaintsPic1, complaintsPic2 or complaintsPic3.
WriteLiteral(" attr=\"complaintsPic1\"");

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

WriteLiteral("></cymetix-upload></el-col>\r\n                    </el-row>\r\n                </el-form-" +
"item>\r\n                <el-form-item");

WriteLiteral(" label=\"投诉原因:\"");

WriteLiteral(">\r\n                    <el-input");

WriteLiteral(" type=\"textarea\"");

// btnComplaints rejects only an exactly empty desc. A reason made only of spaces passes the client
// check.
WriteLiteral(" v-model=\"formComplaints.desc\"");

WriteLiteral("></el-input>\r\n                </el-form-item>\r\n            </el-form>\r\n\r\n         " +
"   <el-form");

WriteLiteral(" ref=\"form\"");

// This read-only form has no inputs bound to formComplaints. It shows the existing complaint's
// fields and pictures exactly as GetInfo returned them.
WriteLiteral(" v-else");

WriteLiteral(" label-width=\"80px\"");

WriteLiteral(">\r\n                <el-form-item");

WriteLiteral(" label=\"投诉截图:\"");

WriteLiteral(">\r\n                    <el-row>\r\n                        <el-col");

// Each attachment item needs a Url field. The pictures are drawn at a fixed 100 by 100 size,
// whatever their real shape.
WriteLiteral(" v-for=\"item in attachmentList\"");

WriteLiteral(" :span=\"6\"");

WriteLiteral(" :offset=\"1\"");

WriteLiteral("><img");

WriteLiteral(" :src=\"item.Url\"");

WriteLiteral(" style=\"width:100px;height:100px\"");

WriteLiteral(" /></el-col>\r\n                    </el-row>\r\n                </el-form-item>\r\n     " +
"           <el-form-item");

WriteLiteral(" label=\"投诉原因:\"");

// Content, BeginTime, ResultContent and Remarks are printed as returned. A field GetInfo leaves
// out renders as empty text.
WriteLiteral(">\r\n                    {{complaintsModel.Content}}\r\n                </el-form-item>\r\n" +
"                <el-form-item");

WriteLiteral(" label=\"投诉时间:\"");

WriteLiteral(">\r\n                    {{complaintsModel.BeginTime}}\r\n                </el-form-item>" +
"\r\n                <el-form-item");

WriteLiteral(" label=\"处理结果:\"");

WriteLiteral(">\r\n                    {{complaintsModel.ResultContent}}\r\n                </el-form-item" +
">\r\n                <el-form-item");

WriteLiteral(" label=\"处理说明:\"");

WriteLiteral(">\r\n                    {{complaintsModel.Remarks}}\r\n                </el-form-item>\r" +
"\n            </el-form>\r\n            <span");

WriteLiteral(" slot=\"footer\"");

WriteLiteral(" class=\"dialog-footer\"");

WriteLiteral(">\r\n                <el-button");

// Runs the same handler as before-close.
WriteLiteral(" v-on:click=\"dialogClose\"");

// dialogClose hides the dialog and replaces btnLoading with a new empty array. This clears the
// spinner on the complaint button, and it also drops the entries for every other row. Until the
// next getList those lookups give undefined, which the :loading and :disabled bindings treat as
// false.
WriteLiteral(">关 闭</el-button>\r\n                <el-button");

WriteLiteral(" type=\"primary\"");

// Same condition as the entry form, so the read-only complaint view offers only the close button.
WriteLiteral(" v-if=\"complaintsModel==\'\'\"");

// btnComplaints requires a reason and at least one of the three pictures before it posts
// formComplaints to the complaint endpoint. With a code of 0 it hides the dialog first. With any
// other code the dialog stays open under the error message. In both cases the page reloads when
// the message closes, which resets all client state.
WriteLiteral(" v-on:click=\"btnComplaints\"");

// The closing div ends the #app element that the Vue instance mounts on; markup outside it is not
// compiled by Vue.
WriteLiteral(">确 定</el-button>\r\n            </span>\r\n        </el-dialog>\r\n</div>\r\n");

            
            #line 261 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
// The two shared scripts are emitted ahead of the inline Vue instance, so whatever they define
// exists when new Vue runs. The inline script also writes menuVue.$data.activeMenu, so menuVue
// must already exist on the page.
DefineSection("script", () => {
WriteLiteral("\r\n    <script");

// Href resolves the ~ path against the application root, so the script URLs stay correct when the
// site runs under a virtual directory.
WriteAttribute("src", Tuple.Create(" src=\"", 17885), Tuple.Create("\"", 17914)
            
            #line 262 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
, Tuple.Create(Tuple.Create("", 17891), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/Public/cymetix.js")
            
            #line default
            #line hidden
, 17891), false)
);

WriteLiteral("></script>\r\n    <script");

// Href expands the ~ in the same way for this second script, which is emitted right after the
// first. Browsers run these plain script tags in document order.
WriteAttribute("src", Tuple.Create(" src=\"", 17938), Tuple.Create("\"", 17971)
            
            #line 263 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
, Tuple.Create(Tuple.Create("", 17944), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/Public/cymetix.vue.js")
            
            #line default
            #line hidden
, 17944), false)
);

// getData is pre-shaped with empty lists and a zero total, so the table and pager can bind before
// the first response arrives.
WriteLiteral("></script>\r\n    <script>\r\n        new Vue({\r\n            el: \'#app\',\r\n            dat" +
"a: {\r\n                getData: { code: 0, msg: \'\', list: [],buyAccList: [], total: 0 },\r\n    " +
"            states: [\r\n                        { name: \"全部任务\", value:0,isVisible:true},\r\n   " +
"                     { name: \"待审核\", value:");

            
            #line 269 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
                                   // The tab values 1, 2, 4, 6, 7, 8 and 9 are sent as the State
                                   // filter and must match what GetList expects. They are written
                                   // here as C# integer literals, not taken from the enum.
                                   Write(1);

            
            #line default
            #line hidden
WriteLiteral(",isVisible:");

            
            #line 269 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
                                           // Controls the pending-review tab. It is shown when
                                           // there is no model; otherwise it is shown only when
                                           // LimitAuditAccount is above zero, so 0 or a negative
                                           // value hides it. The strings "true" and "false" land
                                           // in the script as bare JavaScript booleans.
                                           Write(Model == null ? "true" : Model.LimitAuditAccount > 0 ? "true" : "false");

            
            #line default
            #line hidden
WriteLiteral("},\r\n                        { name: \"已接单\", value:");

            
            #line 270 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
                                   Write(2);

            
            #line default
            #line hidden
WriteLiteral(",isVisible:true},\r\n                        { name: \"待收货\", value:");

            
            #line 271 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
                                   Write(4);

            
            #line default
            #line hidden
WriteLiteral(",isVisible:true},\r\n                        { name: \"待完成\", value:");

            
            #line 272 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
                                   Write(6);

            
            #line default
            #line hidden
WriteLiteral(",isVisible:true},\r\n                        { name: \"已完成\", value:");

            
            #line 273 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
                                   Write(7);

            
            #line default
            #line hidden
WriteLiteral(",isVisible:true},\r\n                        { name: \"已取消\", value:");

            
            #line 274 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
                                   Write(8);

            
            #line default
            #line hidden
WriteLiteral(",isVisible:true},\r\n                        { name: \"投诉中\", value:");

            
            #line 275 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
                                   Write(9);

            
            #line default
            #line hidden
// page starts at 1 and limit is 10 rows; State 0 is the all-orders tab, which is always visible.
WriteLiteral(",isVisible:true},\r\n                ],\r\n                formData: {\r\n           " +
"         page: 1,\r\n                    limit: 10,\r\n                    State: 0" +
",\r\n                    TaskId:");

            
            #line 281 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
                      // TaskId is emitted as a bare number, and a null model gives 0. It is sent
                      // with every list request and every export, and it is the only filter the
                      // page offers no control for.
                      Write(Model == null ? 0 : Model.Id);

            
            #line default
            #line hidden
// The '' filter values match the empty-valued "please choose" options, so an untouched select
// sends an empty parameter. The keys complaintsPic1 to complaintsPic3 must match the attr values
// of the upload components, since uploadComplaints writes into formComplaints[obj.attr].
// complaintsModel starts as {}, and {} == '' is false in JavaScript. The entry form is therefore
// rendered only when GetInfo sets it to a value equal to ''.
WriteLiteral(",\r\n                    PlatformId: \'\',\r\n                    ShopId: \'\',\r\n       " +
"             BuyName: \'\',\r\n                    StartTime: \'\',\r\n                    EndTime:" +
"\'\',\r\n                },\r\n                formComplaints: {\r\n                    orderId: 0" +
",\r\n                    complainedUserId: 0,\r\n                    desc: \'\',\r\n               " +
"     complaintsPic1: \'\',\r\n                    complaintsPic2: \'\',\r\n                    c" +
"omplaintsPic3: \'\'\r\n                },\r\n                complaintsModel: {},\r\n               " +
" channelCallKey: \'");

            
            #line 296 "..\..\Areas\Member\Views\SellTaskMoneyOrder\List.cshtml"
                             // ChannelCallKey is placed inside a single-quoted JavaScript string.
                             // It is sent only with the complaint lookup made in handleComplaints.
                             Write(ViewBag.ChannelCallKey);

            
            #line default
            #line hidden
WriteLiteral(@"',
                dialogVisible: false,//投诉dialog
                attachmentList:[],//投诉图片附件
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
                        url: '/Member/SellTaskMoneyOrder/GetList',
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
                handleOrderDetail: function (orderId) {
                    location.href = '/Member/SellTaskMoneyOrder/Details?orderId=' + orderId;
                },
                auditAgree: function (index,id) {
                    this.$confirm('此操作将同意该用户接单, 是否继续?', '提示', {
                        confirmButtonText: '确定',
                        cancelButtonText: '取消',
                        lockScroll: false,
                        type: 'warning',
                    }).then(() => {

                        var that = this;
                        that.loading = true;
                        $.ajax({
                            url: '/Member/SellTaskMoneyOrder/AuditAgree',
                            type: 'Post',
                            data: { orderId: id },
                            dataType: 'json',
                            success: function (res) {
                                if (res.code==0) {
                                    that.$message({
                                        showClose: true, type: 'success',
                                        message: '操作成功！',
                                        onClose: function () {
                                            that.getList();
                                        }
                                    });
                                }
                                else {
                                    that.$message({
                                        showClose: true, type: 'error',
                                        message: res.msg,
                                        onClose: function () {
                                        }
                                    });
                                }

                                that.loading = false;
                            }
                        });
                    }).catch(() => {
                    });

                },
                auditRefuse: function (index,id) {
                    this.$confirm('此操作将会取消该用户订单, 是否继续?', '提示', {
                        confirmButtonText: '确定',
                        cancelButtonText: '取消',
                        lockScroll: false,
                        type: 'warning',
                    }).then(() => {
                        var that = this;
                        that.loading = true;
                        $.ajax({
                            url: '/Member/SellTaskMoneyOrder/AuditRefuse',
                            type: 'Post',
                            data: { orderId: id },
                            dataType: 'json',
                            success: function (res) {
                                if (res.code==0) {
                                    that.$message({
                                        showClose: true, type: 'success',
                                        message: '操作成功！',
                                        onClose: function () {
                                            that.getList();
                                        }
                                    });
                                }
                                else {
                                    that.$message({
                                        showClose: true, type: 'error',
                                        message: res.msg,
                                        onClose: function () {
                                        }
                                    });
                                }
                                that.loading = false;

                            }
                        });
                    }).catch(() => {
                    });

                },
                exportResult: function () {
                    window.location.href = '/Member/SellTaskMoneyOrder/ExportResult?'
                        + 'TaskId=' + this.formData.TaskId
                        + '&State=' + this.formData.State
                        + '&ShopId=' + this.formData.ShopId
                        + '&PlatformId=' + this.formData.PlatformId
                        + '&BuyName=' + encodeURIComponent(this.formData.BuyName)
                        + '&StartTime=' + this.formData.StartTime
                        + '&EndTime=' + this.formData.EndTime
                        ;
                },
                addBlackList: function (userId,orderId) {
                     //this.$confirm('此操作会将该用户拉入黑名单,该用户不会再接取您发布的任务, 是否继续?', '提示', {
                     this.$prompt('此操作会将该用户拉入黑名单,该用户不会再接取您发布的任务\r\n\r\n请输入备注', '拉入黑名单', {
                        confirmButtonText: '确定',
                        cancelButtonText: '取消',
                        inputPattern: /^\S{0,200}$/,
                        inputErrorMessage: '格式不正确',
                        lockScroll: false,
                    }).then(({ value }) => {
                        var that = this;
                        that.loading = true;
                        $.ajax({
                            url: '/Member/SellTaskMoneyOrder/AddBlackList',
                            type: 'Post',
                            data: { userId: userId,orderId:orderId,remark:value },
                            dataType: 'json',
                            success: function (res) {
                                if (res.code==0) {
                                    that.$message({
                                        showClose: true, type: 'success',
                                        message: '操作成功！',
                                        onClose: function () {
                                            that.getList();
                                        }
                                    });
                                }
                                else {
                                    that.$message({
                                        showClose: true, type: 'error',
                                        message: res.msg,
                                        onClose: function () {
                                        }
                                    });
                                }
                                that.loading = false;

                            }
                        });
                    }).catch(() => {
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
                        },
                        error: function () {
                            that.$set(that.btnLoading, index, false);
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
                'formData.State': function (val, oldval) {
                    this.getList();
                },

            }
        });

        menuVue.$data.activeMenu = '11-3';
    </script>
");
});

        }
    }
}
