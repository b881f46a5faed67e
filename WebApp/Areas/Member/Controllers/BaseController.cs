/*
 * Member-area controllers all share the application's common controller base.
 */
namespace WebApp.Areas.Member.Controllers
{
    public class BaseController : WebApp.Controllers.BaseController
    {
    }
}
