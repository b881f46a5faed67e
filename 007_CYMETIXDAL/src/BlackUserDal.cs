using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 商户黑名单
    /// </summary>
    public class BlackUserDal : BaseRepository<BlackUserModel>
    {
    }
}
