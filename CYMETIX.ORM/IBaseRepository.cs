/*
 * Declares a generic data-access contract for records of type T: insert, delete, update,
 * single-record and list queries, paged queries, and raw SQL execution. Most members take an
 * optional IDbTransaction that defaults to null, so callers can group several calls in one
 * transaction; GetListPage, GetListPageByDynamic and Count take none.
 */
using System.Collections.Generic;
using System.Data;

namespace CYMETIX.ORM
{
    /// <summary>
    /// 仓储接口
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IBaseRepository<T>
    {
        #region 增加数据
        int Insert(T model, IDbTransaction trans = null);
        #endregion

        #region 删除数据
        bool Delete(int Id ,IDbTransaction trans = null);
        /// <summary>
        /// Removes rows matched by a caller-written condition fragment, with param supplying its
        /// parameter values, rather than by a single Id.
        /// </summary>
        bool DeleteList(string sqlWhere, object param = null, IDbTransaction trans = null);
        #endregion

        #region 更新数据
        bool Update(T model, IDbTransaction trans = null);
        #endregion

        #region 查询单一数据
        T GetModel(int Id, IDbTransaction trans = null);
        T GetModel(string sqlWhere, object param, IDbTransaction trans = null);
        #endregion

        #region 获取列表
        IList<T> GetList(object param, IDbTransaction trans = null);
        IList<T> GetList(string sql, object param = null, IDbTransaction trans = null);

        IList<T> GetListBySql(string sql, object param = null, IDbTransaction trans = null);
        /// <summary>
        /// Returns untyped dynamic rows, for result shapes that need not match T.
        /// </summary>
        IList<dynamic> GetListByDynamic(string sql, object param = null, IDbTransaction trans = null);
        #endregion

        #region 分页查询数据

        /// <summary>
        /// 查询分页,返回泛型集合
        /// </summary>
        /// <param name="pageNum">当前页数</param>
        /// <param name="rowsNum">每页数量</param>
        /// <param name="sqlWhere">查询条件</param>
        /// <param name="orderBy">排序字段</param>
        /// <returns></returns>
        IList<T> GetListPage(int pageNum, int rowsNum, string sqlWhere, string orderBy, object param = null);

        /// <summary>
        /// Besides the requested page, the total matching row count comes back through recordCount,
        /// which C# requires every implementation to assign.
        /// </summary>
        IList<dynamic> GetListPageByDynamic(int pageNum, int rowsNum, string sqlWhere, string orderBy, out int recordCount, object param = null);

        #endregion

        #region 其他语句
        int Execute(string sql, object param = null, IDbTransaction trans = null);

        int Count(string sqlWhere, object param = null);
        #endregion

        #region 返回值
        object ExecuteScalar(string sql, object param = null, IDbTransaction trans = null);
        #endregion
    }
}
