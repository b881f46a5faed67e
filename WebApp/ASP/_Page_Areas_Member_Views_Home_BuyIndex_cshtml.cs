namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using WebApp;
    
    #line 1 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
    using System.Web.WebPages;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
    using System.Web.WebPages.Html;
    
    #line default
    #line hidden
    using System.Web.Mvc.Html;
    
    
    #line 4 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
    using CYMETIX.Core;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
    using CYMETIX.DAL;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
    using CYMETIX.Model;
    
    #line default
    #line hidden
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Member/Views/Home/BuyIndex.cshtml")]
    public class _Page_Areas_Member_Views_Home_BuyIndex_cshtml : System.Web.Mvc.WebViewPage<dynamic> {

        public _Page_Areas_Member_Views_Home_BuyIndex_cshtml() {
        }
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute() {

    ViewBag.Title = "试客中心";
WriteLiteral("\r\n");

            
            #line 10 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
DefineSection("style", () => {

WriteLiteral("\r\n    <link");

WriteAttribute("href", Tuple.Create(" href=\"", 89)
, Tuple.Create("\"", 122)
, Tuple.Create(Tuple.Create("", 96), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Member/index.css")
, 96), false)
);

WriteLiteral(" rel=\"stylesheet\"" +
" />\r\n    <style>\r\n        .el-avatar > img {\r\n            height: 100%;\r\n            width: 100%;\r\n        }\r\n    </style>\r\n");

});

            #line default
            #line hidden
WriteLiteral("<div id=\"app\" v-cloak>\r\n    <el-card shadow=\"never\" style=\"min-height: 805px;\">\r\n" +
"        <el-row :gutter=\"20\">\r\n            <el-col :span=\"18\">\r\n" +
"                <el-card shadow=\"hover\" :body-style=\"{padding:'20px 20px 20px 20px'}\">\r\n" +
"                    <el-row :gutter=\"20\">\r\n                        <el-col :span=\"4\">\r\n" +
"                            <div class=\"block\"><el-avatar :size=\"80\"");

            
            #line 25 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
WriteAttribute("src", Tuple.Create(" src=\"", 655)
, Tuple.Create("\"", 708)
, Tuple.Create(Tuple.Create("", 661), Tuple.Create<System.Object, System.Int32>((ViewBag.UserModel as UserInfoModel).HeadPic
, 661), false)
);

            
            #line default
            #line hidden
WriteLiteral("></el-avatar></div>\r\n                        </el-col>\r\n" +
"                        <el-col :span=\"6\">\r\n" +
"                            <p style=\"margin-top:10px;\"><h2 style=\"color:#409EFF;margin-left:10px;\">");

            
            #line 28 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                                                                                   Write((ViewBag.UserModel as UserInfoModel).LoginName);

            
            #line default
            #line hidden
WriteLiteral("</h2></p>\r\n                            <p style=\"margin-top:15px;\"><img");

            
            #line 29 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
WriteAttribute("src", Tuple.Create(" src=\"", 1029)
, Tuple.Create("\"", 1085)
, Tuple.Create(Tuple.Create("", 1035), Tuple.Create<System.Object, System.Int32>((ViewBag.UserLevelModel as UserLevelModel).Icon
, 1035), false)
);

WriteAttribute("title", Tuple.Create(" title=\"", 1086)
, Tuple.Create("\"", 1144)
, Tuple.Create(Tuple.Create("", 1094), Tuple.Create<System.Object, System.Int32>((ViewBag.UserLevelModel as UserLevelModel).Name
, 1094), false)
);

            
            #line default
            #line hidden
WriteLiteral(" width=\"90\" /></p>\r\n                        </el-col>\r\n" +
"                        <el-col :span=\"12\">\r\n" +
"                            <p style=\"margin-top:10px;\">\r\n" +
"                                <i class=\"el-icon-coin\" style=\"color:#409EFF\"></i>\r\n" +
"                                <span style=\"margin-right:20px;\">用户积分 <span style=\"color:#409EFF;font-size:16px;font-weight:bold;margin-left:15px;\">");

            
            #line 33 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                                                                                                                                                                                     Write((ViewBag.UserModel as UserInfoModel).Point);

            
            #line default
            #line hidden
WriteLiteral("</span></span>\r\n                                距离升级还差：");

            
            #line 34 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                                                          Write(ViewBag.UpgradePoint);

            
            #line default
            #line hidden
WriteLiteral(" 积分\r\n                            </p>\r\n" +
"                            <p style=\"margin-top:15px;\">\r\n" +
"                                <i class=\"el-icon-money\" style=\"color:#409EFF\"></i>\r\n" +
"                                <span style=\"margin-right:20px;\">可用余额 <span style=\"color:red;font-size:18px;font-weight:bold;margin-left:15px;\">");

            
            #line 37 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                                                                                                                                                                                          Write((ViewBag.UserModel as UserInfoModel).Money);

            
            #line default
            #line hidden
WriteLiteral("</span></span>\r\n" +
"                                <el-button size=\"small\" type=\"success\" round onclick=\"location.href='/Member/Wealth/RechargePay'\">充值</el-button><el-button size=\"small\" type=\"danger\" round onclick=\"location.href='/Member/Wealth/Withdraw'\">提现</el-button>\r\n" +
"                            </p>\r\n                        </el-col>\r\n                    </el-row>\r\n\r\n                </el-card>\r\n" +
"                <div style=\"margin-top:10px;\"></div>\r\n\r\n\r\n" +
"                <div style=\"margin-top:10px;\"></div>\r\n" +
"                <el-row :gutter=\"0\">\r\n" +
"                    <el-col :span=\"6\">\r\n" +
"                        <a href=\"/Member/Account/BuyList?plat=TaoBao\">\r\n" +
"                            <el-card shadow=\"hover\" style=\"font-size:20px;\">\r\n" +
"                                <i class=\"el-icon-s-home\" style=\"color:#409EFF;\"></i> 绑定买号\r\n\r\n" +
"                            </el-card>\r\n                        </a>\r\n                    </el-col>\r\n" +
"                    <el-col :span=\"6\">\r\n" +
"                        <a href=\"/Member/BuyTaskMoney/MyTaskList\">\r\n" +
"                            <el-card shadow=\"hover\" style=\"font-size:20px;\">\r\n" +
"                                <i class=\"el-icon-s-goods\" style=\"color:#409EFF;\"></i> 我的任务\r\n" +
"                            </el-card>\r\n                        </a>\r\n                    </el-col>\r\n" +
"                    <el-col :span=\"6\">\r\n" +
"                        <a href=\"/Member/Wealth/OperateLog/\">\r\n" +
"                            <el-card shadow=\"hover\" style=\"font-size:20px;\">\r\n" +
"                                <i class=\"el-icon-s-finance\" style=\"color:#409EFF;\"></i> 资金明细\r\n" +
"                            </el-card>\r\n                        </a>\r\n                    </el-col>\r\n" +
"                    <el-col :span=\"6\">\r\n" +
"                        <a href=\"#\">\r\n" +
"                            <el-card shadow=\"hover\" style=\"font-size:20px;\">\r\n" +
"                                <i class=\"el-icon-question\" style=\"color:#409EFF;\"></i> 试客帮助\r\n" +
"                            </el-card>\r\n                        </a>\r\n                    </el-col>\r\n" +
"                </el-row>\r\n" +
"                <div style=\"margin-top:10px;\"></div>\r\n" +
"                <el-card class=\"box-card media-coop\">\r\n" +
"                    <div id=\"chartMain\" style=\"width: 100%;height:300px;\"></div>\r\n" +
"                </el-card>\r\n" +
"                <div style=\"margin-top:10px;\"></div>\r\n" +
"                <el-tabs type=\"border-card\">\r\n" +
"                    <el-tab-pane label=\"红包任务\" shadow=\"hover\">\r\n" +
"                        <el-row :gutter=\"20\">\r\n" +
"                            <el-col :span=\"24\">\r\n" +
"                                <div class=\"clearfix\">\r\n" +
"                                    <div class=\"business_index_activity\">\r\n" +
"                                        <a href=\"/Member/BuyTaskMoney/MyTaskList\" target=\"_blank\">\r\n" +
"                                            <h2 style=\"line-height: 58px;padding-top: 0;\">待审核任务（<em>");

            
            #line 113 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                                                                                     Write(ViewBag.TaskMoneyOrderDsh);

            
            #line default
            #line hidden
WriteLiteral("</em>）</h2>\r\n                                        </a>\r\n                                    </div>\r\n" +
"                                    <div class=\"business_index_actArrowRight\"></div>\r\n" +
"                                    <div class=\"business_index_activity\">\r\n" +
"                                        <a href=\"/Member/BuyTaskMoney/MyTaskList\" target=\"_blank\">\r\n" +
"                                            <h2 style=\"line-height: 58px;padding-top: 0;\">已接单任务（<em>");

            
            #line 122 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                                                                                     Write(ViewBag.TaskMoneyOrderYjd);

            
            #line default
            #line hidden
WriteLiteral("</em>）</h2>\r\n                                        </a>\r\n                                    </div>\r\n" +
"                                    <div class=\"business_index_actArrowRight\"></div>\r\n" +
"                                    <div class=\"business_index_activity\">\r\n" +
"                                        <a href=\"/Member/BuyTaskMoney/MyTaskList\" target=\"_blank\">\r\n" +
"                                            <h2 style=\"line-height: 58px;padding-top: 0;\">已付款任务（<em>");

            
            #line 131 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                                                                                     Write(ViewBag.TaskMoneyOrderYfk);

            
            #line default
            #line hidden
WriteLiteral("</em>）</h2>\r\n                                        </a>\r\n                                    </div>\r\n" +
"                                </div>\r\n" +
"                                <div class=\"clearfix\">\r\n" +
"                                    <div class=\"business_index_actArrowDown\"></div>\r\n" +
"                                </div>\r\n" +
"                                <div class=\"clearfix\">\r\n" +
"                                    <div class=\"business_index_activity\">\r\n" +
"                                        <a href=\"/Member/BuyTaskMoney/MyTaskList\" target=\"_blank\">\r\n" +
"                                            <h2 style=\"line-height: 58px;padding-top: 0;\">已收货任务（<em>");

            
            #line 144 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                                                                     Write(ViewBag.TaskMoneyOrderYsh);

            
            #line default
            #line hidden
WriteLiteral("</em>）</h2>\r\n                                        </a>\r\n                                    </div>\r\n" +
"                                    <div class=\"business_index_actArrowLeft\"></div>\r\n" +
"                                    <div class=\"business_index_activity\">\r\n" +
"                                        <a href=\"/Member/BuyTaskMoney/MyTaskList\" target=\"_blank\">\r\n" +
"                                            <h2 style=\"line-height: 58px;padding-top: 0;\">已完成任务（<em>");

            
            #line 153 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                                                                     Write(ViewBag.TaskMoneyOrderYwc);

            
            #line default
            #line hidden
WriteLiteral("</em>）</h2>\r\n                                        </a>\r\n                                    </div>\r\n" +
"                                    <div class=\"business_index_actArrowLeft\"></div>\r\n" +
"                                    <div class=\"business_index_activity\">\r\n" +
"                                        <a href=\"/Member/BuyTaskMoney/MyTaskList\" target=\"_blank\">\r\n" +
"                                            <h2 style=\"line-height: 58px;padding-top: 0;\">已取消任务（<em>");

            
            #line 162 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                                                                     Write(ViewBag.TaskMoneyOrderYqx);

            
            #line default
            #line hidden
WriteLiteral("</em>）</h2>\r\n                                        </a>\r\n                                    </div>\r\n" +
"                                </div>\r\n                            </el-col>\r\n\r\n" +
"                        </el-row>\r\n                    </el-tab-pane>\r\n                </el-tabs>\r\n" +
"                <div style=\"margin-top:10px;\"></div>\r\n\r\n" +
"                <el-row :gutter=\"20\" style=\"margin-top:10px;\">\r\n\r\n" +
"                    <el-col :span=\"24\">\r\n" +
"                        <el-card class=\"box-card media-coop\">\r\n" +
"                            <div slot=\"header\" class=\"clearfix\">\r\n" +
"                                <span>\r\n" +
"                                    <i class=\"el-icon-bell\" style=\"color:#409EFF;\"></i> 试客帮助\r\n" +
"                                </span>\r\n" +
"                                <el-button style=\"float: right; padding: 3px 0\" type=\"text\">更多</el-button>\r\n" +
"                            </div>\r\n" +
"                            <div class=\"media-coop-listwrap\">\r\n" +
"                                <ul class=\"media-coop-list clearfix\">\r\n");

            
            #line 185 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                                     foreach (var item in ViewBag.HelpList as IList<NewsModel>)
                                    {

            
            #line default
            #line hidden
WriteLiteral("                                            <li>\r\n                                                <a");

            
            #line 188 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
WriteAttribute("href", Tuple.Create(" href=\"", 8896)
, Tuple.Create("\"", 8935)
, Tuple.Create(Tuple.Create("", 8903), Tuple.Create("/Member/Help/Details?id=", 8903), true)
, Tuple.Create(Tuple.Create("", 8927), Tuple.Create<System.Object, System.Int32>(item.Id
, 8927), false)
);

            
            #line default
            #line hidden
WriteLiteral(" target=\"_blank\">\r\n                                                    <span class=\"title overflow\"");

            
            #line 189 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
WriteAttribute("title", Tuple.Create(" title=\"", 9035)
, Tuple.Create("\"", 9054)
, Tuple.Create(Tuple.Create("", 9043), Tuple.Create<System.Object, System.Int32>(item.Title
, 9043), false)
);

            
            #line default
            #line hidden
WriteLiteral(">");

            
            #line 189 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                                                                                               Write(item.Title);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                                                </a>\r\n" +
"                                                <span class=\"time\">");

            
            #line 191 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                                                              Write(item.CreateTime.ToString("yyyy-MM-dd"));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                                            </li>\r\n");

            
            #line 193 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                                    }

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n                                </ul>\r\n                            </div>\r\n" +
"                        </el-card>\r\n                    </el-col>\r\n\r\n                </el-row>\r\n\r\n\r\n" +
"            </el-col>\r\n" +
"            <el-col :span=\"6\">\r\n" +
"                <el-card class=\"box-card media-coop-right\">\r\n" +
"                    <div slot=\"header\" class=\"clearfix\">\r\n" +
"                        <span><i class=\"el-icon-phone-outline\" style=\"color:#409EFF;\"></i> 联系客服</span>\r\n" +
"                    </div>\r\n" +
"                    <div class=\"media-coop-listwrap\" style=\"margin-top:-15px;\">\r\n" +
"                        <ul class=\"media-coop-list clearfix\">\r\n\r\n" +
"                            <li>\r\n" +
"                                <a href=\"#\" target=\"_blank\">\r\n" +
"                                    <span class=\"title overflow\">客服QQ：");

            
            #line 249 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                                                                      Write(SysConfigsStatic.ConfigValue("sys_shokey_qq", true));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                                </a>\r\n\r\n                            </li>\r\n");

            
            #line 253 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                             if (SysConfigsStatic.ConfigValue("sys_link_telephone", true) != "" && SysConfigsStatic.ConfigValue("sys_link_telephone", true) != "暂无")
                            {

            
            #line default
            #line hidden
WriteLiteral("                                    <li>\r\n" +
"                                        <a href=\"#\" target=\"_blank\">\r\n" +
"                                            <span class=\"title overflow\">客服电话：");

            
            #line 257 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                                                                          Write(SysConfigsStatic.ConfigValue("sys_link_telephone", true));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                                        </a>\r\n\r\n                                    </li>\r\n");

            
            #line 261 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n                        </ul>\r\n                    </div>\r\n                </el-card>\r\n" +
"                <div style=\"margin-top:10px;\"></div>\r\n" +
"                <el-card class=\"box-card media-coop-right\">\r\n" +
"                    <div slot=\"header\" class=\"clearfix\">\r\n" +
"                        <span><i class=\"el-icon-s-opportunity\" style=\"color:#409EFF;\"></i> 网站公告</span>\r\n" +
"                        <el-button style=\"float: right; padding: 3px 0\" type=\"text\">更多</el-button>\r\n" +
"                    </div>\r\n" +
"                    <div class=\"media-coop-listwrap\" style=\"margin-top:-15px;\">\r\n" +
"                        <ul class=\"media-coop-list clearfix\">\r\n");

            
            #line 274 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                             foreach (var item in ViewBag.NoticeList as IList<NewsModel>)
                            {

            
            #line default
            #line hidden
WriteLiteral("                                    <li>\r\n                                        <a");

            
            #line 277 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
WriteAttribute("href", Tuple.Create(" href=\"", 11811)
, Tuple.Create("\"", 11850)
, Tuple.Create(Tuple.Create("", 11818), Tuple.Create("/Member/Help/Details?id=", 11818), true)
, Tuple.Create(Tuple.Create("", 11842), Tuple.Create<System.Object, System.Int32>(item.Id
, 11842), false)
);

            
            #line default
            #line hidden
WriteLiteral(" target=\"_blank\">\r\n                                            <span class=\"title overflow\"");

            
            #line 278 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
WriteAttribute("title", Tuple.Create(" title=\"", 11942)
, Tuple.Create("\"", 11961)
, Tuple.Create(Tuple.Create("", 11950), Tuple.Create<System.Object, System.Int32>(item.Title
, 11950), false)
);

            
            #line default
            #line hidden
WriteLiteral(">");

            
            #line 278 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                                                                                       Write(item.Title);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                                        </a>\r\n\r\n                                    </li>\r\n");

            
            #line 282 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </ul>\r\n                    </div>\r\n                </el-card>\r\n" +
"                <div style=\"margin-top:10px;\"></div>\r\n" +
"                <el-card class=\"box-card media-coop-right\">\r\n" +
"                    <div slot=\"header\" class=\"clearfix\">\r\n" +
"                        <span><i class=\"el-icon-s-flag\" style=\"color:#409EFF;\"></i> 试客公告</span>\r\n" +
"                        <el-button style=\"float: right; padding: 3px 0\" type=\"text\">更多</el-button>\r\n" +
"                    </div>\r\n" +
"                    <div class=\"media-coop-listwrap\" style=\"margin-top:-15px;\">\r\n" +
"                        <ul class=\"media-coop-list clearfix\">\r\n");

            
            #line 296 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                         foreach (var item in ViewBag.BuyNoticeList as IList<NewsModel>)
                        {

            
            #line default
            #line hidden
WriteLiteral("                                    <li>\r\n                                        <a");

            
            #line 299 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
WriteAttribute("href", Tuple.Create(" href=\"", 13017)
, Tuple.Create("\"", 13056)
, Tuple.Create(Tuple.Create("", 13024), Tuple.Create("/Member/Help/Details?id=", 13024), true)
, Tuple.Create(Tuple.Create("", 13048), Tuple.Create<System.Object, System.Int32>(item.Id
, 13048), false)
);

            
            #line default
            #line hidden
WriteLiteral(" target=\"_blank\">\r\n                                            <span class=\"title overflow\"");

            
            #line 300 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
WriteAttribute("title", Tuple.Create(" title=\"", 13148)
, Tuple.Create("\"", 13167)
, Tuple.Create(Tuple.Create("", 13156), Tuple.Create<System.Object, System.Int32>(item.Title
, 13156), false)
);

            
            #line default
            #line hidden
WriteLiteral(">");

            
            #line 300 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                                                                                   Write(item.Title);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                                        </a>\r\n\r\n                                    </li>\r\n");

            
            #line 304 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </ul>\r\n                    </div>\r\n                </el-card>\r\n" +
"            </el-col>\r\n\r\n        </el-row>\r\n    </el-card>\r\n</div>\r\n");

            
            #line 312 "..\..\Areas\Member\Views\Home\BuyIndex.cshtml"
DefineSection("script", () => {

WriteLiteral("\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 13530)
, Tuple.Create("\"", 13567)
, Tuple.Create(Tuple.Create("", 13536), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/Public/echarts.min.js")
, 13536), false)
);

WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 13591)
, Tuple.Create("\"", 13629)
, Tuple.Create(Tuple.Create("", 13597), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/Public/echartsTheme.js")
, 13597), false)
);

WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 13653)
, Tuple.Create("\"", 13688)
, Tuple.Create(Tuple.Create("", 13659), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/modules/buyIndex.js")
, 13659), false)
);

WriteLiteral("></script>\r\n");

});

            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
