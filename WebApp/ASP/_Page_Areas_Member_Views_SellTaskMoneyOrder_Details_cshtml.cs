#pragma warning disable 1591

namespace ASP
{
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
    
    #line 1 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
    using CYMETIX.Model;
    
    #line default
    #line hidden
    
    using CYMETIX.DAL;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Member/Views/SellTaskMoneyOrder/Details.cshtml")]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _Page_Areas_Member_Views_SellTaskMoneyOrder_Details_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {

public _Page_Areas_Member_Views_SellTaskMoneyOrder_Details_cshtml()
{
}

protected global_asax ApplicationInstance
{
    get
    {
        return ((global_asax)(Context.ApplicationInstance));
    }
}

public override void Execute()
{
	
	#line 167 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
 
	var TaskOrderInfo = (TaskMoneyOrderModel)ViewBag.TaskOrderInfo;
	var TaskInfo = (TaskMoneyModel)ViewBag.TaskInfo;
	var BuyInfo = (BuyAccountModel)ViewBag.BuyAccountInfo;
	var Platform = (TaskPlatformModel)ViewBag.PlatformInfo;
	var keyWord = (TaskKeyWordModel)ViewBag.KeyWordInfo;
	var Shop = (ShopAccountModel)ViewBag.ShopInfo;
	var express = (ExpressModel)ViewBag.ExpressInfo;
	var remark = (TaskRemarkModel)ViewBag.RemarkInfo;
	var appendRemark = (TaskRemarkModel)ViewBag.AppendRemarkInfo;
	var complaint = ViewBag.Complaints as ComplaintsModel;

	
	#line default
	#line hidden
WriteLiteral("\r\n");

	
	#line 181 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
   ViewBag.Title = "商家任务订单详情";

	
	#line default
	#line hidden
WriteLiteral("\r\n");


DefineSection("style", () => {

WriteLiteral("\r\n    <link");

WriteAttribute("href", Tuple.Create(" href=\"", 874), Tuple.Create("\"", 912)
#line 183 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
, Tuple.Create(Tuple.Create("", 881), Tuple.Create<System.Object, System.Int32>(Href("~/Content/Public/viewer.min.css")
#line default
#line hidden
, 881), false)
);

WriteLiteral(@" rel=""stylesheet"" />
    <style>
        em {
            font-style: normal;
            color: #ff366f;
        }
    </style>
");

});

WriteLiteral("<div id=\"vueDetails\" v-cloak>\r\n    <el-card shadow=\"never\">\r\n        <div slot=\"header\" class=\"clearfix\">\r\n            <span><el-link href=\"list\" style=\"font-size:18px\" :underline=\"false\"><i class=\"el-icon-back\"></i>返回订单管理</el-link></span>\r\n        </div>\r\n");



	
	#line 189 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
         if (TaskOrderInfo.State != TaskMoneyOrderModel.EnumState.任务已经取消 && TaskOrderInfo.State != TaskMoneyOrderModel.EnumState.买家已经下单 && TaskOrderInfo.State != TaskMoneyOrderModel.EnumState.任务已经完成)
        {

	
	#line default
	#line hidden
WriteLiteral("            <el-steps");

WriteAttribute(":active", Tuple.Create(" :active=\"", 1559), Tuple.Create("\"", 1602)
, Tuple.Create(Tuple.Create("", 1569), Tuple.Create<System.Object, System.Int32>((int)TaskOrderInfo.State-2
#line 191 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                                    , 1569), false)
);

WriteLiteral(" finish-status=\"success\" simple>\r\n                <el-step title=\"查找商品\" icon=\"el-icon-searc" +
"h\"></el-step>\r\n                <el-step title=\"等待支付\" icon=\"el-icon-bank-card" +
"\"></el-step>\r\n                <el-step title=\"等待发货\" icon=\"el-icon-truck\"></" +
"el-step>\r\n                <el-step title=\"等待收货\" icon=\"el-icon-goods\"></el-" +
"step>\r\n                <el-step title=\"任务完成\" icon=\"el-icon-s-claim\"></el-s" +
"tep>\r\n            </el-steps>\r\n");


	
	#line 201 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
        }

	
	#line default
	#line hidden
WriteLiteral(@"        <el-timeline style=""margin-top:20px"">
            <el-timeline-item");

WriteAttribute("timestamp", Tuple.Create(" timestamp=\"", 2111), Tuple.Create("\"", 2145)
#line 203 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                   , Tuple.Create(Tuple.Create("", 2123), Tuple.Create<System.Object, System.Int32>(TaskInfo.CreateTime
#line 203 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                        , 2123), false)
);

WriteLiteral(" placement=\"top\">\r\n                <el-card>\r\n                    <p>您发布了<em>");


	
	#line 205 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
           Write(Platform.Name);

	
	#line default
	#line hidden
WriteLiteral("</em>任务(ID:");


	
	#line 205 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                Write(TaskInfo.Id);

	
	#line default
	#line hidden
WriteLiteral(")，基本信息如下</p>\r\n                    <el-row style=\"margin-top:10px\">\r\n              " +
"          <el-col :span=\"3\">\r\n                            <img class=\"preview-i" +
"mg\" style=\"width:100%\" :src=\"goodsPic\" />\r\n                        </el-col>\r\n" +
"                        <el-col :span=\"1\">&nbsp;</el-col>\r\n                      " +
"  <el-col :span=\"20\" style=\"line-height:30px\">\r\n                            <p>商" +
"品名称：<a");

WriteAttribute("href", Tuple.Create(" href=\"", 2674), Tuple.Create("\"", 2701)
#line 213 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                , Tuple.Create(Tuple.Create("", 2681), Tuple.Create<System.Object, System.Int32>(TaskInfo.GoodsUrl
#line 213 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                          , 2681), false)
);

WriteLiteral(" target=\"_blank\">");


	
	#line 213 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                              Write(TaskInfo.GoodsName);

	
	#line default
	#line hidden
WriteLiteral("</a></p>\r\n                            <p>店铺名称：");


	
	#line 214 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                              Write(Shop.Name);

	
	#line default
	#line hidden
WriteLiteral("</p>\r\n                            <p>下单规格：");


	
	#line 215 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                              Write(TaskInfo.GoodsSku);

	
	#line default
	#line hidden
WriteLiteral("</p>\r\n                            <p>商品价格：￥");


	
	#line 216 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                              Write(TaskInfo.UnitPrice);

	
	#line default
	#line hidden
WriteLiteral(@"</p>
                        </el-col>
                    </el-row>
                </el-card>
            </el-timeline-item>
");


	
	#line 220 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
             if (TaskOrderInfo.State == TaskMoneyOrderModel.EnumState.买家已经下单)
            {

	
	#line default
	#line hidden
WriteLiteral("                <el-timeline-item");

WriteAttribute("timestamp", Tuple.Create(" timestamp=\"", 3185), Tuple.Create("\"", 3229)
#line 222 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                   , Tuple.Create(Tuple.Create("", 3197), Tuple.Create<System.Object, System.Int32>(TaskOrderInfo.AcceptTime
#line 222 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                         , 3197), false)
, Tuple.Create(Tuple.Create("", 3224), Tuple.Create("领取了任务", 3224), true)
);

WriteLiteral(" placement=\"top\">\r\n                    <el-card>\r\n                        <p>试客使用");


	
	#line 224 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                              Write(Platform.Name);

	
	#line default
	#line hidden
WriteLiteral("买号<em>");


	
	#line 224 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                     Write(BuyInfo.Account);

	
	#line default
	#line hidden
WriteLiteral("</em>领取了您的任务，请<a href=\"List\">点击返回</a>审核买号。</p>\r\n                    </" +
"el-card>\r\n                </el-timeline-item>\r\n");


	
	#line 227 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
            }

	
	#line default
	#line hidden
WriteLiteral("            ");


	
	#line 228 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
             if (TaskOrderInfo.State == TaskMoneyOrderModel.EnumState.任务已经取消)
            {

	
	#line default
	#line hidden
WriteLiteral("                <el-timeline-item");

WriteAttribute("timestamp", Tuple.Create(" timestamp=\"", 3618), Tuple.Create("\"", 3657)
#line 230 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                   , Tuple.Create(Tuple.Create("", 3630), Tuple.Create<System.Object, System.Int32>(TaskOrderInfo.FinishTime
#line 230 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                             , 3630), false)
);

WriteLiteral(" placement=\"top\">\r\n                    <el-card>\r\n");


	
	#line 232 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                         if (TaskOrderInfo.CancelRole == TaskMoneyOrderModel.EnumCancelRole.Buyer)
                        {

	
	#line default
	#line hidden
WriteLiteral("                            <p>试客已经主动取消了该任务订单</p>\r\n");


	
	#line 235 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                        }

	
	#line default
	#line hidden
WriteLiteral("                        ");


	
	#line 236 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                         if (TaskOrderInfo.CancelRole == TaskMoneyOrderModel.EnumCancelRole.Member)
                        {

	
	#line default
	#line hidden
WriteLiteral("                            <p>您已经主动驳回了该试客的申请</p>\r\n");


	
	#line 239 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                        }

	
	#line default
	#line hidden
WriteLiteral("                        ");


	
	#line 240 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                         if (TaskOrderInfo.CancelRole == TaskMoneyOrderModel.EnumCancelRole.Administrator)
                        {

	
	#line default
	#line hidden
WriteLiteral("                            <p>管理员已经取消了该任务订单</p>\r\n");


	
	#line 243 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                        }

	
	#line default
	#line hidden
WriteLiteral("                        ");


	
	#line 244 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                         if (TaskOrderInfo.CancelRole == TaskMoneyOrderModel.EnumCancelRole.System)
                        {

	
	#line default
	#line hidden
WriteLiteral("                            <p>因为未按时完成，系统自动取消了该任务订单</p>\r\n");


	
	#line 247 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                        }

	
	#line default
	#line hidden
WriteLiteral("                        ");


	
	#line 248 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                         if (TaskOrderInfo.CancelRole == TaskMoneyOrderModel.EnumCancelRole.Unknown)
                        {

	
	#line default
	#line hidden
WriteLiteral("                            <p>因未知原因取消了该任务订单，请及时于管理员联系</p>\r\n");


	
	#line 251 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                        }

	
	#line default
	#line hidden
WriteLiteral("                    </el-card>\r\n                </el-timeline-item>\r\n");


	
	#line 253 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
            }

	
	#line default
	#line hidden
WriteLiteral("            ");


	
	#line 254 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
             if (new TaskMoneyOrderDal().IsShowStep1(TaskOrderInfo.State))
            {

	
	#line default
	#line hidden
WriteLiteral("                <el-timeline-item");

WriteAttribute("timestamp", Tuple.Create(" timestamp=\"", 4949), Tuple.Create("\"", 4988)
#line 256 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                   , Tuple.Create(Tuple.Create("", 4961), Tuple.Create<System.Object, System.Int32>(TaskOrderInfo.AcceptTime
#line 256 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                         , 4961), false)
);

WriteLiteral(" placement=\"top\">\r\n                    <el-card>\r\n                        <el-row>\r\n  " +
"                          <el-col :span=\"24\">试客使用");


	
	#line 259 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                    Write(Platform.Name);

	
	#line default
	#line hidden
WriteLiteral("买号<em>");


	
	#line 259 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                         Write(BuyInfo.Account);

	
	#line default
	#line hidden
WriteLiteral("</em>领取了您的任务。</el-col>\r\n                        </el-row>\r\n                  " +
"      \r\n                    </el-card>\r\n                </el-timeline-item>\r\n");


	
	#line 263 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
            }

	
	#line default
	#line hidden
WriteLiteral("            ");


	
	#line 264 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
             if (new TaskMoneyOrderDal().IsShowStep2(TaskOrderInfo.State))
            {

	
	#line default
	#line hidden
WriteLiteral("                <el-timeline-item");

WriteAttribute("timestamp", Tuple.Create(" timestamp=\"", 5476), Tuple.Create("\"", 5518)
#line 266 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                   , Tuple.Create(Tuple.Create("", 5488), Tuple.Create<System.Object, System.Int32>(TaskOrderInfo.LookGoodsTime
#line 266 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                               , 5488), false)
);

WriteLiteral(" placement=\"top\">\r\n                    <el-card>\r\n                        <el-row>\r\n  " +
"                          <el-col :span=\"24\">\r\n");


	
	#line 269 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                             if (TaskInfo.EnterShopType == TaskMoneyModel.EnumEnterShopType.口令)
                            {

	
	#line default
	#line hidden
WriteLiteral("                                <p>试客根据您要求的淘口令(");


	
	#line 271 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                    Write(TaskInfo.TaoPwd);

	
	#line default
	#line hidden
WriteLiteral(")找到了商品</p>\r\n");


	
	#line 272 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }
                            else if (TaskInfo.EnterShopType == TaskMoneyModel.EnumEnterShopType.二维码)
                            {

	
	#line default
	#line hidden
WriteLiteral("                                <p>试客根据您要求的二维码找到了商品</p>\r\n");


	
	#line 276 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }
                            else if (TaskInfo.EnterShopType == TaskMoneyModel.EnumEnterShopType.直接打开)
                            {

	
	#line default
	#line hidden
WriteLiteral("                                <p>试客根据您要求的直接打开链接找到了商品</p>\r\n");


	
	#line 280 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }
                            else if (TaskInfo.EnterShopType == TaskMoneyModel.EnumEnterShopType.宝贝)
                            {

	
	#line default
	#line hidden
WriteLiteral("                                <span>试客根据您要求的关键词：<em>");


	
	#line 283 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                         Write(keyWord != null ? keyWord.KeyWord : "");

	
	#line default
	#line hidden
WriteLiteral("</em>找到了商品</span>\r\n");


	
	#line 284 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }
                            else if (TaskInfo.EnterShopType == TaskMoneyModel.EnumEnterShopType.店铺)
                            {

	
	#line default
	#line hidden
WriteLiteral("                                <span>试客根据您要求的店铺关键词：<em>");


	
	#line 287 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                           Write(keyWord != null ? keyWord.KeyWord : "");

	
	#line default
	#line hidden
WriteLiteral("</em>找到了商品</span>\r\n");


	
	#line 288 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }
                            else if (TaskInfo.EnterShopType == TaskMoneyModel.EnumEnterShopType.直通车)
                            {

	
	#line default
	#line hidden
WriteLiteral("                                <span>试客根据您要求的直通车关键词：<em>");


	
	#line 291 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                           Write(keyWord != null ? keyWord.KeyWord : "");

	
	#line default
	#line hidden
WriteLiteral("</em>找到了商品</span>\r\n");


	
	#line 292 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }

	
	#line default
	#line hidden
WriteLiteral("                            </el-col>\r\n                        </el-row>\r\n       " +
"                 <el-row style=\"margin-top:10px\" :gutter=\"20\">\r\n");


	
	#line 295 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                             if (TaskInfo.LimitCollectGoods == 1)
                            {

	
	#line default
	#line hidden
WriteLiteral(@"                                <el-col :span=""4"">
                                    <img class=""preview-img"" style=""width: 100%;""");

WriteAttribute("src", Tuple.Create(" src=\"", 7577), Tuple.Create("\"", 7609)
#line 298 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                                           , Tuple.Create(Tuple.Create("", 7583), Tuple.Create<System.Object, System.Int32>(ViewBag.CollectGoodsPic
#line 298 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                                                       , 7583), false)
);

WriteLiteral(" />\r\n                                </el-col>\r\n");


	
	#line 300 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }

	
	#line default
	#line hidden
WriteLiteral("                            ");


	
	#line 301 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                             if (TaskInfo.LimitCollectShop == 1)
                            {

	
	#line default
	#line hidden
WriteLiteral(@"                                <el-col :span=""4"">
                                    <img class=""preview-img"" style=""width: 100%;""");

WriteAttribute("src", Tuple.Create(" src=\"", 7919), Tuple.Create("\"", 7950)
#line 303 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                                           , Tuple.Create(Tuple.Create("", 7925), Tuple.Create<System.Object, System.Int32>(ViewBag.CollectShopPic
#line 303 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                                                     , 7925), false)
);

WriteLiteral(" />\r\n                                </el-col>\r\n");


	
	#line 305 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }

	
	#line default
	#line hidden
WriteLiteral("                        </el-row>\r\n");


	
	#line 308 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                         if (TaskInfo.DelayBuyDay > 0)
                        {

	
	#line default
	#line hidden
WriteLiteral(@"                            <el-row style=""margin-top:10px"">
                                <el-col :span=""24"">
                                    您要求试客延迟<em>");


	
	#line 311 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                  Write(TaskInfo.DelayBuyDay);

	
	#line default
	#line hidden
WriteLiteral("天</em>再付款，如果试客未在");


	
	#line 311 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                             Write(TaskOrderInfo.NotPayCancelTime.ToString("MM月dd号HH点mm分"));

	
	#line default
	#line hidden
WriteLiteral("前付款，任务会自动取消！\r\n                                </el-col>\r\n                " +
"            </el-row>\r\n");


	
	#line 314 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                        }

	
	#line default
	#line hidden
WriteLiteral(@"                        <el-row style=""margin-top:10px"" :gutter=""20"">
");


	
	#line 316 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                             if (TaskInfo.LimitCollectGoods == 1)
                            {

	
	#line default
	#line hidden
WriteLiteral(@"                                <el-col :span=""4"">
                                    宝贝收藏截图
                                </el-col>
");


	
	#line 320 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }

	
	#line default
	#line hidden
WriteLiteral("                            ");


	
	#line 321 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                             if (TaskInfo.LimitCollectShop == 1)
                            {

	
	#line default
	#line hidden
WriteLiteral(@"                                <el-col :span=""4"">
                                    店铺收藏截图
                                </el-col>
");


	
	#line 325 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }

	
	#line default
	#line hidden
WriteLiteral("                        </el-row>\r\n                    </el-card>\r\n                </" +
"el-timeline-item>\r\n");


	
	#line 329 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
            }

	
	#line default
	#line hidden
WriteLiteral("            ");


	
	#line 330 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
             if (new TaskMoneyOrderDal().IsContinue(complaint))
            {
                 if (new TaskMoneyOrderDal().IsShowStep3(TaskOrderInfo.State))
                {

	
	#line default
	#line hidden
WriteLiteral("                    <el-timeline-item");

WriteAttribute("timestamp", Tuple.Create(" timestamp=\"", 9491), Tuple.Create("\"", 9527)
#line 334 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                       , Tuple.Create(Tuple.Create("", 9503), Tuple.Create<System.Object, System.Int32>(TaskOrderInfo.PayTime
#line 334 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                           , 9503), false)
);

WriteLiteral(" placement=\"top\">\r\n                        <el-card>\r\n                            <p>试客付款完成，提交的订单编号为：<em>");


	
	#line 336 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                 Write(TaskOrderInfo.OrderNo);

	
	#line default
	#line hidden
WriteLiteral("</em>，提交的实际付款金额为：<em>");


	
	#line 336 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                                                  Write(TaskOrderInfo.PayMoney);

	
	#line default
	#line hidden
WriteLiteral(@"元</em></p>
                            <el-row style=""margin-top:20px"" :gutter=""20"" v-if=""contrastNum>0"">
                                <el-col :span=""3"" style=""text-align:center;"">货比截图：</el-col>
                                <el-col :span=""3"" v-if=""contrastNum>=1""><el-image style=""width: 100%;"" :src=""contrastPic1"" :preview-src-list=""[contrastPic1]""></el-image></el-col>
                                <el-col :span=""3"" v-if=""contrastNum>=2""><el-image style=""width: 100%;"" :src=""contrastPic2"" :preview-src-list=""[contrastPic2]""></el-image></el-col>
                                <el-col :span=""3"" v-if=""contrastNum>=3""><el-image style=""width: 100%;"" :src=""contrastPic3"" :preview-src-list=""[contrastPic3]""></el-image></el-col>
                            </el-row>
                            <el-row style=""margin-top:10px"" :gutter=""20"" v-if=""browseNum>0"">
                                <el-col :span=""3"" style=""text-align:center;"">副宝贝截图：</el-col>
                                <el-col :span=""3"" v-if=""browseNum>=1""><el-image style=""width: 100%;"" :src=""browsePic1"" :preview-src-list=""[browsePic1]""></el-image></el-col>
                                <el-col :span=""3"" v-if=""browseNum>=2""><el-image style=""width: 100%;"" :src=""browsePic2"" :preview-src-list=""[browsePic2]""></el-image></el-col>
                                <el-col :span=""3"" v-if=""browseNum>=3""><el-image style=""width: 100%;"" :src=""browsePic3"" :preview-src-list=""[browsePic3]""></el-image></el-col>
                            </el-row>
                            <el-row style=""margin-top:10px"" :gutter=""20"">
                                <el-col :span=""3"" style=""text-align:center;"">订单截图：</el-col>
                                <el-col :span=""3""><img class=""preview-img"" style=""width:100%"" :src=""payPic"" /></el-col>
                            </el-row>
");


	
	#line 352 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                             if (TaskInfo.ExpressCode > 0)
                            {

	
	#line default
	#line hidden
WriteLiteral(@"                                <el-row style=""margin-top:10px"" :gutter=""20"">
                                    <el-col :span=""8"">快递公司：");


	
	#line 355 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                       Write(express.Name);

	
	#line default
	#line hidden
WriteLiteral("</el-col>\r\n                                </el-row>\r\n");


	
	#line 357 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }

	
	#line default
	#line hidden
WriteLiteral("                            ");


	
	#line 358 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                             if (TaskOrderInfo.State == TaskMoneyOrderModel.EnumState.买家已经付款)
                            {

	
	#line default
	#line hidden
WriteLiteral(@"                                <el-row style=""margin-top:10px"">
                                    <el-col :span=""6""><el-button type=""primary"" style=""width:100%"" :loading=""submitLoading"" v-on:click=""btnSend"">确认发货</el-button></el-col>
                                </el-row>
");


	
	#line 362 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                
	
	#line default
	#line hidden
WriteLiteral(@"                                <el-row style=""margin-top:10px"">
                                    <el-col :span=""24""><p style=""color:#909399"">*注意：如果您不点击发货，系统会在");


	
	#line 364 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                                    Write(new TaskMoneyOrderDal().GetAutoSendTime(TaskOrderInfo));

	
	#line default
	#line hidden
WriteLiteral("后自动确认发货</p></el-col>\r\n                                </el-row>\r\n");


	
	#line 366 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }

	
	#line default
	#line hidden
WriteLiteral("                        </el-card>\r\n                    </el-timeline-item>\r\n");


	
	#line 369 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                }
                 if (new TaskMoneyOrderDal().IsShowStep4(TaskOrderInfo.State))
                {

	
	#line default
	#line hidden
WriteLiteral("                    <el-timeline-item");

WriteAttribute("timestamp", Tuple.Create(" timestamp=\"", 12852), Tuple.Create("\"", 12889)
#line 372 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                       , Tuple.Create(Tuple.Create("", 12864), Tuple.Create<System.Object, System.Int32>(TaskOrderInfo.SendTime
#line 372 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                               , 12864), false)
);

WriteLiteral(" placement=\"top\">\r\n                        <el-card>\r\n                            <el" +
"-row style=\"margin-top:10px\">\r\n                                <el-col :span" +
"=\"24\">您已经在平台确认发货，要求试客<em>");


	
	#line 375 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                          Write(TaskInfo.LimitRecTime);

	
	#line default
	#line hidden
WriteLiteral("</em>好评</el-col>\r\n                            </el-row>\r\n");


	
	#line 378 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                             if (TaskInfo.ExpressCode > 0)
                            {

	
	#line default
	#line hidden
WriteLiteral(@"                                <el-row style=""margin-top:10px"">
                                    <el-col :span=""24"">
                                        <p>快递公司：");


	
	#line 381 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                Write(express.Name);

	
	#line default
	#line hidden
WriteLiteral("</p>\r\n                                    </el-col>\r\n                        " +
"        </el-row>\r\n");


	
	#line 384 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                
	
	#line default
	#line hidden
WriteLiteral(@"                                <el-row style=""margin-top:10px"">
                                    <el-col :span=""24"">
                                        <p>物流单号：");


	
	#line 386 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                Write(TaskOrderInfo.ExpressCode);

	
	#line default
	#line hidden
WriteLiteral("</p>\r\n                                    </el-col>\r\n                        " +
"        </el-row>\r\n");


	
	#line 389 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }

	
	#line default
	#line hidden
WriteLiteral("                        </el-card>\r\n                    </el-timeline-item>\r\n");


	
	#line 392 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                }
                 if (new TaskMoneyOrderDal().IsShowStep5(TaskOrderInfo.State))
                {

	
	#line default
	#line hidden
WriteLiteral("                    <el-timeline-item");

WriteAttribute("timestamp", Tuple.Create(" timestamp=\"", 14099), Tuple.Create("\"", 14135)
#line 395 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                       , Tuple.Create(Tuple.Create("", 14111), Tuple.Create<System.Object, System.Int32>(TaskOrderInfo.RecTime
#line 395 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                             , 14111), false)
);

WriteLiteral(" placement=\"top\">\r\n                        <el-card>\r\n                            <p>试" +
"客已经在平台确认收货，评价方式是<em>");


	
	#line 397 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                       Write(TaskInfo.RemarkType);

	
	#line default
	#line hidden
WriteLiteral("</em>，追评方式是<em>");


	
	#line 397 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                                                      Write(TaskInfo.AppendRemarkType);

	
	#line default
	#line hidden
WriteLiteral("</em></p>\r\n");



	
	#line 399 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                             if (TaskInfo.RemarkType == TaskMoneyModel.EnumRemarkType.设置中差评 || TaskInfo.RemarkType == TaskMoneyModel.EnumRemarkType.设置好评)
                            {

	
	#line default
	#line hidden
WriteLiteral(@"                                <el-row style=""margin-top:10px"" :gutter=""20"">
                                    <el-col :span=""4"" style=""text-align:center;margin-top:35px"">要求好评评语：</el-col>
                                    <el-col :span=""20"" style=""text-align:left;margin-top:35px"">");


	
	#line 402 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                                            Write(remark.Remark);

	
	#line default
	#line hidden
WriteLiteral("</el-col>\r\n                                </el-row>\r\n");


	
	#line 404 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }

	
	#line default
	#line hidden
WriteLiteral("                            ");


	
	#line 405 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                             if (TaskInfo.RemarkType == TaskMoneyModel.EnumRemarkType.设置好评)
                            {

	
	#line default
	#line hidden
WriteLiteral(@"                                <el-row style=""margin-top:10px"" :gutter=""20"">
                                    <el-col :span=""4"" style=""text-align:center;margin-top:35px"">要求好评截图：</el-col>
                                    <el-col :span=""3""><img class=""preview-img"" style=""width:100%""");

WriteAttribute("src", Tuple.Create(" src=\"", 15314), Tuple.Create("\"", 15338)
#line 408 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
, Tuple.Create(Tuple.Create("", 15320), Tuple.Create<System.Object, System.Int32>(remark.Pic1
#line default
#line hidden
, 15320), false)
);

WriteLiteral(@"></el-col>
                                    <el-col :span=""3""><img class=""preview-img"" style=""width:100%""");

WriteAttribute("src", Tuple.Create(" src=\"", 15448), Tuple.Create("\"", 15472)
#line 409 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
, Tuple.Create(Tuple.Create("", 15454), Tuple.Create<System.Object, System.Int32>(remark.Pic2
#line default
#line hidden
, 15454), false)
);

WriteLiteral(@"></el-col>
                                    <el-col :span=""3""><img class=""preview-img"" style=""width:100%""");

WriteAttribute("src", Tuple.Create(" src=\"", 15582), Tuple.Create("\"", 15606)
#line 410 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
, Tuple.Create(Tuple.Create("", 15588), Tuple.Create<System.Object, System.Int32>(remark.Pic3
#line default
#line hidden
, 15588), false)
);

WriteLiteral(@"></el-col>
                                    <el-col :span=""3""><img class=""preview-img"" style=""width:100%""");

WriteAttribute("src", Tuple.Create(" src=\"", 15716), Tuple.Create("\"", 15740)
#line 411 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
, Tuple.Create(Tuple.Create("", 15722), Tuple.Create<System.Object, System.Int32>(remark.Pic4
#line default
#line hidden
, 15722), false)
);

WriteLiteral(@"></el-col>
                                    <el-col :span=""3""><img class=""preview-img"" style=""width:100%""");

WriteAttribute("src", Tuple.Create(" src=\"", 15850), Tuple.Create("\"", 15874)
#line 412 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
, Tuple.Create(Tuple.Create("", 15856), Tuple.Create<System.Object, System.Int32>(remark.Pic5
#line default
#line hidden
, 15856), false)
);

WriteLiteral("></el-col>\r\n                                </el-row>\r\n");


	
	#line 414 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }

	
	#line default
	#line hidden
WriteLiteral(@"                            <el-row style=""margin-top:10px"" :gutter=""20"">
                                <el-col :span=""4"" style=""text-align:center;"">试客上传收货图：</el-col>
                                <el-col :span=""5""><img class=""preview-img"" style=""width:100%""");

WriteAttribute("src", Tuple.Create(" src=\"", 16225), Tuple.Create("\"", 16251)
#line 416 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                                           , Tuple.Create(Tuple.Create("", 16231), Tuple.Create<System.Object, System.Int32>(ViewBag.RemarkPic
#line 416 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                                                  , 16231), false)
);

WriteLiteral("></el-col>\r\n                            </el-row>\r\n                            <el-d" +
"ivider></el-divider>\r\n");


	
	#line 420 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                             if (TaskInfo.AppendRemarkType == TaskMoneyModel.EnumRemarkType.设置中差评 || TaskInfo.AppendRemarkType == TaskMoneyModel.EnumRemarkType.设置好评)
                            {

	
	#line default
	#line hidden
WriteLiteral(@"                                <el-row style=""margin-top:10px"" :gutter=""20"">
                                    <el-col :span=""4"" style=""text-align:center;margin-top:35px"">要求追评评语：</el-col>
                                    <el-col :span=""20"" style=""text-align:left;margin-top:35px"">");


	
	#line 423 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                                            Write(appendRemark.Remark);

	
	#line default
	#line hidden
WriteLiteral("</el-col>\r\n                                </el-row>\r\n");


	
	#line 425 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }

	
	#line default
	#line hidden
WriteLiteral("                            ");


	
	#line 426 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                             if (TaskInfo.AppendRemarkType == TaskMoneyModel.EnumRemarkType.设置好评)
                            {

	
	#line default
	#line hidden
WriteLiteral(@"                                <el-row style=""margin-top:10px"" :gutter=""20"">
                                    <el-col :span=""4"" style=""text-align:center;margin-top:35px"">要求追评截图：</el-col>
                                    <el-col :span=""3""><img style=""width:100%""");

WriteAttribute("src", Tuple.Create(" src=\"", 17358), Tuple.Create("\"", 17388)
#line 429 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                             , Tuple.Create(Tuple.Create("", 17364), Tuple.Create<System.Object, System.Int32>(appendRemark.Pic1
#line 429 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                   , 17364), false)
);

WriteLiteral("></el-col>\r\n                                    <el-col :span=\"3\"><img style=\"width:" +
"100%\"");

WriteAttribute("src", Tuple.Create(" src=\"", 17478), Tuple.Create("\"", 17508)
#line 430 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                             , Tuple.Create(Tuple.Create("", 17484), Tuple.Create<System.Object, System.Int32>(appendRemark.Pic2
#line 430 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                   , 17484), false)
);

WriteLiteral("></el-col>\r\n                                    <el-col :span=\"3\"><img style=\"width:" +
"100%\"");

WriteAttribute("src", Tuple.Create(" src=\"", 17598), Tuple.Create("\"", 17628)
#line 431 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                             , Tuple.Create(Tuple.Create("", 17604), Tuple.Create<System.Object, System.Int32>(appendRemark.Pic3
#line 431 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                   , 17604), false)
);

WriteLiteral("></el-col>\r\n                                    <el-col :span=\"3\"><img style=\"width:" +
"100%\"");

WriteAttribute("src", Tuple.Create(" src=\"", 17718), Tuple.Create("\"", 17748)
#line 432 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                             , Tuple.Create(Tuple.Create("", 17724), Tuple.Create<System.Object, System.Int32>(appendRemark.Pic4
#line 432 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                   , 17724), false)
);

WriteLiteral("></el-col>\r\n                                    <el-col :span=\"3\"><img style=\"width:" +
"100%\"");

WriteAttribute("src", Tuple.Create(" src=\"", 17838), Tuple.Create("\"", 17868)
#line 433 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                             , Tuple.Create(Tuple.Create("", 17844), Tuple.Create<System.Object, System.Int32>(appendRemark.Pic5
#line 433 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                   , 17844), false)
);

WriteLiteral("></el-col>\r\n                                </el-row>\r\n");


	
	#line 435 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }

	
	#line default
	#line hidden
WriteLiteral("                            ");


	
	#line 436 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                             if (TaskInfo.AppendRemarkType != TaskMoneyModel.EnumRemarkType.不追评)
                            {

	
	#line default
	#line hidden
WriteLiteral(@"                                <el-row style=""margin-top:10px"" :gutter=""20"">
                                    <el-col :span=""4"" style=""text-align:center;"">试客上传追评图：</el-col>
                                    <el-col :span=""5""><img class=""preview-img"" style=""width:100%""");

WriteAttribute("src", Tuple.Create(" src=\"", 18360), Tuple.Create("\"", 18392)
#line 438 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                                           , Tuple.Create(Tuple.Create("", 18366), Tuple.Create<System.Object, System.Int32>(ViewBag.AppendRemarkPic
#line 438 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                                                  , 18366), false)
);

WriteLiteral("></el-col>\r\n                                </el-row>\r\n");


	
	#line 440 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }

	
	#line default
	#line hidden
WriteLiteral("                            ");


	
	#line 441 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                             if (TaskOrderInfo.State == TaskMoneyOrderModel.EnumState.已经评价)
                            {

	
	#line default
	#line hidden
WriteLiteral(@"                                <el-row style=""margin-top:15px"">
                                    <el-col :span=""7""><el-button type=""primary"" :loading=""submitLoading"" v-on:click=""btnFinish"" style=""width:100%"">确认完成</el-button></el-col>
                                </el-row>
");


	
	#line 444 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                
	
	#line default
	#line hidden
WriteLiteral(@"                                <el-row style=""margin-top:10px"">
                                    <el-col :span=""24""><p style=""color:#909399"">*注意：如果您不点击完成，系统会在");


	
	#line 446 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                                    Write(new TaskMoneyOrderDal().GetAutoFinishTime(TaskOrderInfo));

	
	#line default
	#line hidden
WriteLiteral("后自动确认完成</p></el-col>\r\n                                </el-row>\r\n");


	
	#line 448 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }

	
	#line default
	#line hidden
WriteLiteral("                        </el-card>\r\n                    </el-timeline-item>\r\n");


	
	#line 451 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                }
                 if (new TaskMoneyOrderDal().IsShowStep6(TaskOrderInfo.State))
                {

	
	#line default
	#line hidden
WriteLiteral("                    <el-timeline-item");

WriteAttribute("timestamp", Tuple.Create(" timestamp=\"", 19442), Tuple.Create("\"", 19481)
#line 454 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                       , Tuple.Create(Tuple.Create("", 19454), Tuple.Create<System.Object, System.Int32>(TaskOrderInfo.FinishTime
#line 454 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                                 , 19454), false)
);

WriteLiteral(" placement=\"top\">\r\n                        <el-card>\r\n                            <p>恭" +
"喜：任务已经完成！</p>\r\n                        </el-card>\r\n                    </el-ti" +
"meline-item>\r\n");


	
	#line 458 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                }
            }

	
	#line default
	#line hidden
WriteLiteral("            \r\n");



	
	#line 460 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
             if (ViewBag.Complaints != null)
            {

	
	#line default
	#line hidden
WriteLiteral("                <el-timeline-item");

WriteAttribute("timestamp", Tuple.Create(" timestamp=\"", 19802), Tuple.Create("\"", 19846)
#line 462 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                   , Tuple.Create(Tuple.Create("", 19814), Tuple.Create<System.Object, System.Int32>(complaint.BeginTime
#line 462 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                             , 19814), false)
, Tuple.Create(Tuple.Create("", 19841), Tuple.Create("产生了纠纷", 19841), true)
);

WriteLiteral(" placement=\"top\">\r\n                    <el-card>\r\n                        <el-row" +
">\r\n");


	
	#line 464 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                             if (complaint.UserId == TaskOrderInfo.AccepterId)
                            {

	
	#line default
	#line hidden
WriteLiteral("                                <span>试客您投诉了您，投诉原因是：");


	
	#line 466 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                                        Write(complaint.Content);

	
	#line default
	#line hidden
WriteLiteral("</span>\r\n");


	
	#line 467 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }
                            else
                            {

	
	#line default
	#line hidden
WriteLiteral("                                <span>您投诉了试客，投诉原因是：");


	
	#line 470 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                            Write(complaint.Content);

	
	#line default
	#line hidden
WriteLiteral("</span>\r\n");


	
	#line 471 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }

	
	#line default
	#line hidden
WriteLiteral("                        </el-row>\r\n                        <el-row style=\"marg" +
"in-top:10px\">\r\n                            <span>投诉状态：");


	
	#line 474 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                    Write(complaint.State);

	
	#line default
	#line hidden
WriteLiteral("</span>\r\n                        </el-row>\r\n");


	
	#line 476 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                         if (complaint.State != ComplaintsModel.EnumState.等待审核)
                        {

	
	#line default
	#line hidden
WriteLiteral(@"                            <el-row style=""margin-top:10px"">
                                <span>处理结果：");


	
	#line 478 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                            Write(complaint.ResultContent);

	
	#line default
	#line hidden
WriteLiteral("</span>\r\n                            </el-row>\r\n");


	
	#line 480 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            
	
	#line default
	#line hidden
WriteLiteral(@"                            <el-row style=""margin-top:10px"">
                                <span>处理说明：");


	
	#line 482 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                                            Write(complaint.Remarks);

	
	#line default
	#line hidden
WriteLiteral(@"</span>
                            </el-row>
");


	
	#line 484 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                        }

	
	#line default
	#line hidden
WriteLiteral(@"                        <el-row :gutter=""10"" style=""margin-top:10px"">
");


	
	#line 486 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                             foreach (AttachmentModel item in ViewBag.AttachmentList as IList<AttachmentModel>)
                            {

	
	#line default
	#line hidden
WriteLiteral("                                <el-col :md=\"4\" :xs=\"6\"><img class=\"preview-img\"");

WriteAttribute("src", Tuple.Create(" src=\"", 21328), Tuple.Create("\"", 21343)
#line 488 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
, Tuple.Create(Tuple.Create("", 21334), Tuple.Create<System.Object, System.Int32>(item.Url
#line default
#line hidden
, 21334), false)
);

WriteLiteral(" style=\"width:100%\" /></el-col>\r\n");


	
	#line 489 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                            }

	
	#line default
	#line hidden
WriteLiteral(@"                        </el-row>
                    </el-card>
                </el-timeline-item>
");


	
	#line 492 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
            }

	
	#line default
	#line hidden
WriteLiteral("        </el-timeline>\r\n    </el-card>\r\n</div>\r\n");


DefineSection("script", () => {

WriteLiteral("\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 21604), Tuple.Create("\"", 21640)
#line 496 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
, Tuple.Create(Tuple.Create("", 21610), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/Public/viewer.min.js")
#line default
#line hidden
, 21610), false)
);

WriteLiteral(@"></script>
    
    <script>
        $(function () {
            $('.preview-img').viewer();
        });
        var vueDetails = new Vue({
            el: ""#vueDetails"",
            data: {
                taskId: ");

#line 505 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                      Write(TaskInfo.Id);

#line default
#line hidden
WriteLiteral(",\r\n                orderId: ");

#line 506 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                    Write(TaskOrderInfo.Id);

#line default
#line hidden
WriteLiteral(",\r\n                contrastNum: ");

#line 507 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                        Write(TaskInfo.ContrastNum);

#line default
#line hidden
WriteLiteral(",\r\n                browseNum: ");

#line 508 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                      Write(TaskInfo.BrowseNum);

#line default
#line hidden
WriteLiteral(",\r\n                goodsPic:\'");

#line 509 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                     Write(TaskInfo.GoodsPic);

#line default
#line hidden
WriteLiteral("\',\r\n                contrastPic1: \'");

#line 510 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                          Write(ViewBag.Contrast1);

#line default
#line hidden
WriteLiteral("\',\r\n                contrastPic2: \'");

#line 511 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                          Write(ViewBag.Contrast2);

#line default
#line hidden
WriteLiteral("\',\r\n                contrastPic3: \'");

#line 512 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                          Write(ViewBag.Contrast3);

#line default
#line hidden
WriteLiteral("\',\r\n                browsePic1: \'");

#line 513 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                         Write(ViewBag.Browse1);

#line default
#line hidden
WriteLiteral("\',\r\n                browsePic2: \'");

#line 514 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                         Write(ViewBag.Browse2);

#line default
#line hidden
WriteLiteral("\',\r\n                browsePic3: \'");

#line 515 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                         Write(ViewBag.Browse3);

#line default
#line hidden
WriteLiteral("\',\r\n                payPic: \'");

#line 516 "..\..\Areas\Member\Views\SellTaskMoneyOrder\Details.cshtml"
                     Write(ViewBag.PayPic);

#line default
#line hidden
WriteLiteral(@"',
                submitLoading: false //下一步按钮显示等待
            },
            methods: {
                btnSend: function () {
                    var that = this;
                    $.ajax({
                        url: '/member/SellTaskMoneyOrder/OrderSend',
                        type: 'POST',
                        data: { orderId: this.orderId },
                        dataType: 'json',
                        beforeSend: function () {
                            that.submitLoading = true;
                        },
                        success: function (res) {
                            if (res.code == 0) {
                                that.$message({
                                    showClose: true, type: 'success',
                                    message: res.msg,
                                    onClose: function () {
                                        location.reload();
                                    }
                                });
                            }
                            else {
                                that.submitLoading = false;
                                that.$message.error({ message: res.msg, offset: 45 });
                            }
                        }
                    });
                },
                btnFinish: function () {
                    var that = this;
                    $.ajax({
                        url: '/member/SellTaskMoneyOrder/FinishOrder',
                        type: 'POST',
                        data: { orderId: this.orderId },
                        dataType: 'json',
                        beforeSend: function () {
                            that.submitLoading = true;
                        },
                        success: function (res) {
                            if (res.code == 0) {
                                that.$message({
                                    showClose: true, type: 'success',
                                    message: res.msg,
                                    onClose: function () {
                                        location.reload();
                                    }
                                });
                            }
                            else {
                                that.submitLoading = false;
                                that.$message.error({ message: res.msg, offset: 45 });
                            }
                        }
                    });
                },
            }
        })
    </script>

");

});

	}
}
}

#pragma warning restore 1591
