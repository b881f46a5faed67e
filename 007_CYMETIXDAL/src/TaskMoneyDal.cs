using System;
using System.Collections.Generic;
using CYMETIX.Model;
using CYMETIX.ORM;
using System.Linq;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 红包任务
    /// </summary>
    public class TaskMoneyDal : BaseRepository<TaskMoneyModel>
    {
        /// <summary>
        /// 今日发布任务的单数（今天 0 点以后创建的任务的 TaskCount 之和）
        /// </summary>
        public int GetTaskCountToday()
        {
            return Convert.ToInt32(ExecuteScalar("select isnull(sum(TaskCount),0) from CYMETIX_TaskMoney where CreateTime>=@Today", new { Today = DateTime.Today }));
        }

        /// <summary>
        /// 近 days 天（含今天）每天发布的任务数：CreateTime 为当天某任务的创建时间，TaskCount 为任务数；无任务的天不返回
        /// </summary>
        public IList<dynamic> GetCountInDays(int days, string strWhere = "")
        {
            return GetListByDynamic("select a.CreateTime, b.TaskCount from CYMETIX_TaskMoney a inner join (select min(Id) as Id, count(*) as TaskCount from CYMETIX_TaskMoney"
                + " where CreateTime>=@BeginTime" + strWhere + " group by convert(varchar(10),CreateTime,120)) b on a.Id=b.Id", new { BeginTime = DateTime.Today.AddDays(1 - days) });
        }

        /// <summary>
        /// 任务大厅：上架中且有库存的任务（带平台名和图标），条件 platformId
        /// </summary>
        public IList<object> GetTaskHallListPage(int pageIndex, int pageSize, Dictionary<string, string> where, string orderBy, out int recordCount)
        {
            var sql = "select t.*, p.Name PlatName, p.IconPath PlatIcon from CYMETIX_TaskMoney t left join CYMETIX_TaskPlatform p on p.Id=t.PlatformId where t.State=@State and t.StockCount>0"
                + (where.ContainsKey("platformId") ? " and t.PlatformId=@platformId" : "");
            var param = new Dictionary<string, string>(where) { { "State", ((int)TaskMoneyModel.EnumState.OnsaleNotAccept).ToString() } };
            return this.Page(pageIndex, pageSize, sql, orderBy, param, out recordCount).Select(t => (object)new
            {
                t.Id, t.PlatformId, t.PlatName, t.PlatIcon, t.GoodsName, t.GoodsPic, t.UnitPrice, t.Commission, t.TaskCount, t.StockCount, CreateTime = t.CreateTime.ToString("yyyy-MM-dd HH:mm:ss")
            }).ToList();
        }
    }
}
