using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 商户店铺
    /// </summary>
    public class ShopAccountDal : BaseRepository<ShopAccountModel>
    {
    }
}
