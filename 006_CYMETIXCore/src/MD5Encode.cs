/*
 * Hashes the UTF-8 bytes of a string with MD5 and returns 32 lowercase hex characters; null is
 * hashed as the empty string.
 */
using System.Security.Cryptography;
using System.Text;

namespace CYMETIX.Core
{
    /// <summary>
    /// MD5 加密
    /// </summary>
    public static class MD5Encode
    {
        /// <summary>
        /// 取得字符串的 MD5 值（32 位小写十六进制）
        /// </summary>
        public static string GetMd5Hash(string input)
        {
            using (var md5 = MD5.Create())
            {
                var sb = new StringBuilder();
                foreach (var b in md5.ComputeHash(Encoding.UTF8.GetBytes(input ?? "")))
                {
                    // x2 writes each of the 16 bytes as two lowercase hex digits, so 10 becomes
                    // "0a".
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
