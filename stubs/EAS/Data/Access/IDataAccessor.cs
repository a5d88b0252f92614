// 替身(stand-in)：EAS.Data.Access 的数据访问接口，按本项目的调用方编写，只含被调用的成员及替身内部所需的成员。
using System.Collections.Generic;

namespace EAS.Data.Access
{
    /// <summary>
    /// 事务处理方法
    /// </summary>
    /// <param name="accessor">事务内的数据访问器</param>
    public delegate void TransactionHandler(IDataAccessor accessor);

    /// <summary>
    /// 带参数的事务处理方法
    /// </summary>
    /// <param name="accessor">事务内的数据访问器</param>
    /// <param name="parameters">调用时传入的参数</param>
    public delegate void TransactionHandler2(IDataAccessor accessor, params object[] parameters);

    /// <summary>
    /// 数据访问器
    /// </summary>
    public interface IDataAccessor
    {
        /// <summary>
        /// 执行查询，返回第一行第一列的值，NULL返回null
        /// </summary>
        object Query(string sqlText);

        /// <summary>
        /// 执行查询，返回各行的值(NULL为null)；parameters依次对应@p0、@p1…
        /// </summary>
        List<object[]> QueryRows(string sqlText, IList<object> parameters);

        /// <summary>
        /// 执行命令，返回受影响的行数；parameters依次对应@p0、@p1…
        /// </summary>
        int Execute(string sqlText, IList<object> parameters);

        /// <summary>
        /// 在一个事务中执行handler：返回时提交，抛出异常时回滚并重新抛出
        /// </summary>
        void TransactionExecute(TransactionHandler handler);

        /// <summary>
        /// 在一个事务中执行handler(parameters)：返回时提交，抛出异常时回滚并重新抛出
        /// </summary>
        void TransactionExecute(TransactionHandler2 handler, params object[] parameters);
    }
}
