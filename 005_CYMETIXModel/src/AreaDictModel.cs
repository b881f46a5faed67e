using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 省市区字典
    /// </summary>
    [Table("CYMETIX_AreaDict")]
    public class AreaDictModel
    {
        [Key]
        public int Id { get; set; }
        /// <summary>行政区划代码</summary>
        public int Code { get; set; }
        /// <summary>上级代码，省级为 100000</summary>
        public int ParentId { get; set; }
        public string Name { get; set; }
        public string Pinyin { get; set; }
        /// <summary>1 省，2 市，3 区县</summary>
        public int LevelType { get; set; }
    }
}
