/*
 * Pairs the forms identity built from a decrypted ticket with the account model carried in that
 * ticket's user data, and checks roles against that account's single Role value.
 */
using System;
using System.Linq;
using System.Security.Principal;
using System.Web.Security;
using CYMETIX.Model;
namespace CYMETIX.MvcEx
{
    /// <summary>
    /// 适配项
    /// </summary>
    public class Principal : IPrincipal
    {

        public IIdentity Identity
        {
            get;
            private set;
        }





        /// <summary>
        /// 账户基本信息
        /// </summary>
        public FormsUserModel Account
        {
            get;
            set;
        }

        public Principal(FormsAuthenticationTicket ticket, FormsUserModel account)
        {
            if (ticket == null)
            {
                throw new ArgumentNullException("ticket");
            }
            if (account == null)
            {
                throw new ArgumentNullException("account");
            }
            this.Identity = new FormsIdentity(ticket);
            this.Account = account;
        }

        /// <summary>
        /// 判断是否包含指定角色
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        /// 
        public bool IsInRole(string role)
        {
            // An empty role list matches every account, so an authorize attribute without Roles
            // admits any Principal.
            if (String.IsNullOrEmpty(role))
            {
                return true;
            }
            if (Account == null)
            {
                return false;
            }
            // Roles are comma-separated and each is compared exactly, with no trimming, to the
            // role's string form; "Shokey,Business" matches an account whose Role prints as
            // "Business".
            return role.Split(',').Any(q => Account.Role.ToString() == q);
        }
    }
}
