/*
 * Defines the codes that AttachmentModel.FieldOpt stores to name which screenshot slot of a record
 * an image fills. Several names share one value, so code that uses either name reads and writes
 * the same slot. The values are grouped by the table that owns the record: 6-17 for orders, 21-26
 * for buy accounts and 31 for complaints.
 */
namespace CYMETIX.Model
{
    /// <summary>
    /// 附件字段选项
    /// </summary>
    public class AttachmentOption
    {
        /// <summary>
        /// 附件字段。Api 写入与会员中心读取用不同名字，同值即同一字段：
        /// 买号截图（各平台的用户信息截图共用一个值，会员中心 BuyEdit 均按 淘宝用户信息截图 读取），
        /// 订单截图 TaskPicN = ContrastPic/BrowsePic/PayPic/RemarkPic/AppendRemarkPic/CollectGoodsPic/CollectShopPic，
        /// 投诉截图 Complaint = Evidence。
        /// </summary>
        public enum EnumFieldOpt
        {
            // 订单（CYMETIX_TaskMoneyOrder）
            TaskPic6 = 6, ContrastPic1 = 6,
            TaskPic7 = 7, ContrastPic2 = 7,
            TaskPic8 = 8, ContrastPic3 = 8,
            TaskPic9 = 9, BrowsePic1 = 9,
            TaskPic10 = 10, BrowsePic2 = 10,
            TaskPic11 = 11, BrowsePic3 = 11,
            TaskPic12 = 12, PayPic = 12,
            TaskPic13 = 13, RemarkPic = 13,
            TaskPic14 = 14, AppendRemarkPic = 14,
            /// <summary>
            /// 15 is skipped, so the order slots run from 6 to 14 and then 16 to 17; any loop over
            /// the range has to step over the gap.
            /// </summary>
            TaskPic16 = 16, CollectGoodsPic = 16,
            TaskPic17 = 17, CollectShopPic = 17,

            // 买号（CYMETIX_BuyAccount）
            TbUserInfo = 21, JdUserInfo = 21, PddUserInfo = 21, 淘宝用户信息截图 = 21,
            TbEvaluate = 22, 评价截图 = 22,
            TbTaoQi = 23, 淘气值截图 = 23,
            TbAlipayAuthentic = 24, 支付宝实名认证截图 = 24,
            TbHuaBei = 25, 花呗额度截图 = 25,
            JdVipScore = 26, 京东会员积分截图 = 26,

            // 投诉（CYMETIX_Complaints）
            Complaint = 31, Evidence = 31,
        }
    }
}
