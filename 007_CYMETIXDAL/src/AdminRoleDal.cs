using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 管理员角色
    /// </summary>
    public class AdminRoleDal : BaseRepository<AdminRoleModel>
    {
    }
}
