// 替身(stand-in)：EAS.Data.Describing 的列描述，按本项目的调用方编写，只含被调用的成员。
using System.Collections.Generic;
using System.Data;
using EAS.Data.ORM;

namespace EAS.Data.Describing
{
    /// <summary>
    /// 列
    /// </summary>
    public class Column
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public Column(string caption, string name, DbType dbType, object value)
        {
            this.Caption = caption;
            this.Name = name;
            this.DbType = dbType;
            this.Value = value;
        }

        /// <summary>标题</summary>
        public string Caption { get; private set; }

        /// <summary>列名</summary>
        public string Name { get; private set; }

        /// <summary>类型</summary>
        public DbType DbType { get; private set; }

        /// <summary>值</summary>
        public object Value { get; private set; }
    }

    /// <summary>
    /// 列集合
    /// </summary>
    public class ColumnCollection : List<Column>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="table">列所属的表(替身不使用)</param>
        public ColumnCollection(Table table) { }

        /// <summary>
        /// 添加带值的列
        /// </summary>
        public Column AddColumn(string name, DbType dbType, object value)
        {
            Column column = new Column(name, name, dbType, value);
            this.Add(column);
            return column;
        }
    }
}
