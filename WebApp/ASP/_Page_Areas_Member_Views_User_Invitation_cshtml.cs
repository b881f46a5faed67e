/*
 * Renders the member invitation page, which shows the user's invite statistics, a configurable
 * explanation and a paged list of invited users, and adds a Vue script that loads the list and
 * fetches an invitation link. Execute writes the markup in document order, filling in three
 * ViewBag values that the controller must set before rendering. The script section reads two
 * server-side values when the page is rendered: whether the promotion end time from configuration
 * is still in the future, and whether ViewBag.count is above zero. The browser then uses these two
 * flags to decide whether it may request a link.
 */
namespace ASP;

using System;
using System.Web.Mvc;
using System.Web.WebPages;
using CYMETIX.DAL;

[System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Member/Views/User/Invitation.cshtml")]
public class _Page_Areas_Member_Views_User_Invitation_cshtml : WebViewPage<dynamic> {
    /// <summary>
    /// Holds no state; all output depends on ViewBag, configuration lookups and the current time at
    /// render.
    /// </summary>
    public _Page_Areas_Member_Views_User_Invitation_cshtml() {
    }
    /// <summary>
    /// Casts the current HTTP application to the global_asax type so the view can reach members
    /// defined on it; Execute does not use it.
    /// </summary>
    protected global_asax ApplicationInstance {
        get {
            return ((global_asax)(Context.ApplicationInstance));
        }
    }
    /// <summary>
    /// Writes the page body first and registers the "style" and "script" sections, which the layout
    /// places where it renders them.
    /// </summary>
    public override void Execute() {
        ViewBag.Title = "推广赚钱";
        WriteLiteral("\r\n");
        // Defines an empty "style" section, so a layout that requires this section still finds it.
        DefineSection("style", () => {
            WriteLiteral("\r\n");
        });
        WriteLiteral("\r\n<div id=\"app\">\r\n    <el-card shadow=\"never\" style=\"min-height: 805px;\">\r\n        <div slot=\"header\" class=\"clearfix\">\r\n            <span style=\"font-size:18px\">推广赚钱</span>\r\n        </div>\r\n        <img");
        // Writes the banner's src attribute, resolving the app-relative image path through Href so
        // it works when the site runs under a virtual directory.
        WriteAttribute("src", Tuple.Create(" src=\"", 314), Tuple.Create("\"", 341)
        
        #nullable restore
#line 16 "Areas/Member/Views/User/Invitation.cshtml"
            , Tuple.Create(Tuple.Create("", 320), Tuple.Create<System.Object, System.Int32>(Href("~/Image/Member/tg.jpg")
        
        #line default
        #line hidden
        
        #nullable restore
#line 16 "Areas/Member/Views/User/Invitation.cshtml"
, 320), false)
        );
        WriteLiteral(" style=\"width:100%\" />\r\n        <ul class=\"clearfix userGold_money\">\r\n            <li>\r\n                推广人数<span>\r\n                    ");
        
        #nullable restore
#line 19 "Areas/Member/Views/User/Invitation.cshtml"
               // Writes the number of users already invited, HTML-encoded by Write; if the
               // controller left it unset, nothing is written.
               Write(ViewBag.InvitationCount);
        
        #line default
        #line hidden
        
        #nullable restore
#line 20 "Areas/Member/Views/User/Invitation.cshtml"
        
        #line default
        #line hidden
        WriteLiteral("\r\n                </span>\r\n            </li>\r\n            <li class=\"userGold_wire\"></li>\r\n            <li>\r\n                奖励金额<span>\r\n                    ");
        
        #nullable restore
#line 24 "Areas/Member/Views/User/Invitation.cshtml"
               // Writes the reward amount exactly as the controller formatted it.
               Write(ViewBag.Bonus);
        
        #line default
        #line hidden
        
        #nullable restore
#line 25 "Areas/Member/Views/User/Invitation.cshtml"
        
        #line default
        #line hidden
        WriteLiteral("\r\n                </span>\r\n            </li>\r\n            <li class=\"userGold_wire\"></li>\r\n            <li>\r\n                今日还可推广<span>\r\n                    ");
        
        #nullable restore
#line 29 "Areas/Member/Views/User/Invitation.cshtml"
               // Writes how many more registrations the user can promote today. The same value
               // later decides isSpreadCount in the script, so the two always match for a given
               // render.
               Write(ViewBag.count);
        
        #line default
        #line hidden
        
        #nullable restore
#line 30 "Areas/Member/Views/User/Invitation.cshtml"
        
        #line default
        #line hidden
        // The button calls getUrl in the Vue instance; the table and pager below are bound to
        // getData and sendData in that instance.
        WriteLiteral("\r\n                </span>人注册\r\n            </li>\r\n\r\n            <li class=\"userGold_wire\"></li>\r\n            <el-button type=\"primary\"\r\n                       style=\"float:right;margin:10px 20px\"\r\n                       lock-scroll=false\r\n                       append-to-body=true\r\n                       modal-append-to-body=false\r\n                       v-on:click=\"getUrl()\"\r\n                       plain>\r\n                我要推广\r\n            </el-button>\r\n        </ul>\r\n        <el-card shadow=\"hover\">\r\n            <div slot=\"header\" class=\"clearfix\">\r\n                <h3>推广说明：</h3>\r\n\r\n            </div>\r\n            <div class=\"text item\">\r\n                ");
        
        #nullable restore
#line 47 "Areas/Member/Views/User/Invitation.cshtml"
           // Html.Raw writes the configured explanation without encoding, so any HTML stored in
           // "spread_remark_txt" is rendered as markup.
           Write(Html.Raw(SysConfigsStatic.ConfigValue("spread_remark_txt", true)));
        
        #line default
        #line hidden
        // The pager shows only when getData.total exceeds sendData.limit (10), for example 25
        // records give three pages; changing page calls getList with the new page number.
        WriteLiteral("\r\n            </div>\r\n        </el-card>\r\n        <el-dialog title=\"获取推广链接\" :visible.sync=\"dialogShow\">\r\n            <el-form>\r\n                <el-form-item label=\"推广链接\" label-width=\"120px\">\r\n                    <el-input v-model=\"InvitationUrl\" readonly></el-input>\r\n                </el-form-item>\r\n\r\n            </el-form>\r\n            <div slot=\"footer\" class=\"dialog-footer\">\r\n                <cymetix-clipboard :copytext=\"InvitationUrl\" btnclass=\"el-button el-button--primary\"></cymetix-clipboard>\r\n            </div>\r\n        </el-dialog>\r\n        <div style=\"margin-top:10px;\"></div>\r\n        <el-card shadow=\"hover\">\r\n\r\n            <el-table :data=\"getData.list\"\r\n                      v-loading=\"loading\"\r\n                      header-cell-class-name=\"fundManage_list\"\r\n                      empty-text=\"暂无推广记录，快去邀请小伙伴吧！^_^\"\r\n                      style=\"width: 100%\">\r\n                 <el-table-column prop=\"SpreadUserName\" label=\"推广用户\"></el-table-column>\r\n                <el-table-column prop=\"CreateTime\" label=\"推广日期\">\r\n                    <template slot-scope=\"scope\">\r\n                        <i class=\"el-icon-time\"></i>\r\n                        <span style=\"margin-left: 10px\">{{ scope.row.CreateTime }}</span>\r\n                    </template>\r\n                </el-table-column>\r\n               \r\n            </el-table>\r\n            <div class=\"tcdPageCode\">\r\n                <el-pagination v-if=\"getData.total > sendData.limit\" background :page-size=\"sendData.limit\" :total=\"getData.total\" v-on:current-change=\"getList\" layout=\"total,prev, pager, next\"></el-pagination>\r\n            </div>\r\n\r\n        </el-card>\r\n    </el-card>\r\n</div>\r\n");
        // Defines the "script" section, which loads the clipboard helpers before the inline Vue
        // code that depends on them.
        DefineSection("script", () => {
            WriteLiteral("\r\n    <script src=\"");
            
            #nullable restore
#line 94 "Areas/Member/Views/User/Invitation.cshtml"
            // Loads the clipboard plugin used by the cymetix-clipboard copy button in the link
            // dialog.
            Write(Href("~/Scripts/Public/vue-clipboard.min.js"));

            
            #line default
            #line hidden
            WriteLiteral("\"></script>\r\n    <script src=\"");
            
            #nullable restore
#line 95 "Areas/Member/Views/User/Invitation.cshtml"
            Write(Href("~/Scripts/Public/cymetix.vue.js"));

            
            #line default
            #line hidden
            // getList stores the requested page in sendData and sends page and limit to the list
            // API, then copies count and list into getData and turns off the loading indicator.
            // There is no error callback, so loading stays true if the request fails.
            WriteLiteral("\"></script>\r\n    <script>\r\n        menuVue.$data.activeMenu = \'5-3\';\r\n        new Vue({\r\n            el: \'#app\',\r\n            data: {\r\n                getData: { code: 0, msg: \'\', list: [], total: 0 },\r\n                sendData: {\r\n                    page: 1,\r\n                    limit: 10\r\n                },\r\n                InvitationUrl: \'\',\r\n                loading: true,\r\n                dialogShow: false,\r\n            },\r\n            created: function () {\r\n                this.getList();\r\n            },\r\n            methods: {\r\n                getList: function (currPage) {\r\n                    this.sendData.page = currPage;\r\n                    var that = this;\r\n\r\n                    $.ajax({\r\n                        url: \'/Api/User/GetSpreadList\',\r\n                        type: \'Get\',\r\n                        data: that.sendData,\r\n                        dataType: \'json\',\r\n                        success: function (result) {\r\n                            that.getData.total = result.count;\r\n                            that.getData.list = result.list;\r\n                            that.loading = false;\r\n                        }\r\n                    });\r\n                },\r\n                getUrl: function () {\r\n                    var that = this;\r\n                    var isSpread = ");
            
            #nullable restore
#line 131 "Areas/Member/Views/User/Invitation.cshtml"
                              // Works out the end-of-promotion check on the server when the page
                              // is rendered, writing a literal true or false into the script. A
                              // page left open past the end time still reports true until it is
                              // reloaded. If the configured text cannot be parsed as a date,
                              // Convert.ToDateTime throws and the page fails to render.
                              Write(Convert.ToDateTime(SysConfigsStatic.ConfigValue("spread_endtime_txt", true)) > DateTime.Now ? "true" : "false");
            
            #line default
            #line hidden
            WriteLiteral(";\r\n                    var isSpreadCount = ");
            
            #nullable restore
#line 132 "Areas/Member/Views/User/Invitation.cshtml"
                                  // Turns today's remaining count into a literal boolean; a
                                  // remaining count of 0 blocks link requests on the client.
                                  Write(ViewBag.count > 0 ? "true" : "false");
            
            #line default
            #line hidden
            // Checks the flags in order, so an ended promotion gives its message even when the
            // daily count has also run out. Only after both checks pass does it open the dialog
            // and request the code, then put result.spreadUrl into the read-only input that the
            // copy button binds to.
            WriteLiteral(";\r\n                    if (!isSpread) {\r\n                        that.$message.error(\'Sorry！推广活动已结束！\');\r\n                        return false;\r\n                    }\r\n                    if (!isSpreadCount) {\r\n                        that.$message.error(\'您今日的推广次数已经用光，明日再来推广吧！\');\r\n                        return false;\r\n                    }\r\n                    that.dialogShow = true;\r\n                    $.ajax({\r\n                        url: \'/Member/User/GetSpreadCode\',\r\n                        type: \'Get\',\r\n                        //data: that.sendData,\r\n                        dataType: \'json\',\r\n                        success: function (result) {\r\n                            that.InvitationUrl = result.spreadUrl;\r\n                        }\r\n                    });\r\n        },\r\n            }\r\n        });\r\n    </script>\r\n");
        });
    }
}
