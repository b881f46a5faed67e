using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 后台菜单
    /// </summary>
    public class AdminMenuDal : BaseRepository<AdminMenuModel>
    {
    }
}
