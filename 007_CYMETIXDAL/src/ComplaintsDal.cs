using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 订单投诉
    /// </summary>
    public class ComplaintsDal : BaseRepository<ComplaintsModel>
    {
    }
}
