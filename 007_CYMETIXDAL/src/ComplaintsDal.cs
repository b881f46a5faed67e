using CYMETIX.Model;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 订单投诉
    /// </summary>
    public class ComplaintsDal : AttachableDal<ComplaintsModel>
    {
    }
}
