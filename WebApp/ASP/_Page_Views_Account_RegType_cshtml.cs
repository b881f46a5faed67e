/*
 * Renders the account-type choice page for ASP.NET MVC: a header with the site logo and links, two
 * side-by-side panels that each send the visitor to the register page with a different role query
 * value, and a footer built from site configuration. Execute is the only entry point. It sets the
 * page title in ViewBag, registers a "style" section holding two stylesheet links, and then
 * streams the body as a fixed sequence of raw HTML fragments. Three values come from
 * SysConfigsStatic.ConfigValue on each render and pass through encoding writers, while all other
 * markup is written verbatim. The page takes a dynamic model but never reads it.
 */
namespace ASP {
    using System;
    
    
    /// <summary>
    ///_Page_Views_Account_RegType_cshtml 的类
    ///</summary>
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Account/RegType.cshtml")]
    public class _Page_Views_Account_RegType_cshtml : System.Web.Mvc.WebViewPage<dynamic> {
        
        /// <summary>
        /// Takes no arguments and sets no state; the view engine constructs the page and then calls
        /// Execute, where every piece of output is produced.
        /// </summary>
        public _Page_Views_Account_RegType_cshtml() {
        }
        
        /// <summary>
        ///ApplicationInstance 属性
        ///</summary>
        protected global_asax ApplicationInstance {
            // Exposes the running HttpApplication typed as global_asax. It is a direct cast, so
            // reading it throws InvalidCastException if the application object is of any other
            // type; Execute below does not read it.
            get => ((global_asax)(this.Context.ApplicationInstance));
        }
        
        /// <summary>
        ///Execute 方法
        ///</summary>
        public override void Execute() {
// ViewBag is shared with the layout, and in MVC the view body runs before its layout renders.
// Setting Title here makes the value available when the layout builds the document head. The title
// reads "user registration | merchant registration".
ViewBag.Title = "用户注册|商家注册";
            #line hidden
            this.WriteLiteral("\r\n");
            
            #line 3 "..\..\Views\Account\RegType.cshtml"
// Registers the markup for the section named "style" as a delegate rather than writing it now. The
// delegate runs only when the layout asks for that section, so these two link tags appear wherever
// the layout places them, not at this point in the body.
DefineSection("style", ()=>{
                this.WriteLiteral("\r\n    <link");
                
                
                #line 4 "..\..\Views\Account\RegType.cshtml"
                // Each tag is assembled from consecutive fragments: the opening "<link" above,
                // then each attribute, then the closing " />". The calls must stay in this order
                // and none may be dropped, or the browser receives a malformed tag.
                WriteLiteral(" rel=\"stylesheet\"");
                
                #line default
                #line hidden
                
                
                #line 4 "..\..\Views\Account\RegType.cshtml"
                                        WriteLiteral(" type=\"text/css\"");
                
                #line default
                #line hidden
                
                
                #line 4 "..\..\Views\Account\RegType.cshtml"
                                                                             // WriteAttribute emits the prefix, the value and the
                                                                             // suffix as one href attribute. Href resolves the
                                                                             // app-relative "~/" path against the application
                                                                             // root, so an app under the virtual directory /shop
                                                                             // gets /shop/Content/Public/reset.css, while one at
                                                                             // the site root gets /Content/Public/reset.css. The
                                                                             // false flag marks the value as non-literal, so it
                                                                             // is HTML-encoded; the integer beside each part is a
                                                                             // position tag carried by the attribute API and is
                                                                             // not written.
                                                                             WriteAttribute("href", Tuple.Create(" href=\"", 134), Tuple.Create("\"", 167)
                
                #line 4 "..\..\Views\Account\RegType.cshtml"
                                                                            , Tuple.Create(Tuple.Create("", 141), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Public/reset.css")
                
                #line default
                #line hidden
                , 141), false)
                );
                
                #line default
                #line hidden
                
                
                #line 4 "..\..\Views\Account\RegType.cshtml"
                                                                                                   // Closes the first link tag and opens the second in
                                                                                                   // the same raw write, so this fragment belongs to
                                                                                                   // both tags.
                                                                                                   WriteLiteral(" />\r\n    <link");
                
                #line default
                #line hidden
                
                
                #line 5 "..\..\Views\Account\RegType.cshtml"
                WriteLiteral(" rel=\"stylesheet\"");
                
                #line default
                #line hidden
                
                
                #line 5 "..\..\Views\Account\RegType.cshtml"
                                        WriteLiteral(" type=\"text/css\"");
                
                #line default
                #line hidden
                
                
                #line 5 "..\..\Views\Account\RegType.cshtml"
                                                                             // Same pattern as the first stylesheet, resolving to
                                                                             // a path ending in Content/Public/land_retrieve.css.
                                                                             // Because it comes second, its rules follow the
                                                                             // reset sheet in the cascade and win over it where
                                                                             // selectors are equally specific.
                                                                             WriteAttribute("href", Tuple.Create(" href=\"", 215), Tuple.Create("\"", 256)
                
                #line 5 "..\..\Views\Account\RegType.cshtml"
                                                                            , Tuple.Create(Tuple.Create("", 222), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Public/land_retrieve.css")
                
                #line default
                #line hidden
                , 222), false)
                );
                
                #line default
                #line hidden
                
                
                #line 5 "..\..\Views\Account\RegType.cshtml"
                                                                                                          // Ends the section's output; nothing after this
                                                                                                          // point belongs to the "style" section.
                                                                                                          WriteLiteral(" />\r\n");
                
                #line default
                #line hidden
            }
            );
            
