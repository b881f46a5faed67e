/*
 * Updates and creates a merchant's bound shops. An edit only touches shops owned by the caller,
 * and for shops not yet approved it sends changed identity fields back to audit.
 */
using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 商户店铺
    /// </summary>
    public class ShopAccountDal : BaseRepository<ShopAccountModel>
    {
        /// <summary>
        /// 修改：审核通过的店铺只改发货信息和复购天数；其他店铺可改名称、账号、截图，改后重新待审核
        /// </summary>
        public TransMessage EditShopAccount(int id, int userId, ShopAccountModel model)
        {
            // Matching on both Id and UserId keeps a merchant from editing another merchant's
            // shop; no match returns code 5.
            var shop = GetModel("where Id=@Id and UserId=@UserId", new { Id = id, UserId = userId });
            if (shop == null)
                return new TransMessage(false, "店铺不存在", 5);
            // Any state other than Success lets name, account and screenshot change and puts the
            // shop back to WaitAudit; shipping fields and RepeatBuyDay are copied in every state.
            if (shop.State != ShopAccountModel.EnumState.Success)
            {
                shop.Name = model.Name;
                shop.Account = model.Account;
                shop.ShopPic = model.ShopPic;
                shop.State = ShopAccountModel.EnumState.WaitAudit;
            }
            shop.RepeatBuyDay = model.RepeatBuyDay;
            shop.SendName = model.SendName;
            shop.SendTel = model.SendTel;
            shop.SendProvince = model.SendProvince;
            shop.SendCity = model.SendCity;
            shop.SendArea = model.SendArea;
            shop.SendAddress = model.SendAddress;
            return Update(shop) ? new TransMessage(true, "保存成功") : new TransMessage(false, "保存失败", 6);
        }

        /// <summary>新绑定店铺（待审核）</summary>
        public TransMessage InsertShopAccount(ShopAccountModel model)
        {
            // The model is inserted as given; success means Insert returned a positive value.
            return Insert(model) > 0 ? new TransMessage(true, "绑定成功，请等待审核") : new TransMessage(false, "绑定失败", 6);
        }
    }
}
