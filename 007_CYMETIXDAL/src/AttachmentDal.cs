using System.Data;
using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 附件
    /// </summary>
    public class AttachmentDal : BaseRepository<AttachmentModel>
    {
        /// <summary>
        /// 某条记录某个字段的附件
        /// </summary>
        public AttachmentModel GetAttachmentModel(string tableOpt, int tableId, AttachmentOption.EnumFieldOpt fieldOpt)
        {
            return GetModel("where TableOpt=@TableOpt and TableId=@TableId and FieldOpt=@FieldOpt", new { TableOpt = tableOpt, TableId = tableId, FieldOpt = fieldOpt });
        }

        /// <summary>
        /// 在事务中保存附件：同一记录同一字段已有附件时换成新地址，否则新增
        /// </summary>
        public bool GetModelInsertOrUpdata(AttachmentModel model, IDbTransaction trans)
        {
            var old = GetModel("where TableOpt=@TableOpt and TableId=@TableId and FieldOpt=@FieldOpt", model, trans);
            if (old == null)
            {
                return Insert(model, trans) > 0;
            }
            old.Url = model.Url;
            return Update(old, trans);
        }
    }
}
