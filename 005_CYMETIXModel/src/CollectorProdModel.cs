namespace CYMETIX.Model
{
    /// <summary>
    /// 采集到的商品信息（不对应数据表）
    /// </summary>
    public class CollectorProdModel
    {
    }
}
