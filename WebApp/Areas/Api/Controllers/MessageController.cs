/*
 * Serves the signed-in user's message inbox as JSON. GetList turns query-string filters and a sort
 * choice into a parameter dictionary and sort clause, pages through MessageDal, and converts the
 * numeric state and type values to enum names. AllRead marks messages read, either the posted
 * comma-separated ids one by one or all of the user's unread messages in one statement. Every
 * query is limited by the base controller's userId.
 */
using CYMETIX.DAL;
using WebApp.Controllers;
using CYMETIX.Model;
using CYMETIX.MvcEx;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using CYMETIX.Core.Common;

namespace WebApp.Areas.Api.Controllers
{
    public class MessageController : BaseController
    {
        // GET: Api/Message/GetList
        [FormAuthorize(Roles = "Shokey")]
        public JsonResult GetList()
        {
            MessageDal cDal = new MessageDal();
            var sortField = "Id desc";//排序类型
            var sortableFields = new[] { "Id", "State", "MsgType", "Content", "DateTime" };
            // Only a listed column name, matched ignoring case, reaches the sort string; any other
            // value keeps "Id desc".
            if (!string.IsNullOrEmpty(Request.QueryString["field"]) && sortableFields.Contains(Request.QueryString["field"], StringComparer.OrdinalIgnoreCase))
            {
                // For example, field=State&order=ascending gives "State asc", and any other order
                // value gives desc.
                sortField = $"{Request.QueryString["field"]} {(Request.QueryString["order"] == "ascending" ? "asc" : "desc")}";
            }
            var parms = new Dictionary<string, string>();
            // UserId is always added, so the list never includes other users' messages.
            parms.Add("UserId", userId.ToString());
            if (!string.IsNullOrEmpty(Request.QueryString["MsgType"]))
            {
                parms.Add("MsgType", EKRequest.GetQueryString("MsgType"));
            }
            if (!string.IsNullOrEmpty(Request["State"]))
            {
                parms.Add("State", EKRequest.GetQueryString("State"));
            }
            if (!string.IsNullOrEmpty(Request["Start"]))
            {
                parms.Add("Start", EKRequest.GetQueryString("Start"));
            }
            if (!string.IsNullOrEmpty(Request["End"]))
            {
                parms.Add("End", EKRequest.GetQueryString("End"));
            }
            var recordCount = 0;
            // Page defaults to 1 and limit to 10; recordCount receives the total number of
            // matching rows for paging.
            var data = cDal.GetListPage(EKRequest.GetQueryInt("page", 1), EKRequest.GetQueryInt("limit", 10), parms, sortField, out recordCount);
            // A number with no matching enum member prints as its digits.
            var items = data.Select(x => new { x.Id, State = ((MessageModel.EnumState)x.State).ToString(), MsgType = ((MessageModel.EnumMsgType)x.MsgType).ToString(), x.Content, DateTime = x.DateTime.ToString("yyyy-MM-dd HH:mm:ss") }).ToList();
            return Json(new { code = 0, msg = "加载完成", count = recordCount, list = items }, JsonRequestBehavior.AllowGet);
        }

        // POST: Api/Message/AllRead
        [FormAuthorize(Roles = "Shokey")]
        [HttpPost]
        public JsonResult AllRead()
        {
            var cDal = new MessageDal();
            var ids = EKRequest.GetFormString("ids");
            if (!string.IsNullOrWhiteSpace(ids))
            {
                var idArr = ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < idArr.Length; i++)
                {
                    // Matching on UserId as well makes ids of other users' messages return null,
                    // so they are skipped; a non-numeric id makes Convert.ToInt32 throw.
                    var model = cDal.GetModel("where Id=@Id and UserId=@UserId", new { Id = Convert.ToInt32(idArr[i]), UserId = userId });
                    if (model != null && model.State == MessageModel.EnumState.UnRead)
                    {
                        model.State = MessageModel.EnumState.Read;
                        cDal.Update(model);
                    }
                }
            }
            else
            {
                // With no ids posted, one statement marks every unread message of the user as
                // read.
                cDal.Execute("UPDATE CYMETIX_Message SET State = @Rstate WHERE UserId=@UserId and State=@State", new { Rstate = MessageModel.EnumState.Read, UserId = userId, State = MessageModel.EnumState.UnRead });
            }
            // The reply is the same whether or not any row changed.
            return Json(new { code = 0, msg = "success" }, JsonRequestBehavior.AllowGet);
        }
    }
}