            #line default
            #line hidden
            // Body output starts here. The HTML comment labels the login-style header and is sent
            // to the browser as part of the page.
            this.WriteLiteral("<!--登录页面头部的-->\r\n<div");
            
            #line 8 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"land_top\"");

            #line default
            #line hidden
            this.WriteLiteral(">\r\n    <div");
            
            #line 9 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"land_top_content clearfix\"");

            #line default
            #line hidden
            this.WriteLiteral(">\r\n        <ul");
            
            #line 10 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"myfl\"");

            #line default
            #line hidden
            this.WriteLiteral(">\r\n            <li");
            
            #line 11 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"myfl\"");

            #line default
            #line hidden
            this.WriteLiteral(">\r\n                <h1");
            
            #line 12 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"laqu_logo\"");

            #line default
            #line hidden
            this.WriteLiteral(">\r\n                    <a");
            
            #line 13 "..\..\Views\Account\RegType.cshtml"
// The logo links to the site root by absolute path, so it works from any URL this page is served
// under.
WriteLiteral(" href=\"/\"");

            #line default
            #line hidden
            this.WriteLiteral("><img");
            
            #line 13 "..\..\Views\Account\RegType.cshtml"
                                     // The logo image URL is read from configuration under the key
                                     // "sys_web_logo" on every render. Under the
                                     // conditional-attribute rules of the WebPages writer, a null
                                     // value drops the whole src attribute, leaving an img tag
                                     // with no source. Any other value is converted to text and
                                     // HTML-encoded, so a configured value containing a quote
                                     // cannot close the attribute early.
                                     WriteAttribute("src", Tuple.Create(" src=\"", 484), Tuple.Create("\"", 535)
            
            #line 13 "..\..\Views\Account\RegType.cshtml"
                                   , Tuple.Create(Tuple.Create("", 490), Tuple.Create<System.Object, System.Int32>(CYMETIX.DAL.SysConfigsStatic.ConfigValue("sys_web_logo", true)
            
            #line default
            #line hidden
            , 490), false)
            );
            
            #line default
            #line hidden
            
            
            #line 13 "..\..\Views\Account\RegType.cshtml"
                                                                                                  // Closes the img, anchor, heading and first list
                                                                                                  // item together, then opens the divider item.
                                                                                                  WriteLiteral(" /></a>\r\n                </h1>\r\n            </li>\r\n            <li");
            
