/*
 * Maps one movement of points, the point counterpart of the balance log. Point is the signed
 * change and AccountPoint is the total after it: a Point of -30 applied to 100 points records an
 * AccountPoint of 70. uLoginName and aLoginName are filled only by joins and are never written.
 */
using System;
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 积分流水
    /// </summary>
    [Table("CYMETIX_PointLog")]
    public class PointLogModel
    {
        [Key]
        public int Id { get; set; }
        public int UserId { get; set; }
        /// <summary>变动积分（支出为负）</summary>
        public int Point { get; set; }
        /// <summary>变动后积分</summary>
        public int AccountPoint { get; set; }
        public EnumType Type { get; set; }
        public string Remark { get; set; }
        public DateTime CreateTime { get; set; }
        /// <summary>用户名（关联 UserInfo）</summary>
        [Editable(false)]
        public string uLoginName { get; set; }
        /// <summary>操作管理员（关联 Admin）</summary>
        [Editable(false)]
        public string aLoginName { get; set; }

        /// <summary>
        /// 积分类型（代码中尚无具名成员）
        /// </summary>
        public enum EnumType
        {
        }
    }
}
