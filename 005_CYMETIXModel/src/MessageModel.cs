using System;
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 站内消息
    /// </summary>
    [Table("CYMETIX_Message")]
    public class MessageModel
    {
        [Key]
        public int Id { get; set; }
        public int UserId { get; set; }
        public string Content { get; set; }
        public EnumMsgType MsgType { get; set; }
        public EnumState State { get; set; }
        /// <summary>发送时间</summary>
        public DateTime DateTime { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        public enum EnumMsgType
        {
            System = 1,
        }

        /// <summary>
        /// 状态：未读/Unread/UnRead 同值（ToString() 取 未读）
        /// 同值成员的排列决定 Mono 上 ToString() 取哪个名字（见 UserInfoModel.EnumRoleType），增删成员后须复查。
        /// </summary>
        public enum EnumState
        {
            Unread = 0, 未读 = 0, UnRead = 0,
            Read = 1,
        }
    }
}
