/*
 * Looks up administrators. It gives the current admin id from the request principal, checks a
 * login against stored MD5 hashes, and tells whether a role's comma-separated menu ids include a
 * menu at a given URL.
 */
using System.Linq;
using System.Web;
using CYMETIX.Core;
using CYMETIX.Model;
using CYMETIX.MvcEx;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 管理员
    /// </summary>
    public class AdminDal : BaseRepository<AdminModel>
    {
        /// <summary>
        /// 当前登录的管理员 Id，未以管理员登录时为 0
        /// </summary>
        public static int GetUserId()
        {
            var principal = HttpContext.Current.User as Principal;
            // Only a Principal whose account role is exactly "Manager" counts; any other role, or
            // a user of another type, gives 0.
            return principal != null && principal.Account.Role == "Manager" ? principal.Account.UserId : 0;
        }

        /// <summary>
        /// 按用户名和明文密码（比对 MD5）取管理员，不匹配时为 null
        /// </summary>
        public AdminModel GetLoginInfo(string loginName, string passWord)
        {
            // The password is hashed before the query, so the table must hold MD5 hex; both values
            // go in as parameters.
            return GetModel("where LoginName=@LoginName and PassWord=@PassWord", new { LoginName = loginName, PassWord = MD5Encode.GetMd5Hash(passWord) });
        }

        /// <summary>
        /// 角色的菜单（MenuIds）中是否有地址为 pageUrl（如 /home/index）的菜单
        /// </summary>
        public bool IsHavePermission(int roleId, string pageUrl)
        {
            var role = new AdminRoleDal().GetModel(roleId);
            if (role == null || string.IsNullOrEmpty(role.MenuIds)) return false;
            // Ids are trimmed, so "3, 5" matches menus 3 and 5; the match is on text, so "05"
            // would not match menu 5.
            var menuIds = role.MenuIds.Split(',').Select(x => x.Trim()).ToList();
            return new AdminMenuDal().GetList("where Url=@Url", new { Url = pageUrl }).Any(m => menuIds.Contains(m.Id.ToString()));
        }
    }
}
