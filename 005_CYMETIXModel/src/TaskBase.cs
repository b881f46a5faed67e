namespace CYMETIX.Model
{
    /// <summary>
    /// 任务基类
    /// </summary>
    public class TaskBase
    {
        /// <summary>
        /// 返款方式（配置 task_send_refund_type 的值）
        /// </summary>
        public enum EnumRefundType
        {
            /// <summary>平台返款</summary>
            PlatformRefund = 1,
        }
    }
}
