/*
 * Seller-facing JSON actions for paid tasks. Each one reads form fields through EKRequest, loads
 * the task by id and refuses to act unless the task's UserId equals the inherited userId. Actions
 * that change state check TaskMoneyModel.EnumState before writing. They then either set State and
 * call Update, or hand off to a DAL method whose TransMessage code and message are passed straight
 * back. Every response carries a numeric code, where 0 means success, and a msg; GetDetails also
 * adds data, and GetShareLinkPic adds a share URL and a base64 PNG. Each call creates its own DAL
 * instances, and the actions share nothing beyond userId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using CYMETIX.Core;
using CYMETIX.Core.Common;
using CYMETIX.Core.Extensions;
using CYMETIX.Model;
using CYMETIX.ORM;
using CYMETIX.DAL;
using CYMETIX.MvcEx;
using System.IO;


namespace WebApp.Areas.Member.Controllers
{
    /// <summary>
    /// 卖家发布佣金任务管理控制器
    /// </summary>
    public partial class SellTaskMoneyController : BaseController
    {

        #region  //编辑备注标识

        /// <summary>
        /// 编辑备注标识
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public JsonResult EditTaskRemark()
        {
            var taskId = EKRequest.GetFormInt("taskId", 0); //任务Id
            var taskRemarkFlag = EKRequest.GetFormInt("taskRemarkFlag"); //备注旗标
            var taskRemark = EKRequest.GetFormString("taskRemark"); //备注 

            // Flags 0 through 5 inclusive are accepted; a value such as 6 or -1 is rejected before
            // any database access.
            if (taskRemarkFlag < 0 || taskRemarkFlag > 5)
            {
                return Json(new { code = 1, msg = "旗标选择错误" });
            }

            // Length is measured after trimming, so an all-space remark counts as empty. The
            // untrimmed text is what gets saved, so 100 characters plus surrounding spaces still
            // pass.
            if (taskRemark.Trim().Length <= 0 || taskRemark.Trim().Length > 100)
            {
                return Json(new { code = 2, msg = "备注长度超出限制" });
            }

            var dal = new TaskMoneyDal();
            // Ownership is enforced inside the query, so a missing task and another seller's task
            // give the caller the same code 3.
            var moneyTask = dal.GetModel("where Id=@Id and UserId=@UserId", new { Id = taskId, UserId = userId });
            if (moneyTask == null)
            {
                return Json(new { code = 3, msg = "备注编辑失败" });
            }

            // Only these two fields change; Update writes the rest of the loaded row back as it
            // was read.
            moneyTask.TaskRemarkFlag = taskRemarkFlag;
            moneyTask.TaskRemark = taskRemark;
            if (dal.Update(moneyTask))
            {
                return Json(new { code = 0, msg = "编辑成功" });
            }
            // Code 1 is also used for the flag-range error, so callers can only tell the two apart
            // by msg.
            return Json(new { code = 1, msg = "编辑失败" });
        }

        #endregion

        #region //任务追投

        /// <summary>
        /// 追加红包
        /// </summary>
        /// <returns></returns>
        public JsonResult AddAppendMoney()
        {
            var taskId = EKRequest.GetFormInt("taskId", 0);
            var money = EKRequest.GetFormDecimal("money", 0);
            // Zero and negative amounts are rejected here, so only a positive top-up reaches the
            // DAL.
            if (money <= 0)
            {
                return Json(new { code = 1, msg = "金额错误" });
            }

            var dal = new TaskMoneyDal();
            // Unlike EditTaskRemark, the task is fetched by Id alone and ownership is compared
            // afterwards. A foreign task gets code 4, the same code later used for a state
            // rejection.
            var moneyTask = dal.GetModel("where Id=@Id ", new { Id = taskId });
            if (moneyTask == null)
            {
                return Json(new { code = 3, msg = "获取任务失败" });
            }

            if (moneyTask.UserId != userId)
            {
                return Json(new { code = 4, msg = "获取任务失败" });
            }

            // A top-up is allowed only while the task is listed, in continued bounty or paused;
            // every other state is refused.
            if (moneyTask.State != TaskMoneyModel.EnumState.已上架 && moneyTask.State != TaskMoneyModel.EnumState.继续赏金中 && moneyTask.State != TaskMoneyModel.EnumState.已暂停)
            {
                return Json(new { code = 4, msg = "当前任务状态禁止追加红包" });
            }

            // The DAL performs the top-up, and its Code and Message are forwarded unchanged.
            var transMessage = dal.AddAppendMoney(moneyTask.Id, money);
            return Json(new { code = transMessage.Code, msg = transMessage.Message });
        }

        #endregion

        #region //取消 暂停 恢复 一键发货 预览任务详情

        /// <summary>
        /// 取消
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult CancelTask()
        {
            var id = EKRequest.GetFormInt("taskId");
            var dal = new TaskMoneyDal();
            var task = dal.GetModel(id);
            if (task == null)
            {
                return Json(new { code = 1, msg = "取消失败" });
            }

            if (this.userId != task.UserId)
            {
                return Json(new { code = 2, msg = "非法提交" });
            }

            //取消为已上架的
            if (task.State == TaskMoneyModel.EnumState.已上架)
            {
                // The DAL receives only the id, so the state check above is the only guard this
                // action applies before cancelling.
                var transMessage = dal.Cancel(task.Id);
                return Json(new { code = transMessage.Code, msg = transMessage.Message });
            }
            else
            {
                // A paused task also lands here, so it cannot be cancelled until it is resumed.
                return Json(new { code = 4, msg = "操作失败" });
            }
        }

        /// <summary>
        /// 暂停
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult PauseTask()
        {
            var id = EKRequest.GetFormInt("taskId");
            var dal = new TaskMoneyDal();
            var task = dal.GetModel(id);
            if (task == null)
            {
                return Json(new { code = 1, msg = "暂停失败" });
            }

            if (this.userId != task.UserId)
            {
                return Json(new { code = 2, msg = "非法提交" });
            }

            // Pausing is only a listed-to-paused transition; a task that is already paused gets
            // code 4 rather than a second success.
            if (task.State == TaskMoneyModel.EnumState.已上架)
            {
                task.State = TaskMoneyModel.EnumState.已暂停;
                // Update writes the whole loaded model, so the only change it persists is the new
                // State.
                if (!dal.Update(task))
                {
                    return Json(new { code = 1, msg = "操作失败" });
                }

                return Json(new { code = 0, msg = "操作成功" });
            }
            else
            {
                return Json(new { code = 4, msg = "操作失败" });
            }
        }

        /// <summary>
        /// 恢复
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult RecoverTask()
        {
            var id = EKRequest.GetFormInt("taskId");
            var dal = new TaskMoneyDal();
            var task = dal.GetModel(id);
            if (task == null)
            {
                return Json(new { code = 1, msg = "暂停失败" });
            }

            if (this.userId != task.UserId)
            {
                return Json(new { code = 2, msg = "非法提交" });
            }

            // Resuming is the exact inverse of PauseTask: only a paused task returns to listed,
            // the one state CancelTask accepts.
            if (task.State == TaskMoneyModel.EnumState.已暂停)
            {
                task.State = TaskMoneyModel.EnumState.已上架;
                if (!dal.Update(task))
                {
                    return Json(new { code = 1, msg = "操作失败" });
                }

                return Json(new { code = 0, msg = "操作成功" });
            }
            else
            {
                return Json(new { code = 4, msg = "操作失败" });
            }
        }

        /// <summary>
        /// 一键发货
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public JsonResult OneKeySend()
        {
            var taskId = EKRequest.GetFormInt("taskId");
            var task = new TaskMoneyDal().GetModel(taskId);
            if (task == null)
            {
                return Json(new { code=1,msg= "读取任务失败" });
            }

            if (task.UserId != userId)
            {
                return Json(new { code = 2, msg = "非法操作" });
            }

            var orderDal = new TaskMoneyOrderDal();
            // Only orders in the deposit-paid state for this task and this seller are selected.
            // The TaskUserId filter scopes the query to the seller as well as the ownership check
            // above.
            var orderList = orderDal.GetList("where State=@State and TaskId=@taskId and TaskUserId=@TaskUserId", new { State = TaskMoneyOrderModel.EnumState.已定金, taskId = taskId,TaskUserId=userId });
            if (orderList.Count==0)
            {
                return Json(new { code=3,msg="暂无可发货的订单"});
            }

            // The non-empty check above guarantees that the loop replaces this placeholder, so the
            // final response is the last order's Send result.
            var transMessage = new TransMessage(true, "暂无可发货的订单");
            foreach (var model in orderList)
            {
                // Orders are shipped one at a time, each with a fresh DAL. The loop stops at the
                // first failure and reports it, and orders sent before that point stay sent. For
                // example, with three orders where the second fails, the first is shipped and the
                // third is never attempted.
                transMessage = new TaskMoneyOrderDal().Send(model.Id, userId);
                if (!transMessage.IsSuccess)
                {
                    return Json(new { code = transMessage.Code, msg = transMessage.Message });
                }
            }

            return Json(new { code = transMessage.Code, msg = transMessage.Message });
        }

        /// <summary>
        /// 获取明细
        /// </summary>
        /// <returns></returns>
        public JsonResult GetDetails()
        {
            var taskId = EKRequest.GetFormInt("taskId", 0); //任务ID
            // Missing and non-positive ids are both rejected before any lookup.
            if (taskId <= 0)
            {
                return Json(new { code = 1, msg = "参数错误" });
            }

            var taskMoneyDal = new TaskMoneyDal();
            var task = taskMoneyDal.GetModel(taskId);
            // A missing task and a foreign task share code 2, so the response does not show which
            // case applied.
            if (task == null || task.UserId != userId)
            {
                return Json(new { code = 2, msg = "获取任务错误" });
            }

            #region //组装任务列表信息

            var platform = new TaskPlatformDal().GetModel(task.PlatformId);

            // Enums are sent as their names, and unset optional limits (express, buyer level, sex,
            // age, area) are sent as the string "0". The buyer-level number is read as a Taobao
            // level when the platform call key is "TaoBao" and as a JD level otherwise. The same
            // stored value can therefore print different names.
            var data = new
            {
                Id = task.Id,
                PlatformId = task.PlatformId,
                PlatName = platform.Name,
                OrderTerminal = task.OrderTerminal.ToString(),
                State = task.State.ToString(),
                GoodsName = task.GoodsName,
                GoodsPic = task.GoodsPic,
                GoodsUrl = task.GoodsUrl,
                GoodsSku = task.GoodsSku,
                UnitPrice = task.UnitPrice,
                TaskCount = task.TaskCount,
                StockCount = task.StockCount,
                Express = task.ExpressCode > 0 ? new ExpressDal().GetExpressName(task.ExpressCode) : "0",//物流
                EnterShopType = task.EnterShopType.ToString(),
                TaoPwd = task.TaoPwd,
                OrCodePic = task.OrCodePic,
                RemarkType = task.RemarkType.ToString(),
                AppendRemarkType = task.AppendRemarkType.ToString(),
                ContrastNum = task.ContrastNum,
                BrowseNum = task.BrowseNum,
                DelayBuyDay = task.DelayBuyDay,
                LimitBuyLevel = task.LimitBuyLevel > 0 ? (TaskPlatformDal.GetPlatformCallKey(task.PlatformId) == "TaoBao" ? ((BuyAccountModel.EnumTbAccountLevel)task.LimitBuyLevel).ToString() : ((BuyAccountModel.EnumJdAccountLevel)task.LimitBuyLevel).ToString()) : "0",//购号等级
                LimitCollectShop = task.LimitCollectShop,
                LimitCollectGoods = task.LimitCollectGoods,
                LimitChat = task.LimitChat,
                LimitAuditAccount = task.LimitAuditAccount,
                LimitSex = task.LimitSex > 0 ? ((BuyAccountModel.EnumSex)task.LimitSex).ToString() : "0",
                LimitAge = task.LimitAge > 0 ? ((BuyAccountModel.EnumAges)task.LimitAge).GetDescription() : "0",
                LimitArea = task.LimitArea == "" ? "0" : task.LimitArea,
                LimitPutOn = task.LimitPutOn,
                TaskTip = task.TaskTip,
                TaskRemark = task.TaskRemark,
                CreateTime = task.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"),
            };
            #endregion

            #region //组装关键词列表
            var keywords = new List<object>();
            // Every child lookup below filters by TaskId together with this MoneyTask channel id.
            var dalChannelId = TaskChannelDal.GetChannelId("MoneyTask");
            // Keywords apply only to the three search-based entry types; for any other entry type
            // the list stays empty.
            if (task.EnterShopType == TaskMoneyModel.EnumEnterShopType.直接搜索
                || task.EnterShopType == TaskMoneyModel.EnumEnterShopType.从百度搜
                || task.EnterShopType == TaskMoneyModel.EnumEnterShopType.从淘宝搜)
            {
                // Rows are grouped on keyword and description joined, and each group yields one
                // entry with its count. For example, rows (shoe, red), (shoe, red), (shoe, blue)
                // give shoe/red with Num 2 and shoe/blue with Num 1.
                var tmpKeywords =
                    new TaskKeyWordDal().GetList(new { TaskId = task.Id, ChannelId = dalChannelId })
                        .GroupBy(k => k.KeyWord + k.Describe).ToList();
                keywords =
                    tmpKeywords.Select(
                        g => new { KeyWord = g.First().KeyWord, Describe = g.First().Describe, Num = g.Count() })
                        .ToList<object>();
            }
            #endregion

            #region //组装主图评价
            var remarks = new List<object>();
            // Image reviews are listed when the review type is image review or both. OptionType 1
            // selects first reviews here, while 2 selects follow-up reviews from the same DAL
            // below.
            if (task.RemarkType == TaskMoneyModel.EnumRemarkType.主图评价 ||
                task.RemarkType == TaskMoneyModel.EnumRemarkType.两者要求)
            {
                remarks = new TaskRemarkDal().GetList(new { TaskId = task.Id, ChannelId = dalChannelId, OptionType = 1 }).Select(m => new
                {
                    Remark = m.Remark,
                    Pic1 = m.Pic1,
                    Pic2 = m.Pic2,
                    Pic3 = m.Pic3,
                    Pic4 = m.Pic4,
                    Pic5 = m.Pic5,
                }).ToList<object>();
            }
            #endregion

            #region //组装追评
            var appendRemarks = new List<object>();
            // Follow-up reviews are gated by AppendRemarkType, independently of the first-review
            // setting.
            if (task.AppendRemarkType == TaskMoneyModel.EnumRemarkType.主图评价 ||
                task.AppendRemarkType == TaskMoneyModel.EnumRemarkType.两者要求)
            {
                appendRemarks = new TaskRemarkDal().GetList(new { TaskId = task.Id, ChannelId = dalChannelId, OptionType = 2 })
                    .Select(m => new
                    {
                        Remark = m.Remark,
                        Pic1 = m.Pic1,
                        Pic2 = m.Pic2,
                        Pic3 = m.Pic3,
                        Pic4 = m.Pic4,
                        Pic5 = m.Pic5,
                    }).ToList<object>();
            }
            #endregion

            #region //组装上架时段
            var putontimes = new List<object>();
            if (task.LimitPutOn == 1) //限制上架时段
            {
                // Slots are grouped by exact timestamp and counted, so two rows at the same time
                // show as one entry with Num 2.
                putontimes = new TaskPutOnDal().GetList(new { TaskId = task.Id, ChannelId = dalChannelId }).GroupBy(k => k.PutTime).ToList().
                           Select(m => new
                           {
                               PutTime = m.First().PutTime.ToString("yyyy-MM-dd HH:mm:ss"),
                               Num = m.Count(),
                           }).ToList<object>();
            }

            #endregion

            #region //组装佣金详细
            var moneyCountDetails = new List<object>();
            var costs =
                new TaskCostDal().GetList(new
                {
                    TaskId = task.Id,
                    ChannelId = dalChannelId
                });
            // Each cost row is echoed with its remark, amount and time, and then two summary rows
            // are appended.
            moneyCountDetails = costs.Select(s => new
            {
                Remark = s.Remark,
                Money = s.Money,
                CreateTime = s.CreateTime.ToString("yyyy-MM-dd HH:mm:ss")
            }).ToList<object>();

            // Example: cost rows of 5 and 2.5 give a per-task total of 7.5, and with TaskCount 10
            // the grand-total row shows 75. That row's CreateTime field carries the formula text
            // instead of a time. With no cost rows, both summary rows show 0.
            var sum = costs.Sum(c => c.Money);
            moneyCountDetails.Add(new
            {
                Remark = "合计",
                Money = sum,
                CreateTime = ""
            });

            moneyCountDetails.Add(new
            {
                Remark = "总计",
                Money = sum * task.TaskCount,
                CreateTime = "注：合计(" + sum + ")X任务数量(" + task.TaskCount + ")"
            });
            #endregion

            // Lists whose condition did not apply are sent as empty arrays, so the client always
            // receives every key.
            return Json(new
            {
                code = 0,
                msg = "success",
                data = new
                {
                    taskData = data,
                    keyWordList = keywords,
                    remarkList = remarks,
                    appendRemarkList = appendRemarks,
                    limitPutOnList = putontimes,
                    costList = moneyCountDetails,
                }
            });
        }

        #endregion
        
        #region //生成任务分享长链接和二维码图片
        [HttpPost]
        public JsonResult GetShareLinkPic()
        {
            // Only 0 is rejected here; a negative id passes this check and goes on to the lookup.
            var id = EKRequest.GetFormInt("id", 0); //ID
            if (id == 0)
            {
                return Json(new { code = 1, msg = "参数错误" });
            }

            var dal = new TaskMoneyDal();
            var task = dal.GetModel(id);
            if (task == null || task.UserId != userId)
            {
                return Json(new { code = 2, msg = "参数错误" });
            }

            // Sharing is switched on per platform and channel through system config, and a value
            // of 0 turns it off.
            var isEnabled = SysConfigsStatic.ConfigValue("task_share_enable", task.PlatformId, dal.ChannelId).ToInt();
            if (isEnabled == 0)
            {
                return Json(new { code = 3, msg = "配置未启用" });
            }

            // The link always uses http, takes the host and port from the current request and
            // points at the mobile details page.
            var shareUrl = "http://" + Request.Url.Authority + "/Wap/TaskMoney/Details?id=" + task.Id;

            // Error correction level M is used, and the matrix is rendered at 9 pixels per module
            // with a two-module quiet zone. Image width is therefore (modules + 4) × 9, so 25
            // modules give 261 pixels.
            var encoder = new Gma.QrCodeNet.Encoding.QrEncoder(Gma.QrCodeNet.Encoding.ErrorCorrectionLevel.M);
            Gma.QrCodeNet.Encoding.QrCode qrCode;
            encoder.TryEncode(shareUrl, out qrCode);
            var renderer = new Gma.QrCodeNet.Encoding.Windows.Render.GraphicsRenderer(new Gma.QrCodeNet.Encoding.Windows.Render.FixedModuleSize(9, Gma.QrCodeNet.Encoding.Windows.Render.QuietZoneModules.Two));
            MemoryStream shareCodeStream = new MemoryStream();
            renderer.WriteToStream(qrCode.Matrix, System.Drawing.Imaging.ImageFormat.Png, shareCodeStream);

            // The PNG bytes are returned as base64 alongside the link, so the client can show the
            // image without a second request.
            var shareCodeBase64 = Convert.ToBase64String(shareCodeStream.ToArray());
            return Json(new { code = 0, msg = "完成" , shareUrl= shareUrl,rwmBase64Src= shareCodeBase64 });
        }
        #endregion        
    }
}
