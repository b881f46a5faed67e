/*
 * Base for repositories whose records carry screenshots: it builds an attachment tied to the
 * entity's table name, read from its Dapper Table attribute.
 */
using System.Linq;
using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 带截图附件的表：附件的 TableOpt 为本表表名
    /// </summary>
    public class AttachableDal<T> : BaseRepository<T>
    {
        /// <summary>
        /// 本表一条记录的一张截图
        /// </summary>
        public AttachmentModel GetAttachModel(AttachmentOption.EnumFieldOpt fieldOpt, string url, int tableId = 0)
        {
            // First() throws when T has no Table attribute.
            var table = typeof(T).GetCustomAttributes(typeof(Dapper.TableAttribute), false).Cast<Dapper.TableAttribute>().First().Name;
            return new AttachmentModel { TableOpt = table, TableId = tableId, FieldOpt = fieldOpt, Url = url };
        }
    }
}