            #line 16 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"land_top_leftwire myfl\"");

            #line default
            #line hidden
            this.WriteLiteral("></li>\r\n            <li");
            
            #line 17 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"land_top_leftfont myfl\"");

            #line default
            #line hidden
            // Writes the "welcome to register" label, closes the left list and opens the right
            // one.
            this.WriteLiteral(">欢迎注册</li>\r\n        </ul>\r\n        <ul");
            
            #line 19 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"myfr\"");

            #line default
            #line hidden
            this.WriteLiteral(">\r\n            <li");
            
            #line 20 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"land_top_rightfont myfr\"");

            #line default
            #line hidden
            this.WriteLiteral(">\r\n               <a");
            
            #line 21 "..\..\Views\Account\RegType.cshtml"
// Help center link; like the other header links it uses an absolute path.
WriteLiteral(" href=\"/help/index\"");

            #line default
            #line hidden
            // The class attribute is written after href by a separate call. Attribute order inside
            // the tag does not matter to the browser, but both writes must come before the ">"
            // that ends the opening tag.
            this.WriteLiteral(" class=\"collection_web\"");
            this.WriteLiteral(">帮助中心</a>\r\n            </li>\r\n            <li");
            
            #line 23 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"land_top_rightwire myfr\"");

            #line default
            #line hidden
            this.WriteLiteral("></li>\r\n            <li");
            
            #line 24 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"land_top_rightfont myfr\"");

            #line default
            #line hidden
            this.WriteLiteral(">\r\n                <a");
            
            #line 25 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" href=\"/\"");

            #line default
            #line hidden
            // The second header link returns to the home page at "/". This fragment then closes
            // the header block and opens the middle content area.
            this.WriteLiteral(">返回首页</a>\r\n            </li>\r\n        </ul>\r\n    </div>\r\n</div>\r\n<!--中间层。背景设置-->\r\n<div");
            
            #line 30 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"register_content\"");

            #line default
            #line hidden
            this.WriteLiteral(">\r\n    <!--中间内容层-->\r\n    <div");
            
            #line 32 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"register_center\"");

            #line default
            #line hidden
            this.WriteLiteral(">\r\n        <ul");
            
            #line 33 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"clearfix\"");

            #line default
            #line hidden
            this.WriteLiteral(">\r\n            <!--用户内容-->\r\n            <li");
            
            #line 35 "..\..\Views\Account\RegType.cshtml"
// Left panel: trial-user (试客) registration. Its structure mirrors the merchant panel that follows,
// so classes ending in _left or _a here pair with _right or _b there, and layout edits usually
// have to be made in both.
WriteLiteral(" class=\"register_center_a myfl\"");

            #line default
            #line hidden
            this.WriteLiteral(">\r\n                <div");
            
            #line 36 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"register_center_top_left clearfix\"");

            #line default
            #line hidden
            this.WriteLiteral(">\r\n                    <em");
            
            #line 37 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"myfl\"");

            #line default
            #line hidden
            this.WriteLiteral(">试客注册</em>\r\n                    <span");
            
            #line 38 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"myfr\"");

            #line default
            #line hidden
            this.WriteLiteral(">已有账户，直接<a");
            
            #line 38 "..\..\Views\Account\RegType.cshtml"
                                                                  // Existing-account login link. Both panels point to
                                                                  // the same /home/index path, so changing the login
                                                                  // location means editing both.
                                                                  WriteLiteral(" href=\"/home/index\"");

            #line default
            #line hidden
            this.WriteLiteral(">登录</a></span>\r\n                </div>\r\n                <span");
            
            #line 40 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"register_center_wire_left\"");

            #line default
            #line hidden
            this.WriteLiteral("><i></i></span>\r\n                <div");
            
            #line 41 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"register_center_font\"");

            #line default
            #line hidden
            this.WriteLiteral(">\r\n                    <span");
            
            #line 42 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"register_center_font_a\"");

            #line default
            #line hidden
            this.WriteLiteral(">社区粉丝分享模式：</span>\r\n                    <span");
            
