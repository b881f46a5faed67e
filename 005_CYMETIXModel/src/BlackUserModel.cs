/*
 * Maps one blacklist entry in which a merchant (UserId) bars a single buy account. The account is
 * stored as its name text, not as a BuyAccountModel Id.
 */
using System;
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 商户黑名单（买号）
    /// </summary>
    [Table("CYMETIX_BlackUser")]
    public class BlackUserModel
    {
        [Key]
        public int Id { get; set; }
        /// <summary>商户</summary>
        public int UserId { get; set; }
        /// <summary>买号</summary>
        public string Account { get; set; }
        /// <summary>
        /// Free-text note the merchant gives for the entry.
        /// </summary>
        public string Remarks { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
