using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 提现账户
    /// </summary>
    public class WithdrawAccountDal : BaseRepository<WithdrawAccountModel>
    {
    }
}