            #line 43 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"register_center_font_b\"");

            #line default
            #line hidden
            // The benefit lines are static text: claim red packets and gift tasks, free prize
            // draws on genuine goods, and cash for sharing once a prize is claimed.
            this.WriteLiteral(">1、领取红包和礼品任务！</span>\r\n                    <span");
            
            #line 44 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"register_center_font_b\"");

            #line default
            #line hidden
            this.WriteLiteral(">2、海量正品好货，统统免费抽奖，中奖即送！</span>\r\n                    <span");
            
            #line 45 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"register_center_font_b\"");

            #line default
            #line hidden
            this.WriteLiteral(">3、领奖即成代言人，分享好货送现金！</span>\r\n                </div>\r\n                <a");
            
            #line 47 "..\..\Views\Account\RegType.cshtml"
// The relative URL carries the chosen account type as role=1 and resolves against the current
// page's path. Served at /Account/RegType, it becomes /Account/register?role=1. Served at
// /Account/RegType/ with a trailing slash, it becomes /Account/RegType/register?role=1, so the
// target depends on the URL used to reach this page.
WriteLiteral(" href=\"register?role=1\"");

            #line default
            #line hidden
            this.WriteLiteral(" class=\"register_click_a\"");

            #line default
            #line hidden
            this.WriteLiteral("><img");
            
            #line 47 "..\..\Views\Account\RegType.cshtml"
                                                                                                // Button image resolved through Href like the
                                                                                                // stylesheets, so it follows the application root.
                                                                                                WriteAttribute("src", Tuple.Create(" src=\"", 2047), Tuple.Create("\"", 2078)
            
            #line 47 "..\..\Views\Account\RegType.cshtml"
                                                                                              , Tuple.Create(Tuple.Create("", 2053), Tuple.Create<System.Object, System.Int32>(Href("~/Image/public/land_a.png")
            
            #line default
            #line hidden
            , 2053), false)
            );
            
            #line default
            #line hidden
            
            
            #line 47 "..\..\Views\Account\RegType.cshtml"
                                                                                                                  // Closes the user panel and opens the vertical
                                                                                                                  // divider item between the two panels.
                                                                                                                  WriteLiteral(" /><span>试客注册</span></a>\r\n                <!--<div class=\"register_center_bottom_left\">-->\r\n                <!--你也可以选择使用以下账号登录：-->\r\n                <!--<img src=\"/img/business/land_c.png\"/>-->\r\n                <!--<a href=\"javascript:void(0)\">QQ账号登录</a>-->\r\n                <!--</div>-->\r\n            </li>\r\n            <!--中间竖线-->\r\n            <li");
            
            #line 54 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"register_center_wire myfl\"");

            #line default
            #line hidden
            this.WriteLiteral("></li>\r\n            <!--商家内容-->\r\n            <li");
            
            #line 56 "..\..\Views\Account\RegType.cshtml"
// Right panel: merchant registration, built with the same sequence of elements as the left panel.
WriteLiteral(" class=\"register_center_b myfl\"");

            #line default
            #line hidden
            this.WriteLiteral(">\r\n                <div");
            
            #line 57 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"register_center_top_right clearfix\"");

            #line default
            #line hidden
            this.WriteLiteral(">\r\n                    <em");
            
            #line 58 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"myfl\"");

            #line default
            #line hidden
            this.WriteLiteral(">商家注册</em>\r\n                    <span");
            
            #line 59 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"myfr\"");

            #line default
            #line hidden
            this.WriteLiteral(">已有账户，直接<a");
            
            #line 59 "..\..\Views\Account\RegType.cshtml"
                                                                  // Same login target as the user panel.
                                                                  WriteLiteral(" href=\"/home/index\"");

            #line default
            #line hidden
            this.WriteLiteral(">登录</a></span>\r\n                </div>\r\n                <span");
            
            #line 61 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"register_center_wire_right\"");

            #line default
            #line hidden
            this.WriteLiteral("><i></i></span>\r\n                <div");
            
