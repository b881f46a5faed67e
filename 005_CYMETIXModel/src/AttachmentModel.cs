using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 附件（截图），按 TableOpt + TableId + FieldOpt 归属到某表的某条记录
    /// </summary>
    [Table("CYMETIX_Attachment")]
    public class AttachmentModel
    {
        [Key]
        public int Id { get; set; }
        /// <summary>所属表名，如 CYMETIX_BuyAccount、CYMETIX_TaskMoneyOrder、CYMETIX_Complaints</summary>
        public string TableOpt { get; set; }
        /// <summary>所属记录 Id</summary>
        public int TableId { get; set; }
        public AttachmentOption.EnumFieldOpt FieldOpt { get; set; }
        /// <summary>图片地址</summary>
        public string Url { get; set; }
    }
}
