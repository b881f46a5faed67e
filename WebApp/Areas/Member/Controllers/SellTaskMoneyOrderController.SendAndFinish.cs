/*
 * Ships and finishes task orders for the merchant, and holds the data-access objects that the
 * other parts of this controller use. OrderSend and FinishOrder each pass orderId and userId to a
 * TaskMoneyOrderDal call. They then turn the returned TransMessage into a code and message.
 */
using CYMETIX.DAL;
using CYMETIX.MvcEx;
using CYMETIX.Core;
using CYMETIX.Model;
using CYMETIX.ORM;
using System;
using System.Web;
using System.Web.Mvc;
namespace WebApp.Areas.Member.Controllers
{
    public partial class SellTaskMoneyOrderController : BaseController
    {
        
        /// <summary>
        /// These objects are created with each controller instance and are used by actions in every
        /// part of this partial class.
        /// </summary>
        TaskMoneyOrderDal taskOrderDal = new TaskMoneyOrderDal();
        TaskMoneyDal taskDal = new TaskMoneyDal();
        BuyAccountDal accountDal = new BuyAccountDal();

        TaskPlatformDal platformDal = new TaskPlatformDal();
        TaskKeyWordDal keyWordDal = new TaskKeyWordDal();

        TaskChannelDal channelDal = new TaskChannelDal();
        ShopAccountDal shopDal = new ShopAccountDal();






        public JsonResult OrderSend(Int32? orderId)
        {
            // Without an orderId nothing is called, and the default message is built as
            // successful, so its Code and text are returned.
            TransMessage transMsg = new TransMessage(true, "暂无可发货的订单");
            if (orderId.HasValue)
                transMsg = new TaskMoneyOrderDal().Send(orderId.Value, userId);
         

            // Any failed result is reported as code 1 with the DAL's message.
            if (!transMsg.IsSuccess)
            {
                return Json(new { code = 1, msg = transMsg.Message });
            }

            return Json(new { code = transMsg.Code, msg = transMsg.Message });




        }

        public JsonResult FinishOrder(Int32? orderId)
        {
            TransMessage transMsg = new TransMessage(true, "暂无可完成的订单");
            if (orderId.HasValue)
                transMsg = new TaskMoneyOrderDal().Finish(orderId.Value,userId);


            if (!transMsg.IsSuccess)
            {
                return Json(new { code = 1, msg = transMsg.Message });
            }

            return Json(new { code = transMsg.Code, msg = transMsg.Message });




        }


    }
}
