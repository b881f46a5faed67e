/*
 * Copies a whole stream into a new byte array, rewinding it first when it can seek so bytes
 * already read are not lost.
 */
using System.IO;

namespace CYMETIX.Core.Common
{
    /// <summary>
    /// 上传辅助
    /// </summary>
    public static class UpLoad
    {
        /// <summary>
        /// 把流从头读成字节数组
        /// </summary>
        public static byte[] ConvertStreamToByteBuffer(Stream s)
        {
            using (var ms = new MemoryStream())
            {
                if (s.CanSeek) s.Position = 0;
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
