/*
 * Builds and checks a merchant's advance-payment task from a posted form. GetModel copies the
 * posted fields into a new TaskMoneyModel and fills the four caller-supplied lists (keywords,
 * reviews, append reviews, put-on times) from JSON arrays in the form. ValidModel then checks the
 * model against the database and checks the list counts against TaskCount. The two must be called
 * in that order with the same list instances, because validation reads what GetModel added.
 * GetShopList separately returns the current user's normal-state shops on one platform as JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using CYMETIX.Core.Common;
using Gma.QrCodeNet.Encoding;
using Gma.QrCodeNet.Encoding.Windows.Render;
using System.Data;
using System.Data.SqlClient;
using CYMETIX.DAL;
using CYMETIX.Model;
using CYMETIX.MvcEx;
using Newtonsoft.Json;
using Aliyun.OSS;
using System.Drawing.Imaging;

namespace WebApp.Areas.Member.Controllers
{
    /// <summary>
    /// 任务管理
    /// </summary>
    public partial class SellTaskMoneyController : BaseController
    {
        #region 增加任务发单 +public TaskMoneyModel GetModel(FormCollection form, List<TaskKeyWordModel> keyWordModelList, List<TaskRemarkModel> remarkModelList, List<TaskRemarkModel> appendRemarkModelList, List<TaskPutOnModel> putOnModelList) 返回数据模型 方法+ValidModel(TaskMoneyModel model, List<TaskKeyWordModel> keyWordModelList, List<TaskRemarkModel> remarkModelList, List<TaskRemarkModel> appendRemarkModelList, List<TaskPutOnModel> putOnModelList) 验证数据 方法

        /// <summary>
        /// 获取数据模型
        /// </summary>
        /// <param name="form"></param>
        /// <param name="keyWordModelList"></param>
        /// <param name="remarkModelList"></param>
        /// <param name="appendRemarkModelList"></param>
        /// <param name="putOnModelList"></param>
        /// <returns></returns>
        public TaskMoneyModel GetModel(FormCollection form, List<TaskKeyWordModel> keyWordModelList, List<TaskRemarkModel> remarkModelList, List<TaskRemarkModel> appendRemarkModelList, List<TaskPutOnModel> putOnModelList)
        {
            var model = new TaskMoneyModel();

            // Every scalar is read through EKRequest by field name; the form parameter is only
            // used for the multi-value LimitArea field and the JSON array fields.
            model.TaskCount = EKRequest.GetFormInt("TaskCount");
            model.PlatformId = EKRequest.GetFormInt("PlatformId");
            model.OrderTerminal = (TaskMoneyModel.EnumOrderTerminal)EKRequest.GetFormInt("OrderTerminal");

            model.ShopId = EKRequest.GetFormInt("ShopId");
            model.GoodsName = EKRequest.GetFormString("GoodsName");
            model.GoodsUrl = EKRequest.GetFormString("GoodsUrl");
            model.GoodsPic = EKRequest.GetFormString("GoodsPic");
            model.GoodsSku = EKRequest.GetFormString("GoodsSku");


            model.UnitPrice = EKRequest.GetFormDecimal("UnitPrice", 0);
            model.TaskTip = EKRequest.GetFormString("TaskTip");


            model.ContrastNum = EKRequest.GetFormInt("ContrastNum");
            model.BrowseNum = EKRequest.GetFormInt("BrowseNum");
            model.DelayBuyDay = EKRequest.GetFormInt("DelayBuyDay");
            model.AppendMoney = EKRequest.GetFormDecimal("AppendMoney", 0);


            model.LimitBuyLevel = EKRequest.GetFormInt("LimitBuyLevel");
            model.LimitCollectShop = EKRequest.GetFormInt("LimitCollectShop");
            model.LimitCollectGoods = EKRequest.GetFormInt("LimitCollectGoods");
            model.LimitChat = EKRequest.GetFormInt("LimitChat");
            model.LimitAuditAccount = EKRequest.GetFormInt("LimitAuditAccount");
            model.LimitSex = EKRequest.GetFormInt("LimitSex");
            model.LimitAge = EKRequest.GetFormInt("LimitAge");
            // FormCollection joins repeated "LimitArea[]" values with commas, so several selected
            // areas arrive as one comma-separated string, and none selected gives "".
            model.LimitArea = form["LimitArea[]"] == null ? "" : form["LimitArea[]"];

            //列表条数超过任务数量即无法通过验证，无需继续生成
            int maxListCount = Math.Min(model.TaskCount, 255);

            //进店读取关键词方式
            model.EnterShopType = (TaskMoneyModel.EnumEnterShopType)EKRequest.GetFormInt("EnterShopType");
            // Only these three entry types carry keywords; for the QR-code and redeem-code types
            // the keyword list stays empty and ValidModel skips its count check.
            if (model.EnterShopType == TaskMoneyModel.EnumEnterShopType.手工输入 || model.EnterShopType == TaskMoneyModel.EnumEnterShopType.系统提示 || model.EnterShopType == TaskMoneyModel.EnumEnterShopType.搜索展示)
            {
                // Each JSON item holds a KeyWord, a Describe and a Num, and is expanded into Num
                // identical keyword rows, so the rows can later be paired one-to-one with task
                // units.
                foreach (var item in JsonConvert.DeserializeObject<List<dynamic>>(form["KeyWordsArr"]))
                {
                    int i = 0;
                    int num = Convert.ToInt32(item.Num);
                    // The cap uses <=, so the list can reach maxListCount + 1 and then stops.
                    // Example: TaskCount 3 with Nums 2 and 3 adds rows until Count is 4, and
                    // ValidModel then rejects 4 != 3. A list exactly at TaskCount is never
                    // produced by an oversized request.
                    while (i < num && keyWordModelList.Count <= maxListCount)
                    {
                        keyWordModelList.Add(
                            new TaskKeyWordModel()
                            {
                                KeyWord = item.KeyWord,
                                Describe = item.Describe
                            });
                        i++;
                    }
                }
            }
            //兑换码为二维码图片
            if (model.EnterShopType == TaskMoneyModel.EnumEnterShopType.二维码图片)
            {
                model.OrCodePic = EKRequest.GetFormString("OrCodePic");
            }
            //兑换码为淘口令评价者直接获取
            if (model.EnterShopType == TaskMoneyModel.EnumEnterShopType.兑换码)
            {
                model.TaoPwd = HttpUtility.UrlDecode(EKRequest.GetFormString("TaoPwd"));
            }

            //是否评价
            model.RemarkType = (TaskMoneyModel.EnumRemarkType)EKRequest.GetFormInt("RemarkType");
            if (model.RemarkType == TaskMoneyModel.EnumRemarkType.指定 || model.RemarkType == TaskMoneyModel.EnumRemarkType.随机)
            {
                // Review rows are not expanded by a count or capped, so the form must send exactly
                // one entry per task unit for ValidModel's count check to pass.
                foreach (var item in JsonConvert.DeserializeObject<List<TaskRemarkModel>>(form["RemarkTypesArr"]))
                {
                    // OptionType is forced to the regular-review type here, whatever the posted
                    // item held, so regular and append reviews can share one model type and one
                    // table.
                    remarkModelList.Add(
                        new TaskRemarkModel()
                        {
                            OptionType = TaskRemarkModel.EnumOptionType.常规评价,
                            Remark = item.Remark,
                            Pic1 = item.Pic1,
                            Pic2 = item.Pic2,
                            Pic3 = item.Pic3,
                            Pic4 = item.Pic4,
                            Pic5 = item.Pic5
                        });
                }
            }

            //是否追加评价
            model.AppendRemarkType = (TaskMoneyModel.EnumRemarkType)EKRequest.GetFormInt("AppendRemarkType");
            if (model.AppendRemarkType == TaskMoneyModel.EnumRemarkType.指定 || model.AppendRemarkType == TaskMoneyModel.EnumRemarkType.随机)
            {
                foreach (var item in JsonConvert.DeserializeObject<List<TaskRemarkModel>>(form["AppendRemarkTypesArr"]))
                {
                    // Same copy as the regular reviews, but tagged as an append review so the two
                    // sets stay apart once stored.
                    appendRemarkModelList.Add(
                        new TaskRemarkModel()
                        {
                            OptionType = TaskRemarkModel.EnumOptionType.追加评价,
                            Remark = item.Remark,
                            Pic1 = item.Pic1,
                            Pic2 = item.Pic2,
                            Pic3 = item.Pic3,
                            Pic4 = item.Pic4,
                            Pic5 = item.Pic5
                        });
                }
            }


            // ExpressCode is kept only when IsExpress is nonzero; a 0 makes ValidModel skip the
            // express lookup.
            int IsExpress = EKRequest.GetFormInt("IsExpress");
            //是否预约
            model.ExpressCode = IsExpress == 0 ? 0 : EKRequest.GetFormInt("ExpressCode");


            //是否限定上架
            model.LimitPutOn = EKRequest.GetFormInt("LimitPutOn");
            if (model.LimitPutOn == 1)
            {
                // Each item's PutTime is repeated Num times, under the same maxListCount + 1 cap
                // used for keywords. Convert.ToDateTime throws on an unparsable time.
                foreach (var item in JsonConvert.DeserializeObject<List<dynamic>>(form["LimitPutOnsArr"]))
                {
                    int i = 0;
                    int num = Convert.ToInt32(item.Num);
                    while (i < num && putOnModelList.Count <= maxListCount)
                    {
                        putOnModelList.Add(
                            new TaskPutOnModel()
                            {
                                PutTime = Convert.ToDateTime(item.PutTime)
                            });
                        i++;
                    }
                }

            }

            //是否保存任务模板
            model.TaskTempName = EKRequest.GetFormString("TaskTempName");
            // A non-blank template name marks the task as a template, which is what the GET Add
            // action's IsTaskTemp = 1 lookup later finds.
            if (model.TaskTempName.Trim() != "")
            {
                model.IsTaskTemp = 1;
            }


            return model;
        }

        /// <summary>
        /// 验证数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="keyWordModelList"></param>
        /// <param name="remarkModelList"></param>
        /// <param name="appendRemarkModelList"></param>
        /// <param name="putOnModelList"></param>
        /// <returns></returns>
        public dynamic ValidModel(TaskMoneyModel model, List<TaskKeyWordModel> keyWordModelList, List<TaskRemarkModel> remarkModelList, List<TaskRemarkModel> appendRemarkModelList, List<TaskPutOnModel> putOnModelList)
        {
            // Checks run in a fixed order and the first failure is returned. Callers treat any
            // Code other than 0 as a rejection and pass Code and Msg to the client.
            var platformModel = new TaskPlatformDal().GetModel("where Id=@Id and State=@State", new { Id = model.PlatformId, State = TaskPlatformModel.EnumState.显示 }, null);
            if (platformModel == null)
            {
                return new { Code = 1, Msg = "平台选择错误！" };
            }

            // The shop must belong to the current user, be in the normal state and sit on the
            // chosen platform, so a shop id from another user or platform fails here.
            var shopModel = new ShopAccountDal().GetModel("where Id=@Id and UserId=@UserId and State=@State and PlatformId=@PlatformId", new { Id = model.ShopId, UserId = userId, State = ShopAccountModel.EnumState.正常, PlatformId = model.PlatformId }, null);
            if (shopModel == null)
            {
                return new { Code = 2, Msg = "店铺选择错误！" };
            }

            if (model.UnitPrice <= 0)
            {
                return new { Code = 2, Msg = "商品单价错误！" };
            }

            // 255 matches the cap GetModel put on the list sizes, so the count checks below can
            // never be met by a truncated list.
            if (model.TaskCount <= 0 || model.TaskCount > 255)
            {
                return new { Code = 2, Msg = "任务数量错误！" };
            }

            if (model.ExpressCode > 0)
            {
                // Only checked when a code was kept; it must name a displayed express option on
                // the same platform.
                var expressModel = new ExpressDal().GetModel("where Code=@Code and State=@State and PlatformId=@PlatformId", new { Code = model.ExpressCode, State = ExpressModel.EnumState.显示, PlatformId = model.PlatformId }, null);
                if (expressModel == null)
                {
                    return new { Code = 2, Msg = "快递错误！" };
                }
            }

            // ContrastNum, BrowseNum and DelayBuyDay each accept 0 to 3 inclusive.
            if (model.ContrastNum < 0 || model.ContrastNum > 3)
            {
                return new { Code = 2, Msg = "要求货比数量错误！" };
            }
            if (model.BrowseNum < 0 || model.BrowseNum > 3)
            {
                return new { Code = 2, Msg = "店内浏览商品数量错误！" };
            }
            if (model.DelayBuyDay < 0 || model.DelayBuyDay > 3)
            {
                return new { Code = 2, Msg = "加购延时购买天数错误！" };
            }
            if (model.AppendMoney < 0)
            {
                return new { Code = 2, Msg = "追加红包错误！" };
            }

            // Each list is compared only when its feature is on. These conditions mirror the ones
            // in GetModel, so an option that collected no rows is not counted.
            if (model.EnterShopType == TaskMoneyModel.EnumEnterShopType.手工输入 || model.EnterShopType == TaskMoneyModel.EnumEnterShopType.系统提示 || model.EnterShopType == TaskMoneyModel.EnumEnterShopType.搜索展示)
            {
                if (keyWordModelList.Count != model.TaskCount)
                {
                    return new { Code = 1, Msg = "关键词总数与任务数量不同" };
                }
            }
            if (model.RemarkType == TaskMoneyModel.EnumRemarkType.指定 || model.RemarkType == TaskMoneyModel.EnumRemarkType.随机)
            {
                if (remarkModelList.Count != model.TaskCount)
                {
                    return new { Code = 1, Msg = "评价数量与任务数量不同" };
                }
            }
            if (model.AppendRemarkType == TaskMoneyModel.EnumRemarkType.指定 || model.AppendRemarkType == TaskMoneyModel.EnumRemarkType.随机)
            {
                if (appendRemarkModelList.Count != model.TaskCount)
                {
                    return new { Code = 1, Msg = "评价数量与任务数量不同" };
                }
            }
            if (model.LimitPutOn == 1)
            {
                if (putOnModelList.Count != model.TaskCount)
                {
                    return new { Code = 1, Msg = "定时任务的总数与任务数量不同" };
                }
            }
            // Code 0 is the only value the POST Add action lets through to pricing and saving.
            return new { Code = 0, Msg = "成功" };
        }
        #endregion

        #region 根据平台获取该平台下所有 可用的发单店铺账户 +[HttpPost]public JsonResult GetShopList()代理
        /// <summary>
        /// 根据平台获取该平台下所有 可用的发单店铺账户（店铺ID，店铺名字,店铺发货信息）
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public JsonResult GetShopList()
        {
            // The platform id comes from the "plat" form field; only shops of the current user in
            // the normal state are listed.
            var plat = EKRequest.GetFormInt("plat");
            var list = new ShopAccountDal().GetList(new
            {
                UserId = userId,
                PlatformId = plat,
                State = ShopAccountModel.EnumState.正常
            }, null).Select(x => new
            {
                Id = x.Id,
                Name = x.Name,
                SendAddress = x.SendProvince + " " + x.SendCity + " " + x.SendArea + " " + x.SendAddress + " " + x.SendName + " " + x.SendTel
            }).ToList();
            return Json(new { code = 0, msg = "success", data = list });
        }
        #endregion
    }
}
