/*
 * Maps one admin menu row; roles reach these rows by Id through AdminRoleModel.MenuIds, and
 * ParentId links each child entry to its top-level menu.
 */
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 后台菜单（ParentId 为 0 的是一级菜单）；Url 同时是权限校验的页面地址，如 /home/console
    /// </summary>
    [Table("CYMETIX_AdminMenu")]
    public class AdminMenuModel
    {
        [Key]
        public int Id { get; set; }
        public int ParentId { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public int Sort { get; set; }
    }
}
