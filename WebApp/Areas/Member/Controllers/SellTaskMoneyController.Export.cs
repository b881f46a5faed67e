/*
 * Exports the signed-in merchant's tasks as an Excel download. ExportResult reads the same
 * optional filters as GetList and always adds the owner's UserId. It then asks
 * TaskMoneyDal.GetListPage for every match in a single page, newest first. Each row is flattened
 * into display text, copied into a DataTable and passed with column titles to
 * NPOIHelper.ExportExcel, and the resulting stream is returned as an .xls file. Unlike GetList,
 * the sort is fixed and the request's page and limit values are not read.
 */
namespace WebApp.Areas.Member.Controllers
{ 
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;
    using CYMETIX.DAL;
    using CYMETIX.Model;
    using CYMETIX.Core;
    using CYMETIX.MvcEx;
    using System.IO;
    using System.Security.Cryptography;
    using Gma.QrCodeNet.Encoding;
    using System.Data;

    using CYMETIX.Core.Common;


    using CYMETIX.Core.Tools;

    /// <summary>
    /// 商家任务控制器
    /// </summary>
    [FormAuthorize(Roles = "Business")]
    public partial class SellTaskMoneyController : BaseController
    {

        #region 导出
        /// <summary>
        /// 数据源导出
        /// </summary>
        /// <returns></returns>
        public ActionResult ExportResult()
        {

            var dal = new TaskMoneyDal();
            string sortOrder = "Id desc";
            Dictionary<string, string> pDic = new Dictionary<string, string>();
            // UserId is always present, so the export is limited to the signed-in user's own tasks
            // whatever other filters are sent.
            pDic.Add("UserId", userId.ToString());
            //设置查询条件
            if (!string.IsNullOrEmpty(Request["PlatformId"]) && Request["PlatformId"] != "0")
            {
                // A PlatformId or State of "0" stands for all values, so that key is left out of
                // the dictionary instead of filtering on zero.
                pDic.Add("PlatformId", EKRequest.GetQueryString("PlatformId"));
            }
            //设置查询条件
            if (!string.IsNullOrEmpty(Request["State"]) && EKRequest.GetQueryString("State") != "0")
            {
                pDic.Add("State", EKRequest.GetQueryString("State"));
            }
            //设置查询条件
            if (!string.IsNullOrEmpty(Request["ShopId"]))
            {
                pDic.Add("ShopId", EKRequest.GetQueryString("ShopId"));
            }
            //设置查询条件
            if (!string.IsNullOrEmpty(Request["StartTime"]))
            {
                // Bare dates are widened to whole days, so the same day given as StartTime and
                // EndTime covers 00:00:00 through 23:59:59 of that day.
                pDic.Add("StartTime", EKRequest.GetQueryString("StartTime") + " 00:00:00");
            }
            if (!string.IsNullOrEmpty(Request["EndTime"]))
            {
                pDic.Add("EndTime", EKRequest.GetQueryString("EndTime") + " 23:59:59");
            }
            int itotal = 0;
            // Asking for page 1 with int.MaxValue as the page size returns every matching row in
            // one call. The Fee column holds ServiceFee plus Commission, and State is written as
            // the enum name rather than its number.
            var rows  = (from x in dal.GetListPage(1, int.MaxValue, pDic, sortOrder ,out itotal) select new 
            {
                CreateTime = x.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                Id = x.Id,
                PlatName =x.PlatName,
                ShopName = x.ShopName ,
                State = ((TaskMoneyModel.EnumState)x.State).ToString(),
                GoodsName = x.GoodsName,
                GoodsUrl =x.GoodsUrl,
                UnitPrice = x.UnitPrice,
                ServiceFee = x.ServiceFee+x.Commission,
                TaskCount = x.TaskCount,
                StockCount = x.StockCount,
                TaskRemark = x.TaskRemark
                }).ToList();
    // Columns added by name alone have the string type, so every exported cell holds text.
    DataTable dt = new DataTable();
    dt.Columns.Add("CreateTime");
    dt.Columns.Add("Id");
    dt.Columns.Add("PlatName");
    dt.Columns.Add("ShopName");
    dt.Columns.Add("State");
    dt.Columns.Add("GoodsName");
    dt.Columns.Add("GoodsUrl");
    dt.Columns.Add("UnitPrice");
    dt.Columns.Add("ServiceFee");
    dt.Columns.Add("TaskCount");
    dt.Columns.Add("StockCount");
    dt.Columns.Add("TaskRemark");
    foreach (var item in rows)
    {
        // Rows.Add matches values by position, so this argument order must follow the order in
        // which the columns were added above.
        dt.Rows.Add(item.CreateTime, item.Id, item.PlatName, item.ShopName, item.State, item.GoodsName, item.GoodsUrl, item.UnitPrice, item.ServiceFee, item.TaskCount,item.StockCount,item.TaskRemark);
    }


    var stream = NPOIHelper.ExportExcel(new NPOIExcel
                {

                    NPOISheets = new List<NPOISheet>
                    {
                        new NPOISheet
                        {
                                // Each colName repeats a DataTable column name from above in the
                                // same order, and colTitles gives that column's header text.
                                columns = new List<NPOIColumn>
                                {
                                    new NPOIColumn(){colName = "CreateTime",  colTitles =new List<string>(){"创建时间"}},
                                    new NPOIColumn(){colName = "Id",  colTitles =new List<string>(){"编号"}},
                                    new NPOIColumn(){colName = "PlatName",  colTitles =new List<string>(){"平台名"}},
                                    new NPOIColumn(){colName = "ShopName",  colTitles =new List<string>(){"店铺"}},
                                    new NPOIColumn(){colName = "State",  colTitles =new List<string>(){"状态"}},
                                    new NPOIColumn(){colName = "GoodsName",  colTitles =new List<string>(){"商品标题"}},
                                    new NPOIColumn(){colName = "GoodsUrl",  colTitles =new List<string>(){"商品地址"}},
                                    new NPOIColumn(){colName = "UnitPrice",  colTitles =new List<string>(){"单价"}},
                                    new NPOIColumn(){colName = "ServiceFee",  colTitles =new List<string>(){"费用"}},
                                    new NPOIColumn(){colName = "TaskCount",  colTitles =new List<string>(){"任务数量"}},
                                    new NPOIColumn(){colName = "StockCount",  colTitles =new List<string>(){"库存数量"}},
                                    new NPOIColumn(){colName = "TaskRemark",  colTitles =new List<string>(){"任务备注"}}
                                },
                                sheetName = "任务列表",
                                dtData = dt,
                                titleRowCount = 1

                        }
                    }

                });
    // Returns the stream's bytes with the legacy Excel MIME type and an .xls file name.
    return File(stream.ToArray(), "application/vnd.ms-excel", "任务信息.xls");
 

        }

        #endregion

    }


}
