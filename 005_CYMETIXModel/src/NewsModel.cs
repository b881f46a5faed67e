/*
 * Maps one news item, announcement or help article. Type selects the audience, Class selects the
 * help-center group, and Sort orders the entries.
 */
using System;
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 新闻/公告/帮助
    /// </summary>
    [Table("CYMETIX_News")]
    public class NewsModel
    {
        [Key]
        public int Id { get; set; }
        public EnumType Type { get; set; }
        public EnumClass Class { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public int Sort { get; set; }
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 类型：赚他钱/h5 为试客帮助，让他赚/pc 为商家帮助，平台公告
        /// 同值成员的排列决定 Mono 上 ToString() 取哪个名字（见 UserInfoModel.EnumRoleType），增删成员后须复查。
        /// </summary>
        public enum EnumType
        {
            /// <summary>
            /// h5 and pc are aliases of 1 and 2, so code that uses either name reads the same rows.
            /// The values are stored in the database, so they must not be renumbered.
            /// </summary>
            赚他钱 = 1, h5 = 1,
            让他赚 = 2, pc = 2,
            平台公告 = 3,
        }

        /// <summary>
        /// 帮助分类（帮助中心按此分组显示）
        /// </summary>
        public enum EnumClass
        {
            新手入门 = 1,
            常见问题 = 2,
            规则说明 = 3,
        }
    }
}
