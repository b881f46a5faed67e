/*
 * Maps one complaint that a user raises against another user over an order, tied to that order by
 * ChannelId and OrderId. OrderOrgState keeps the order's state from before the complaint, so it is
 * not lost when the order is moved on. Evidence images attach through AttachmentModel, using this
 * table's name and field code 31.
 */
using System;
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 订单投诉
    /// </summary>
    [Table("CYMETIX_Complaints")]
    public class ComplaintsModel
    {
        [Key]
        public int Id { get; set; }
        public int ChannelId { get; set; }
        public int OrderId { get; set; }
        /// <summary>投诉人</summary>
        public int UserId { get; set; }
        /// <summary>被投诉人</summary>
        public int ComplainedUserId { get; set; }
        /// <summary>投诉前的订单状态</summary>
        public int OrderOrgState { get; set; }
        public string Content { get; set; }
        public DateTime BeginTime { get; set; }
        public EnumState State { get; set; }
        /// <summary>处理结果，空串表示待处理</summary>
        public string ResultContent { get; set; } = string.Empty;
        /// <summary>处理备注，空串表示待处理</summary>
        public string Remarks { get; set; } = string.Empty;

        /// <summary>
        /// 状态：Wait/Init/等待审核 同值（Details 视图输出 ToString()）
        /// 同值成员的排列决定 Mono 上 ToString() 取哪个名字（见 UserInfoModel.EnumRoleType），增删成员后须复查。
        /// </summary>
        public enum EnumState
        {
            /// <summary>
            /// Only the value 1 is defined, so a complaint that has been handled is marked through
            /// ResultContent and Remarks rather than through a second State value.
            /// </summary>
            Wait = 1, 等待审核 = 1, Init = 1,
        }
    }
}
