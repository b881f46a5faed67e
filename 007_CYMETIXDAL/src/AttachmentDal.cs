/*
 * Stores one attachment URL for each table name, record id and field. GetModelInsertOrUpdate
 * relies on that triple to choose between insert and update inside the caller's transaction.
 */
using System.Data;
using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 附件（截图）
    /// </summary>
    public class AttachmentDal : BaseRepository<AttachmentModel>
    {
        /// <summary>
        /// 某条记录某个字段的附件地址，没有时为空串
        /// </summary>
        public string GetUrl(string tableOpt, int tableId, AttachmentOption.EnumFieldOpt fieldOpt)
        {
            var model = GetAttachmentModel(tableOpt, tableId, fieldOpt);
            // A missing attachment gives an empty string, so callers get no null.
            return model == null ? "" : model.Url;
        }

        /// <summary>
        /// 同一记录同一栏目的附件已有时改其地址，没有时新增
        /// </summary>
        public bool GetModelInsertOrUpdate(AttachmentModel model, IDbTransaction trans)
        {
            // model itself supplies the TableOpt, TableId and FieldOpt parameters, and the lookup
            // runs in trans, so it sees rows added earlier in the same transaction.
            var old = GetModel("where TableOpt=@TableOpt and TableId=@TableId and FieldOpt=@FieldOpt", model, trans);
            if (old == null)
            {
                // A result above zero from Insert counts as success.
                return Insert(model, trans) > 0;
            }
            // Only Url is copied onto the existing row; the other fields of model are ignored.
            old.Url = model.Url;
            return Update(old, trans);
        }

        /// <summary>
        /// 某条记录某个字段的附件
        /// </summary>
        public AttachmentModel GetAttachmentModel(string tableOpt, int tableId, AttachmentOption.EnumFieldOpt fieldOpt)
        {
            return GetModel("where TableOpt=@TableOpt and TableId=@TableId and FieldOpt=@FieldOpt", new { TableOpt = tableOpt, TableId = tableId, FieldOpt = fieldOpt });
        }
    }
}
