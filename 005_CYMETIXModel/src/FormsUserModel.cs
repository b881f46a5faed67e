/*
 * Holds the user Id, login name and role that are kept in the signed-in user's login ticket.
 */
namespace CYMETIX.Model
{
    /// <summary>
    /// 登录票据中的用户信息
    /// </summary>
    public class FormsUserModel
    {
        public int UserId { get; set; }
        public string LoginName { get; set; }
        public string Role { get; set; }
    }
}