            #line 62 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"register_center_font\"");

            #line default
            #line hidden
            this.WriteLiteral(">\r\n                    <span");
            
            #line 63 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"register_center_font_a\"");

            #line default
            #line hidden
            this.WriteLiteral(">精细化全纬度模式：</span>\r\n                    <span");
            
            #line 64 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"register_center_font_b\"");

            #line default
            #line hidden
            // Static merchant benefit lines, four of them against three in the user panel.
            this.WriteLiteral(">1、免费流量普遍提升300%！</span>\r\n                    <span");
            
            #line 65 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"register_center_font_b\"");

            #line default
            #line hidden
            this.WriteLiteral(">2、海量精准买家标签+兴趣点！</span>\r\n                    <span");
            
            #line 66 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"register_center_font_b\"");

            #line default
            #line hidden
            this.WriteLiteral(">3、专属计划，海量收藏加购！</span>\r\n                    <span");
            
            #line 67 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"register_center_font_b\"");

            #line default
            #line hidden
            this.WriteLiteral(">4、多纬度/多天数/提升UV价值！</span>\r\n                </div>\r\n                <a");
            
            #line 69 "..\..\Views\Account\RegType.cshtml"
// Same relative-URL rule as the user button, but with role=2 so the register page receives the
// merchant type. The role value is the only difference between the two destinations.
WriteLiteral(" href=\"register?role=2\"");

            #line default
            #line hidden
            this.WriteLiteral(" class=\"register_click_b\"");

            #line default
            #line hidden
            this.WriteLiteral("><img");
            
            #line 69 "..\..\Views\Account\RegType.cshtml"
                                                                                                // Merchant button image, resolved through Href the
                                                                                                // same way as the user button's image.
                                                                                                WriteAttribute("src", Tuple.Create(" src=\"", 3384), Tuple.Create("\"", 3415)
            
            #line 69 "..\..\Views\Account\RegType.cshtml"
                                                                                              , Tuple.Create(Tuple.Create("", 3390), Tuple.Create<System.Object, System.Int32>(Href("~/Image/public/land_b.png")
            
            #line default
            #line hidden
            , 3390), false)
            );
            
            #line default
            #line hidden
            
            
            #line 69 "..\..\Views\Account\RegType.cshtml"
                                                                                                                  // Closes the merchant panel, the list, and the
                                                                                                                  // centre and content wrappers, then opens the
                                                                                                                  // footer.
                                                                                                                  WriteLiteral(" /><span>商家注册</span></a>\r\n            </li>\r\n        </ul>\r\n    </div>\r\n</div>\r\n<!--底部收尾-->\r\n<div");
            
            #line 74 "..\..\Views\Account\RegType.cshtml"
WriteLiteral(" class=\"register_bottom\"");

            #line default
            #line hidden
            this.WriteLiteral(">\r\n    Copright &nbsp;&nbsp;2019");
            
            #line 75 "..\..\Views\Account\RegType.cshtml"
                          // Unlike WriteLiteral, Write HTML-encodes its argument, so the site name
                          // from the "sys_web_name" key shows as text even if it contains markup
                          // characters. A null result writes nothing.
                          Write(CYMETIX.DAL.SysConfigsStatic.ConfigValue("sys_web_name",true));

            #line default
            #line hidden
            this.WriteLiteral(" &nbsp;&nbsp;");
            
            #line 75 "..\..\Views\Account\RegType.cshtml"
                                                                                    // Second footer value, key "sys_web_beian", encoded
                                                                                    // the same way and set off from the name by two
                                                                                    // non-breaking spaces.
                                                                                    Write(CYMETIX.DAL.SysConfigsStatic.ConfigValue("sys_web_beian",true));

            #line default
            #line hidden
            // Closes the footer. When Execute returns, the layout, if one applies, renders around
            // this body and pulls in the style section.
            this.WriteLiteral(" &nbsp;&nbsp;版权所有\r\n</div>\r\n");

        }
    }
}
