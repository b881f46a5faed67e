using System;
using System.Collections.Generic;
using CYMETIX.Model;
using CYMETIX.ORM;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 任务订单
    /// </summary>
    public class TaskMoneyOrderDal : BaseRepository<TaskMoneyOrderModel>
    {
        /// <summary>
        /// 已完成的订单数，strWhere 以 " and ..." 追加条件（如限定今日任务）
        /// </summary>
        public int GetOrderCountToday(string strWhere)
        {
            return Count("where State=@State" + strWhere, new { State = TaskMoneyOrderModel.EnumState.Finish });
        }

        /// <summary>
        /// 近 days 天（含今天）每天接的订单数：AcceptTime 为 yyyy-MM-dd，OrderCount 为订单数；无订单的天不返回
        /// </summary>
        public IList<dynamic> GetCountInDays(int days, string strWhere = "")
        {
            return GetListByDynamic("select convert(varchar(10),AcceptTime,120) as AcceptTime, count(*) as OrderCount from CYMETIX_TaskMoneyOrder"
                + " where AcceptTime>=@BeginTime" + strWhere + " group by convert(varchar(10),AcceptTime,120)", new { BeginTime = DateTime.Today.AddDays(1 - days) });
        }
    }
}
