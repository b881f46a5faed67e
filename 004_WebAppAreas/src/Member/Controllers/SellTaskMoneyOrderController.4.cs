using CYMETIX.Model;
using CYMETIX.Model.ItemType;
using CYMETIX.Model.Order;
using CYMETIX.MvcEx;
using System.Web;
using System.Web.Mvc;
using WebApp.BLL;
using SellItemOrderBLL = WebApp.DAL.OrderBLL.SellItemOrderBLL;

namespace WebApp.Areas.Member.Controllers
{
        //卖出金额订单
    public partial class SellTaskMoneyOrderController : BaseController
    {
    }
}
