/*
 * Maps one row of the CYMETIX_UserLevel table through Dapper's Table and Key attributes; each
 * level belongs to one user role and is reached at a points threshold.
 */
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 会员等级
    /// </summary>
    [Table("CYMETIX_UserLevel")]
    public class UserLevelModel
    {
        [Key]
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>等级图标</summary>
        public string Icon { get; set; }
        /// <summary>适用角色</summary>
        public UserInfoModel.EnumRoleType UserRole { get; set; }
        /// <summary>达到本等级所需积分</summary>
        public int UpgradePoint { get; set; }
        public EnumIsLock IsLock { get; set; }

        /// <summary>
        /// 是否锁定
        /// </summary>
        public enum EnumIsLock
        {
            /// <summary>
            /// Zero is the only value declared, so any other stored value reads back as a bare
            /// number.
            /// </summary>
            否 = 0,
        }
    }
}
