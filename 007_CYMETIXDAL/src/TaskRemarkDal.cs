using CYMETIX.Model;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 任务评价内容
    /// </summary>
    public class TaskRemarkDal : CYMETIX.ORM.BaseRepository<TaskRemarkModel>
    {
    }
}
