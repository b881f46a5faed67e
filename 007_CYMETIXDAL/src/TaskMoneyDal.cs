using System;
using System.Collections.Generic;
using CYMETIX.Model;
using CYMETIX.ORM;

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
    }
}
