using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 订单投诉
    /// </summary>
    public class ComplaintsDal : BaseRepository<ComplaintsModel>
    {

        /// <summary>
        /// 投诉截图附件（TableOpt 为投诉表）
        /// </summary>
        public AttachmentModel GetAttachModel(AttachmentOption.EnumFieldOpt fieldOpt, string url, int tableId)
        {
            return new AttachmentModel { TableOpt = "CYMETIX_Complaints", TableId = tableId, FieldOpt = fieldOpt, Url = url };
        }
    }
}
