using CYMETIX.Model;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 任务关键词
    /// </summary>
    public class TaskKeyWordDal : CYMETIX.ORM.BaseRepository<TaskKeyWordModel>
    {
    }
}
