using System;
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 任务订单（试客接单）
    /// </summary>
    [Table("CYMETIX_TaskMoneyOrder")]
    public class TaskMoneyOrderModel
    {
        [Key]
        public int Id { get; set; }
        public int TaskId { get; set; }
        /// <summary>任务发布商户</summary>
        public int TaskUserId { get; set; }
        public int ShopId { get; set; }
        /// <summary>接单试客</summary>
        public int AccepterId { get; set; }
        /// <summary>买号</summary>
        public int AccountId { get; set; }
        public EnumState State { get; set; }
        /// <summary>接单时间</summary>
        public DateTime AcceptTime { get; set; }
        /// <summary>超时未付款自动取消时间</summary>
        public DateTime NotPayCancelTime { get; set; }
        /// <summary>找到商品时间</summary>
        public DateTime? LookGoodsTime { get; set; }
        /// <summary>实付金额</summary>
        public decimal PayMoney { get; set; }
        /// <summary>平台订单号</summary>
        public string OrderNo { get; set; }
        public DateTime? PayTime { get; set; }
        /// <summary>快递单号</summary>
        public string ExpressCode { get; set; }
        public DateTime? SendTime { get; set; }
        public DateTime? RecTime { get; set; }
        public DateTime? FinishTime { get; set; }
        public EnumCancelRole CancelRole { get; set; }

        /// <summary>店铺名称（关联 ShopAccount）</summary>
        [Editable(false)]
        public string ShopName { get; set; }
        /// <summary>买号（关联 BuyAccount）</summary>
        [Editable(false)]
        public string BuyName { get; set; }
        /// <summary>商品单价（关联 TaskMoney）</summary>
        [Editable(false)]
        public decimal UnitPrice { get; set; }
        /// <summary>快递名称（关联 Express）</summary>
        [Editable(false)]
        public string ExpressName { get; set; }

        /// <summary>
        /// 订单状态，按流程递增（CancelOrder 以 &gt; IsBrowse 判断）；数值即 MyTaskList / SellTaskMoneyOrder/List
        /// 视图的状态值 1-9，Details 视图以 State-2 作步骤序号。同值别名由 HomeController 的
        /// ViewBag 键（Dsh 待收货、Ysh 已收货、Yqx 已取消、Ywc 已完成）确定。
        /// 同值成员的排列决定 Mono 上 ToString() 取哪个名字（见 UserInfoModel.EnumRoleType），增删成员后须复查。
        /// </summary>
        public enum EnumState
        {
            买家已经下单 = 1, Submit = 1, 待审核 = 1,
            WaitBrowse = 2, 已接单 = 2, 审核成功 = 2,
            IsBrowse = 3,
            WaitDeliver = 4, 买家已经付款 = 4, 已付款 = 4, 已定金 = 4, 等待用户发货 = 4, 审核失败 = 4,
            用户已发货 = 5, IsDeliver = 5,
            WaitAudit = 6, 确认收货 = 6, 已经评价 = 6, 待完成 = 6, 拒绝 = 6,
            任务已经完成 = 7, Finish = 7, 验收通过 = 7,
            Cancel = 8, 任务已经取消 = 8, 验收未通过 = 8,
            Complaint = 9,
            已经退货 = 10,
        }

        /// <summary>
        /// 取消方：Buyer/Accepter 试客，Member 商户驳回，Administrator 管理员，System 超时
        /// </summary>
        public enum EnumCancelRole
        {
            Unknown = 0,
            Accepter = 1, Buyer = 1,
            Member = 2,
            Administrator = 3,
            System = 4,
        }
    }
}
