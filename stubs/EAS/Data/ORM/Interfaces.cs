// 替身(stand-in)：EAS.Data.ORM 的接口与ORM访问器，按本项目的调用方编写，只含被调用的成员。
using System.Collections.Generic;
using EAS.Data.Access;

namespace EAS.Data.ORM
{
    /// <summary>
    /// 实体(表的一行)
    /// </summary>
    public interface IEntity
    {
        /// <summary>
        /// 数据访问器
        /// </summary>
        IDataAccessor DataAccessor { get; set; }

        /// <summary>
        /// 最近一次Refresh是否找到了记录
        /// </summary>
        bool Exists { get; }

        /// <summary>
        /// 按主键重新读取
        /// </summary>
        void Refresh();

        /// <summary>
        /// 插入
        /// </summary>
        void Insert();

        /// <summary>
        /// 按主键修改
        /// </summary>
        void Update();
    }

    /// <summary>
    /// 表(实体的集合)
    /// </summary>
    public interface ITable
    {
        /// <summary>
        /// 行
        /// </summary>
        List<IEntity> Rows { get; }
    }

    /// <summary>
    /// ORM访问器
    /// </summary>
    public interface IOrmAccessor
    {
        /// <summary>
        /// 数据访问器
        /// </summary>
        IDataAccessor DataAccessor { get; set; }

        /// <summary>
        /// 读取全表
        /// </summary>
        void Query(Table table);
    }

    /// <summary>
    /// ORM访问器
    /// </summary>
    public class OrmAccessor : IOrmAccessor
    {
        /// <summary>
        /// 数据访问器
        /// </summary>
        public IDataAccessor DataAccessor { get; set; }

        /// <summary>
        /// 读取全表
        /// </summary>
        public void Query(Table table)
        {
            table.Fill(this.DataAccessor, null);
        }
    }
}
