using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 新闻/公告/帮助
    /// </summary>
    public class NewsDal : BaseRepository<NewsModel>
    {
    }
}
