using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 试客买号
    /// </summary>
    public class BuyAccountDal : BaseRepository<BuyAccountModel>
    {
    }
}
