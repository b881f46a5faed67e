/*
 * Shows one advance-payment order to the merchant whose task it belongs to. Details loads the
 * order and checks that its TaskUserId is the current user. It then loads the task, buyer account,
 * platform and shop, and throws a CymetixException with its own code when any of them is missing.
 * Based on the task's settings it adds the order's keyword, express option, review and append
 * review, then the order's screenshot URLs and any complaint with its evidence files, all passed
 * to the view through ViewBag.
 */
using System.Web;
using System.Web.Mvc;
using CYMETIX.ORM;
using CYMETIX.Core;
using CYMETIX.Model;
using CYMETIX.DAL;
using CYMETIX.MvcEx;

namespace WebApp.Areas.Member.Controllers
{
    public partial class SellTaskMoneyOrderController : BaseController
    {
        public ActionResult Details(int? orderId)
        {
            // A null orderId compares as false here, so both a missing id and a non-positive id
            // fall through to the code-8 exception at the end.
            if (orderId > 0)
            {
                var taskOrderInfo = taskOrderDal.GetModel(orderId.Value);
                // An order that exists but belongs to another merchant's task raises the same
                // code-1 "order not found" error as a missing one, so the response does not show
                // which case it was.
                if (taskOrderInfo == null || taskOrderInfo.TaskUserId != userId)
                {
                    throw new CymetixException(1, "找到目标商品任务流程错误，错误原因：订单不存在");
                }

                var taskInfo = taskDal.GetModel(taskOrderInfo.TaskId);
                if (taskInfo == null)
                {
                    throw new CymetixException(2, "找到目标商品任务流程错误，错误原因：任务不存在");
                }

                var accountInfo = accountDal.GetModel(taskOrderInfo.AccountId);
                if (accountInfo == null)
                {
                    throw new CymetixException(3, "找到目标商品任务流程错误，错误原因：买号不存在");
                }

                var platformInfo = platformDal.GetModel(taskInfo.PlatformId);
                if (platformInfo == null)
                {
                    throw new CymetixException(4, "找到目标商品任务流程错误，错误原因：平台不存在");
                }

                var shopInfo = shopDal.GetModel(taskInfo.ShopId);
                if (shopInfo == null)
                {
                    throw new CymetixException(5, "找到目标商品任务流程错误，错误原因：店铺不存在");
                }

                // Keyword, remark and complaint rows are keyed by channel as well as order, so
                // this channel id must be the MoneyTask one used when they were stored.
                var channelId = TaskChannelDal.GetChannelId("MoneyTask", true);
                var keyWordInfo = new TaskKeyWordModel();
                // Only these three entry types store a per-order keyword; for the others the view
                // receives an empty TaskKeyWordModel rather than null.
                if (taskInfo.EnterShopType == TaskMoneyModel.EnumEnterShopType.RandomKeyWord || taskInfo.EnterShopType == TaskMoneyModel.EnumEnterShopType.AssignKeyWord || taskInfo.EnterShopType == TaskMoneyModel.EnumEnterShopType.DirectLinkl)
                {
                    keyWordInfo = keyWordDal.GetModel("where ChannelId=@ChannelId and TaskId=@TaskId and OrderId=@OrderId", new
                    {
                        ChannelId = channelId,
                        TaskId = taskInfo.Id,
                        OrderId = orderId
                    });
                }

                var expressInfo = new ExpressModel();
                if (taskInfo.ExpressCode > 0)
                {
                    var express = new ExpressDal();
                    // Unlike task creation, this lookup matches on Code alone, without state or
                    // platform, so an express option hidden after the task was created still
                    // resolves.
                    expressInfo = express.GetModel("where Code = @Code", new
                    {
                        Code = taskInfo.ExpressCode
                    });

                    if (expressInfo == null)
                    {
                        throw new CymetixException(7, "找到目标商品任务流程错误，错误原因：快递不存在");
                    }
                }

                var remarkDal = new TaskRemarkDal();
                var remarkInfo = new TaskRemarkModel();
                var appendRemarkInfo = new TaskRemarkModel();
                // Any remark type other than Interdict has a stored row per order; a task set to
                // Interdict leaves an empty TaskRemarkModel for the view.
                if (taskInfo.RemarkType != TaskMoneyModel.EnumRemarkType.Interdict)
                {
                    remarkInfo = remarkDal.GetModel("where ChannelId=@ChannelId and OrderId=@OrderId and OptionType=@OptionType", new
                    {
                        ChannelId = channelId,
                        OrderId = orderId,
                        OptionType = TaskRemarkModel.EnumOptionType.Normal
                    });
                }

                if (taskInfo.AppendRemarkType != TaskMoneyModel.EnumRemarkType.Interdict)
                {
                    appendRemarkInfo = remarkDal.GetModel("where ChannelId=@ChannelId and OrderId=@OrderId and OptionType=@OptionType",
                        new
                        {
                            ChannelId = channelId,
                            OrderId = orderId,
                            OptionType = TaskRemarkModel.EnumOptionType.Append
                        });
                }

                ViewBag.TaskOrderInfo = taskOrderInfo;
                ViewBag.TaskInfo = taskInfo;
                ViewBag.BuyAccountInfo = accountInfo;
                ViewBag.PlatformInfo = platformInfo;
                ViewBag.KeyWordInfo = keyWordInfo;
                ViewBag.ShopInfo = shopInfo;
                ViewBag.ExpressInfo = expressInfo;
                ViewBag.RemarkInfo = remarkInfo;
                ViewBag.AppendRemarkInfo = appendRemarkInfo;

                var attachmentDal = new AttachmentDal();
                // Each screenshot is fetched by the order table name, the order id and a field
                // option, one call per slot: three contrast shots, three browse shots, then
                // payment, review, append review and the two collect screenshots.
                ViewBag.Contrast1 = attachmentDal.GetUrl("CYMETIX_TaskMoneyOrder", orderId.Value, AttachmentOption.EnumFieldOpt.ContrastPic1);
                ViewBag.Contrast2 = attachmentDal.GetUrl("CYMETIX_TaskMoneyOrder", orderId.Value, AttachmentOption.EnumFieldOpt.ContrastPic2);
                ViewBag.Contrast3 = attachmentDal.GetUrl("CYMETIX_TaskMoneyOrder", orderId.Value, AttachmentOption.EnumFieldOpt.ContrastPic3);
                ViewBag.Browse1 = attachmentDal.GetUrl("CYMETIX_TaskMoneyOrder", orderId.Value, AttachmentOption.EnumFieldOpt.BrowsePic1);
                ViewBag.Browse2 = attachmentDal.GetUrl("CYMETIX_TaskMoneyOrder", orderId.Value, AttachmentOption.EnumFieldOpt.BrowsePic2);
                ViewBag.Browse3 = attachmentDal.GetUrl("CYMETIX_TaskMoneyOrder", orderId.Value, AttachmentOption.EnumFieldOpt.BrowsePic3);
                ViewBag.PayPic = attachmentDal.GetUrl("CYMETIX_TaskMoneyOrder", orderId.Value, AttachmentOption.EnumFieldOpt.PayPic);
                ViewBag.RemarkPic = attachmentDal.GetUrl("CYMETIX_TaskMoneyOrder", orderId.Value, AttachmentOption.EnumFieldOpt.RemarkPic);
                ViewBag.AppendRemarkPic = attachmentDal.GetUrl("CYMETIX_TaskMoneyOrder", orderId.Value, AttachmentOption.EnumFieldOpt.AppendRemarkPic);
                ViewBag.CollectGoodsPic = attachmentDal.GetUrl("CYMETIX_TaskMoneyOrder", orderId.Value, AttachmentOption.EnumFieldOpt.CollectGoodsPic);
                ViewBag.CollectShopPic = attachmentDal.GetUrl("CYMETIX_TaskMoneyOrder", orderId.Value, AttachmentOption.EnumFieldOpt.CollectShopPic);
                // At most one complaint is read per order and channel.
                var complaints = new ComplaintsDal().GetModel("where ChannelId=@ChannelId and OrderId=@OrderId",
                    new
                    {
                        ChannelId = channelId,
                        OrderId = taskOrderInfo.Id
                    });
                // Evidence attachments are looked up only when a complaint exists, so
                // ViewBag.Complaints and ViewBag.AttachmentList are either both set or both left
                // unset.
                if (complaints != null)
                {
                    ViewBag.Complaints = complaints;
                    ViewBag.AttachmentList = attachmentDal.GetList("where TableOpt=@TableOpt and TableId=@TableId and FieldOpt=@FieldOpt",
                        new
                        {
                            TableOpt = "CYMETIX_Complaints",
                            TableId = complaints.Id,
                            FieldOpt = AttachmentOption.EnumFieldOpt.Evidence
                        });
                }

                return View();
            }

            throw new CymetixException(8, "找到目标商品任务流程错误，错误原因：订单编号参数错误");
        }
    }
}
