/*
 * Holds the name, picture and unit price gathered from a product page, named so they bind straight
 * to the matching task form fields.
 */
namespace CYMETIX.Model
{
    /// <summary>
    /// 采集到的商品信息（不对应数据表），名称与发布任务表单的字段一致
    /// </summary>
    public class CollectorProdModel
    {
        public string GoodsName { get; set; }
        public string GoodsPic { get; set; }
        public decimal UnitPrice { get; set; }
    }
}
