/*
 * Looks up a product from a posted platform id and product URL and returns it as JSON with code 0
 * and the data, or code 1 and a message. GetProdInfo loads the platform record and picks a fetch
 * method from its call key and, for the "taobao" key, from text in the URL. Each fetch method
 * creates a CollectorProdDal, asks it for a CollectorProdModel and treats a null result as
 * failure.
 */
using CYMETIX.Core.Common;
using CYMETIX.DAL;
using CYMETIX.Model;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace WebApp.Areas.Api.Controllers
{
    /// <summary>
    /// 采集相关方法
    /// </summary>
    public class CollectorController : Controller
    {
        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public JsonResult GetProdInfo()
        {
            int plat = EKRequest.GetFormInt("plat");
            string url = EKRequest.GetFormString("url");

            TaskPlatformModel platModel = new TaskPlatformDal().GetModel(plat);
            // An unknown platform id returns before the URL is looked at.
            if (platModel == null)
                return Json(new { msg = "获取平台信息失败", code = 1 });

            string platKey = platModel.CallKey;
            // Both the call key and the URL are lower-cased before comparing, so "TaoBao" and
            // "TAOBAO.COM" still match. A "taobao" key whose URL contains neither "taobao.com" nor
            // "tmall.com" falls through to the unsupported-platform reply.
            if (platKey.ToLower() == "taobao")
            {
                // The "taobao.com" test runs first, so a URL containing both substrings goes to
                // GetTaoBaoInfo.
                if (url.ToLower().Contains("taobao.com"))
                {
                    return GetTaoBaoInfo(url);
                }
                else if (url.ToLower().Contains("tmall.com"))
                {
                    return GetTmallInfo(url);
                }
            }
            else if (platKey.ToLower() == "jd")
            {
                // For the "jd" key the URL is passed on without any host check.
                return GetJdInfo(url);
            }

            return Json(new { msg = "暂不支持该平台", code = 1 });
        }

        /// <summary>
        /// 获取淘宝商品信息
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        [HttpPost]
        public JsonResult GetTaoBaoInfo(string url)
        {
            CollectorProdModel resData = new CollectorProdDal().GetTaoBaoModel(url);

            // A null model is the only failure signal, and the reply has the same msg/code shape
            // as GetProdInfo's own errors.
            if (resData != null)
                return Json(new { msg = "成功", code = 0, data = resData }, JsonRequestBehavior.AllowGet);
            else
                return Json(new { msg = "失败", code = 1 }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 获取天猫商品信息
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        [HttpPost]
        public JsonResult GetTmallInfo(string url)
        {
            CollectorProdModel resData = new CollectorProdDal().GetTmallModel(url);

            if (resData != null)
                return Json(new { msg = "成功", code = 0, data = resData }, JsonRequestBehavior.AllowGet);
            else
                return Json(new { msg = "失败", code = 1 }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 获取京东商品信息
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        [HttpPost]
        public JsonResult GetJdInfo(string url)
        {
            CollectorProdModel resData = new CollectorProdDal().GetJdModel(url);

            if (resData != null)
                return Json(new { msg = "成功", code = 0, data = resData }, JsonRequestBehavior.AllowGet);
            else
                return Json(new { msg = "失败", code = 1 }, JsonRequestBehavior.AllowGet);
        }
    }
}
