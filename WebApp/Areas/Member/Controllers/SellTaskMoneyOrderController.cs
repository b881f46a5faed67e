/*
 * Builds a spreadsheet of task orders for the signed-in merchant from query-string filters. The
 * action first limits the query either to all of the merchant's tasks or to one task whose owner
 * it has checked. It then adds the optional filters and loads every matching order in one call.
 * Next it copies the chosen fields into a DataTable and passes that to the NPOI export helper. The
 * resulting bytes go back as an .xls download, and the DataTable column names must match the
 * colName values in the sheet definition.
 */
#region

using CYMETIX.DAL;
using CYMETIX.Model;
using CYMETIX.MvcEx;
using CYMETIX.ORM.Common;
using System.Linq;
using System.Web.Mvc;

#endregion

namespace WebApp.Areas.Member.Controllers
{
    public partial class SellTaskMoneyOrderController : BaseController
    {
        public ActionResult ExportResult()
        {
            // Sorts by Id descending, so orders with higher Ids come first in the sheet.
            var order = "Id desc";
            // Filter keys are read by GetListPage, and every value is passed as a string,
            // including numbers and dates.
            var filter = new System.Collections.Generic.Dictionary<string, string>();
            var taskid = CYMETIX.Core.Common.EKRequest.GetQueryInt("TaskId");
            // With TaskId 0 no single task is chosen, so the owner filter limits the orders to
            // tasks that belong to userId.
            if (taskid == 0)
            {
                filter.Add("TaskUserId",userId.ToString());
            }
            else
            {
                var taskmodel = taskDal.GetModel(taskid);
                // A missing task and a task owned by someone else fail the same way, before any
                // filter is built, so no rows are read for them.
                if (taskmodel == null || taskmodel.UserId != userId)
                {
                    throw new CymetixException((int)ResMsg.Error, "非法操作");
                }
                filter.Add("TaskId", taskid.ToString());
            }
            // Empty values are skipped, so a blank field in the search form does not narrow the
            // result.
            if (!string.IsNullOrEmpty(Request["PlatformId"]))
            {
                filter.Add("PlatformId", CYMETIX.Core.Common.EKRequest.GetQueryString("PlatformId"));
            }
            if (!string.IsNullOrEmpty(Request["ShopId"]))
            {
                filter.Add("ShopId", CYMETIX.Core.Common.EKRequest.GetQueryString("ShopId"));
            }
            if (!string.IsNullOrEmpty(Request["BuyName"]))
            {
                filter.Add("BuyName", CYMETIX.Core.Common.EKRequest.GetQueryString("BuyName"));
            }
            // Only a positive State adds a filter, so 0 (or a value read as 0) exports orders in
            // every state.
            if (CYMETIX.Core.Common.EKRequest.GetQueryInt("State") > 0)
            {
                filter.Add("State", CYMETIX.Core.Common.EKRequest.GetQueryString("State"));
            }
            if (!string.IsNullOrEmpty(Request["StartTime"]))
            {
                // Date-only inputs are widened to whole days, from midnight at the start to
                // 23:59:59 at the end, so both boundary days are included.
                filter.Add("StartTime", CYMETIX.Core.Common.EKRequest.GetQueryString("StartTime")+" 00:00:00");
            }
            if (!string.IsNullOrEmpty(Request["EndTime"]))
            {
                filter.Add("EndTime", CYMETIX.Core.Common.EKRequest.GetQueryString("EndTime") + " 23:59:59");
            }
            var totalrow = 0;
            // Asking for page 1 with a page size of int.MaxValue returns all matching orders in
            // one list, and the call's signature requires totalrow. The projection keeps only the
            // fields that are exported.
            var list = taskOrderDal.GetListPage(1, int.MaxValue, filter, order, ref totalrow).Select(p =>
                 new  
                 {
                     p.Id,p.State,p.ShopName,p.BuyName,p.UnitPrice,p.ExpressName,p.ExpressCode,p.AcceptTime,p.LookGoodsTime,
                     p.PayTime,p.SendTime,p.RecTime,p.FinishTime
                 }   ).ToList();
            // The order in which columns are added here fixes the position of each value in
            // Rows.Add below.
            System.Data.DataTable dataTable = new System.Data.DataTable();
            dataTable.Columns.Add("Id");
            dataTable.Columns.Add("State");
            dataTable.Columns.Add("ShopName");
            dataTable.Columns.Add("BuyName");
            dataTable.Columns.Add("UnitPrice");
            dataTable.Columns.Add("ExpressName");
            dataTable.Columns.Add("ExpressCode");
            dataTable.Columns.Add("AcceptTime");
            dataTable.Columns.Add("LookGoodsTime");
            dataTable.Columns.Add("PayTime");
            dataTable.Columns.Add("SendTime");
            dataTable.Columns.Add("RecTime");
            dataTable.Columns.Add("FinishTime");
            foreach (var item in list)
            {
                // Values are matched to columns by position, so this argument order must follow
                // the Columns.Add order, or values land under the wrong headers.
                dataTable.Rows.Add(item.Id, item.State,item.ShopName,item.BuyName,item.UnitPrice,item.ExpressName,
                    item.ExpressCode,item.AcceptTime,item.LookGoodsTime,item.PayTime,item.SendTime,item.RecTime,item.FinishTime);
            }

            CYMETIX.Core.Tools.NPOIExcel excel = new CYMETIX.Core.Tools.NPOIExcel()
            {
                NPOISheets = new System.Collections.Generic.List<CYMETIX.Core.Tools.NPOISheet>() {
                    new CYMETIX.Core.Tools.NPOISheet(){
                        // Each colName must equal a DataTable column name, colTitles gives its
                        // header text, and titleRowCount=1 means a single header row above the
                        // data.
                        columns=new System.Collections.Generic.List<CYMETIX.Core.Tools.NPOIColumn>(){
                            new CYMETIX.Core.Tools.NPOIColumn(){ colName="Id",colTitles=new System.Collections.Generic.List<string>(){"编号"} },
                            new CYMETIX.Core.Tools.NPOIColumn(){ colName="State",colTitles=new System.Collections.Generic.List<string>(){"状态"} },
                            new CYMETIX.Core.Tools.NPOIColumn(){ colName="ShopName",colTitles=new System.Collections.Generic.List<string>(){"店铺"} },
                            new CYMETIX.Core.Tools.NPOIColumn(){ colName="BuyName",colTitles=new System.Collections.Generic.List<string>(){"买号"} },
                            new CYMETIX.Core.Tools.NPOIColumn(){ colName="UnitPrice",colTitles=new System.Collections.Generic.List<string>(){"商品单价"} },
                            new CYMETIX.Core.Tools.NPOIColumn(){ colName="ExpressName",colTitles=new System.Collections.Generic.List<string>(){"快递名"} },
                            new CYMETIX.Core.Tools.NPOIColumn(){ colName="ExpressCode",colTitles=new System.Collections.Generic.List<string>(){"快递单号"} },
                            new CYMETIX.Core.Tools.NPOIColumn(){ colName="AcceptTime",colTitles=new System.Collections.Generic.List<string>(){"接单时间"} },
                            new CYMETIX.Core.Tools.NPOIColumn(){ colName="LookGoodsTime",colTitles=new System.Collections.Generic.List<string>(){"找到商品时间"} },
                            new CYMETIX.Core.Tools.NPOIColumn(){ colName="PayTime",colTitles=new System.Collections.Generic.List<string>(){"付款时间"} },
                            new CYMETIX.Core.Tools.NPOIColumn(){ colName="SendTime",colTitles=new System.Collections.Generic.List<string>(){"发货时间"} },
                            new CYMETIX.Core.Tools.NPOIColumn(){ colName="RecTime",colTitles=new System.Collections.Generic.List<string>(){"收货时间"} },
                            new CYMETIX.Core.Tools.NPOIColumn(){ colName="FinishTime",colTitles=new System.Collections.Generic.List<string>(){"完成时间"} }
                        },
                        sheetName="订单列表",dtData=dataTable,titleRowCount=1
                    }
                }
            };
            var ms = CYMETIX.Core.Tools.NPOIHelper.ExportExcel(excel);

            // The buffer is sent with the legacy Excel MIME type and a fixed file name, so every
            // export downloads under the same name.
            return File(ms.ToArray(),"application/vnd.ms-excel","订单信息.xls");
        }
    }
}
