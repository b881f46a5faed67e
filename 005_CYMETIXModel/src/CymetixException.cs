/*
 * A business error that carries a message and an optional numeric Code.
 */
using System;

namespace CYMETIX.Model
{
    /// <summary>
    /// 业务异常
    /// </summary>
    public class CymetixException : Exception
    {
        public CymetixException(string msg) : base(msg) { }
        /// <summary>
        /// The one-argument constructor leaves Code at 0, so 0 means no code was given.
        /// </summary>
        public CymetixException(int code, string msg) : base(msg) { Code = code; }
        public int Code { get; set; }
    }
}
