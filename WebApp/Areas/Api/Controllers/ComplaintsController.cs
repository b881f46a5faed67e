/*
 * Lets a party to a money-task order file a complaint and read it back; userId comes from
 * BaseController. MoneyOrder rejects user 0 and duplicate pending complaints. It then runs a
 * delegate through ExecWithTrans that marks the order as Complaint, inserts the complaint with the
 * order's previous state, and adds one attachment per screenshot. The delegate's TransMessage
 * becomes the JSON reply. GetInfo lets the order's publisher or accepter load the complaint by
 * channel and order, along with its attachment records.
 */
using CYMETIX.Core.Common;
using CYMETIX.Core.Extensions;
using CYMETIX.DAL;
using CYMETIX.Model;
using CYMETIX.MvcEx;
using CYMETIX.ORM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebApp.Controllers;

namespace WebApp.Areas.Api.Controllers
{
    /// <summary>
    /// 订单相关
    /// </summary>
    public class ComplaintsController : BaseController
    {
        /// <summary>
        /// 任务投诉
        /// </summary>
        /// <returns></returns>
        [FormAuthorize(Roles="Shokey,Business")]
        public JsonResult MoneyOrder()
        {
            // A userId of 0 is treated as having no valid user.
            if (userId == 0)
            {
                return Json(new { msg = "非法访问", code = 1 });
            }

            // The complaint is tied to the "MoneyTask" channel id, which also takes part in the
            // duplicate check below.
            int channelId = TaskChannelDal.GetChannelId("MoneyTask", true);
            int orderId=EKRequest.GetFormInt("orderId");

            ComplaintsDal dal = new ComplaintsDal();
            ComplaintsModel model = new ComplaintsModel();

            // Only a Wait-state complaint by this user on this order blocks a new one. Once that
            // complaint leaves Wait, the user can file again.
            if (dal.Count("where ChannelId=@ChannelId and OrderId=@OrderId and UserId=@UserId and State=@State",
                                                                            new {    ChannelId = channelId,
                                                                            OrderId = orderId,
                                                                            UserId = userId,
                                                                            State = (int)ComplaintsModel.EnumState.Wait}) > 0)
            {
                return Json(new { msg = "已经存在投诉中任务", code = 1 });     
            }

            TaskMoneyOrderDal orderDal = new TaskMoneyOrderDal();
            TaskMoneyOrderModel orderModel = orderDal.GetModel(orderId);
            if (orderModel == null)
            {
                return Json(new { msg = "非法访问!", code = 1 });
            }
           
            // The state is captured before the delegate changes it, so OrderOrgState records the
            // order's state from before Complaint.
            TaskMoneyOrderModel.EnumState orderOrgState = orderModel.State;
            var msg = dal.ExecWithTrans(trans =>
            {
                // The caller must be the order's TaskUserId or AccepterId. This is checked inside
                // the delegate before any write.
                if (orderModel.TaskUserId !=userId && orderModel.AccepterId !=userId)
                { 
                    return new TransMessage(false, "非法访问!", 1);
                }

                orderModel.State = TaskMoneyOrderModel.EnumState.Complaint;
                // The order update and the later inserts all pass the same trans.
                if (orderDal.Update(orderModel, trans)==false)
                {
                    return new TransMessage(false, "订单状态修改错误!", 1);
                }

                model.ChannelId = channelId;
                model.OrderId = orderId;
                model.UserId = userId;
                model.ComplainedUserId = EKRequest.GetFormInt("complainedUserId");
                model.OrderOrgState = (int)orderOrgState;
                model.Content = EKRequest.GetFormString("desc");
                model.BeginTime = DateTime.Now.ToDateFormat();
                model.State = ComplaintsModel.EnumState.Wait;

                // Insert returns the new complaint id, which becomes TableId for the attachments.
                // A value of 0 or less counts as failure.
                var id=dal.Insert(model,trans);
                if (id>0)
                {
                    List<AttachmentModel> AttachList = new List<AttachmentModel>();
                    string complaintsPic1 = EKRequest.GetFormString("complaintsPic1");
                    string complaintsPic2 = EKRequest.GetFormString("complaintsPic2");
                    string complaintsPic3 = EKRequest.GetFormString("complaintsPic3");
                    // This check runs after both writes inside the delegate. ExecWithTrans decides
                    // what happens to them when a false TransMessage is returned.
                    if (complaintsPic1 ==string.Empty && complaintsPic2 == string.Empty && complaintsPic3==string.Empty)
                    {
                        return new TransMessage(false, "请至少上传一张投诉截图!", 1);
                    }
                    if (complaintsPic1 != string.Empty)
                    {
                        // Each non-empty picture field adds one attachment linked to the new
                        // complaint id, so one to three rows are added.
                        AttachList.Add(dal.GetAttachModel(AttachmentOption.EnumFieldOpt.Complaint, complaintsPic1, id));
                    }
                    if (complaintsPic2 != string.Empty)
                    {
                        AttachList.Add(dal.GetAttachModel(AttachmentOption.EnumFieldOpt.Complaint, complaintsPic2, id));
                    }
                    if (complaintsPic3 != string.Empty)
                    {
                        AttachList.Add(dal.GetAttachModel(AttachmentOption.EnumFieldOpt.Complaint, complaintsPic3, id));
                    }

                    AttachmentDal AttachDal = new AttachmentDal();

                    foreach (var attach in AttachList)
                    {
                        // The first insert that returns 0 ends the delegate with code 4, which
                        // differs from the code 1 used for other failures.
                        if (AttachDal.Insert(attach, trans)==0)
                        {
                            return new TransMessage(false, "上传截图失败", 4);
                        }
                    }

                    return new TransMessage(true,"投诉成功，请等待管理员处理!",0);
                }
                else
                {
                    return new TransMessage(false, "投诉操作失败!", 1);
                }
            });

            // Code 0 in the reply means the complaint and its attachments were accepted.
            return Json(new { msg = msg.Message, code = msg.Code });
        }


