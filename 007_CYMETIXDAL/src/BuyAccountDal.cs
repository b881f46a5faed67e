/*
 * Manages a member's buyer accounts and their screenshot attachments. The level text depends on
 * the platform's call key. Edits and inserts run the account write and every attachment write in
 * one transaction through ExecWithTrans and return a TransMessage.
 */
using System.Collections.Generic;
using System.Linq;
using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 试客买号
    /// </summary>
    public class BuyAccountDal : AttachableDal<BuyAccountModel>
    {
        /// <summary>
        /// 信誉等级的名称：淘宝按心钻，京东按会员等级，其他平台为数字
        /// </summary>
        public string GetAccountLevelText(int platformId, int accountLevel)
        {
            string callKey = TaskPlatformDal.GetPlatformCallKey(platformId);
            // callKey is compared with the enum member name, so the platform's stored key must
            // spell it exactly, such as "TaoBao".
            if (callKey == TaskPlatformModel.PlatformType.TaoBao.ToString())
            {
                // A level with no named member prints as its number, so 99 gives "99".
                return ((BuyAccountModel.EnumTbAccountLevel)accountLevel).ToString();
            }
            if (callKey == TaskPlatformModel.PlatformType.Jd.ToString())
            {
                return ((BuyAccountModel.EnumJdAccountLevel)accountLevel).ToString();
            }
            return accountLevel.ToString();
        }

        /// <summary>
        /// 改会员自己的买号（平台不变），上传了的截图有则改、无则加
        /// </summary>
        public TransMessage EditBuyAccount(int id, int userId, BuyAccountModel model, List<AttachmentModel> attachs)
        {
            return ExecWithTrans(trans =>
            {
                model.Id = id;
                model.UserId = userId;
                // The where clause includes UserId, so a member can change only their own account;
                // zero rows affected means the id is wrong or belongs to someone else.
                if (Execute("update CYMETIX_BuyAccount set Account=@Account, Sex=@Sex, Ages=@Ages, AccountLevel=@AccountLevel, GoodsName=@GoodsName, GoodsTel=@GoodsTel, GoodsProvince=@GoodsProvince,"
                    + " GoodsCity=@GoodsCity, GoodsArea=@GoodsArea, GoodsAddress=@GoodsAddress, State=@State where Id=@Id and UserId=@UserId", model, trans) == 0)
                {
                    // Returning here stops before any attachment is written.
                    return new TransMessage(false, "买号不存在", 1);
                }
                var attachDal = new AttachmentDal();
                // Attachments with an empty Url are skipped, so a field left without an upload
                // keeps its earlier picture.
                foreach (var attach in attachs.Where(a => !string.IsNullOrEmpty(a.Url)))
                {
                    // Each attachment must already carry TableOpt, TableId and FieldOpt, because
                    // GetModelInsertOrUpdate matches on them; this method does not set TableId.
                    attachDal.GetModelInsertOrUpdate(attach, trans);
                }
                return new TransMessage(true, "修改成功");
            });
        }

        /// <summary>
        /// 新增买号及其上传了的截图
        /// </summary>
        public TransMessage InsertBuyAccount(BuyAccountModel model, List<AttachmentModel> attachs)
        {
            return ExecWithTrans(trans =>
            {
                int id = Insert(model, trans);
                var attachDal = new AttachmentDal();
                foreach (var attach in attachs.Where(a => !string.IsNullOrEmpty(a.Url)))
                {
                    // The new account id from Insert is set on each attachment before it is saved.
                    attach.TableId = id;
                    attachDal.Insert(attach, trans);
                }
                return new TransMessage(true, "添加成功");
            });
        }
    }
}
