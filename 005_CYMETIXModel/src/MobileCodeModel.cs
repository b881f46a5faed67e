/*
 * Maps one SMS verification code sent to a mobile number; CreateTime lets the age of the code be
 * checked when it is used.
 */
using System;
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 短信验证码
    /// </summary>
    [Table("CYMETIX_MobileCode")]
    public class MobileCodeModel
    {
        [Key]
        public int Id { get; set; }
        public string Mobile { get; set; }
        public string Code { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