        /// <summary>
        /// 获取投诉信息
        /// </summary>
        /// <returns></returns>
        public JsonResult GetInfo()
        {
            if (userId == 0)
            {
                return Json(new { msg = "非法访问", code = 1 });
            }

            int orderId = EKRequest.GetFormInt("orderId");
            string channelCallKey = EKRequest.GetFormString("channelCallKey");
            ComplaintsDal dal = new ComplaintsDal();
            // A missing order gets the same reply as a caller who is neither TaskUserId nor
            // AccepterId.
            TaskMoneyOrderModel order = new TaskMoneyOrderDal().GetModel(orderId);
            if (order == null || (order.TaskUserId != userId && order.AccepterId != userId))
            {
                return Json(new { msg = "非法访问", code = 1 });
            }

            // The channel id comes from the posted channelCallKey. The lookup filters on channel
            // and order only, not on user or State.
            ComplaintsModel model = dal.GetModel("where ChannelId=@ChannelId and OrderId=@OrderId", 
                                                                                        new { ChannelId = new TaskChannelDal().GetEnableChannelId(channelCallKey),
                                                                                        OrderId = orderId });
            IList<AttachmentModel> Attachments = new List<AttachmentModel>();

            if (model != null)
            {
                // An empty ResultContent or Remarks is shown as the pending text, and BeginTime is
                // formatted as yyyy-MM-dd HH:mm:ss.
                var data = new
                {
                    Id = model.Id,
                    Content=model.Content,
                    BeginTime=model.BeginTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    ResultContent=model.ResultContent == ""? "等待处理" :model.ResultContent,
                    Remarks=model.Remarks == ""?"等待处理" :model.Remarks
                };

                AttachmentDal AttachDal = new AttachmentDal();
                // Attachments are matched by the "CYMETIX_Complaints" table name, the complaint id
                // and the Complaint field option.
                Attachments = AttachDal.GetList("where TableOpt=@TableOpt and TableId=@TableId and FieldOpt=@FieldOpt",
                                                                                new { TableOpt="CYMETIX_Complaints" ,
                                                                                 TableId=model.Id,
                                                                                 FieldOpt=AttachmentOption.EnumFieldOpt.Complaint});
                return Json(new { msg = "success", code = 0,data = data,list= Attachments});
            }
            
            // When no complaint is found the reply still has code 0, with empty strings for data
            // and list. Clients must test data, not code.
            return Json(new { msg = "success", code = 0,data = string.Empty,list = string.Empty});
        }
    }
}
