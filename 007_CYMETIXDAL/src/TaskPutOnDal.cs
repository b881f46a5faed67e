using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 任务定时上架时段
    /// </summary>
    public class TaskPutOnDal : BaseRepository<TaskPutOnModel>
    {
    }
}
