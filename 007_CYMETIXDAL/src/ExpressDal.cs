/*
 * Reads courier names by numeric code from the express table; an unknown code gives an empty
 * string.
 */
using CYMETIX.Model;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 快递
    /// </summary>
    public class ExpressDal : CYMETIX.ORM.BaseRepository<ExpressModel>
    {
        /// <summary>按快递编码取名称，没有时为空串</summary>
        public string GetExpressName(int code)
        {
            var model = GetModel("where Code=@Code", new { Code = code });
            return model == null ? "" : model.Name;
        }
    }
}
