/*
 * Maps one admin role, which holds the AdminMenuModel Ids its administrators may reach.
 */
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 管理员角色
    /// </summary>
    [Table("CYMETIX_AdminRole")]
    public class AdminRoleModel
    {
        [Key]
        public int Id { get; set; }
        /// <summary>可用菜单 Id，逗号分隔</summary>
        public string MenuIds { get; set; }
    }
}
