namespace CYMETIX.MvcEx
{
    public class UserRoleName
    {

        /// <summary>
        /// 网店
        /// </summary>
        public const string Shokey = "Shokey";
        /// <summary>
        /// 企业
        /// </summary>
        public const string Business = "Business";

        /// <summary>
        /// 会员
        /// </summary>
        public const string Member = "Shokey,Business";

        /// <summary>
        /// 管理人员
        /// </summary>
        public  const string Manager = "Manager";



    }
}
