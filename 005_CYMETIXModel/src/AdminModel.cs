/*
 * Maps one administrator account; RoleId points at an AdminRoleModel whose menu list limits which
 * pages the account may open.
 */
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 管理员
    /// </summary>
    [Table("CYMETIX_Admin")]
    public class AdminModel
    {
        [Key]
        public int Id { get; set; }
        public string LoginName { get; set; }
        /// <summary>密码（MD5，小写十六进制）</summary>
        public string PassWord { get; set; }
        public int RoleId { get; set; }
        /// <summary>
        /// Only Lock is named, so a new AdminModel starts in the normal state because State
        /// defaults to 0.
        /// </summary>
        public EnumState State { get; set; }

        /// <summary>
        /// 状态，0 为正常
        /// </summary>
        public enum EnumState
        {
            Lock = 1,
        }
    }
}
