/*
 * Maps one referral link from a promoter (UserId) to the user they brought in; SpreadUserName is
 * filled by a join and never written back.
 */
using System;
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 推广关系
    /// </summary>
    [Table("CYMETIX_Spread")]
    public class SpreadModel
    {
        [Key]
        public int Id { get; set; }
        /// <summary>推广人</summary>
        public int UserId { get; set; }
        /// <summary>被推广人</summary>
        public int SpreadUserId { get; set; }
        public DateTime CreateTime { get; set; }
        /// <summary>被推广人用户名（关联 UserInfo）</summary>
        [Editable(false)]
        public string SpreadUserName { get; set; }
    }
}
