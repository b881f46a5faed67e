/*
 * Carries an operation's outcome: a success flag, a message, a numeric code and optional result
 * data, all settable after construction.
 */
using System;

namespace CYMETIX.ORM
{
    /// <summary>
    /// 事务消息
    /// </summary>
    public class TransMessage
    {
        public TransMessage() { }
        /// <summary>
        /// errorCode defaults to 0 and data to null, so a call with only isSuccess and msg leaves
        /// Code at 0.
        /// </summary>
        public TransMessage(bool isSuccess, string msg, int errorCode = 0, object data = null)
        {
            this.IsSuccess = isSuccess;
            this.Message = msg;
            this.Code = errorCode;
            this.Data = data;
        }


        /// <summary>
        ///  是否成功
        /// </summary>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// 返回消息
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// 错误码
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// 处理后的数据
        /// </summary>
        public Object Data { get; set; }

    }
}
