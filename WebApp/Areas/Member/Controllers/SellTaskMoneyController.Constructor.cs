/*
 * Declares one part of the merchant task-balance controller; its constructor adds nothing beyond
 * BaseController's construction.
 */
namespace WebApp.Areas.Member.Controllers
{
    #region 引用命名空间
    using CYMETIX.DAL;
    using CYMETIX.Model;
    using CYMETIX.MvcEx;
    #endregion

    /// <summary>
    /// 商家任务余额功能
    /// </summary>
    public partial class SellTaskMoneyController : BaseController
    {
        /// <summary>
        /// Empty parameterless constructor, so MVC's default controller factory can create the
        /// controller.
        /// </summary>
        public SellTaskMoneyController()
        {

        }
    }
}
