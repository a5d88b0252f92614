// 替身(stand-in)：EAS.Data.ORM.Table，按本项目的调用方编写；查询、插入、修改、删除都生成带参数的SQL交给数据访问器。
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using EAS.Context;
using EAS.Data.Access;
using EAS.Data.Describing;

namespace EAS.Data.ORM
{
    /// <summary>
    /// 表(实体的集合)
    /// </summary>
    public abstract class Table : ITable
    {
        private readonly ColumnCollection columns;
        private readonly List<IEntity> rows = new List<IEntity>();
        private IDataAccessor dataAccessor = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        protected Table()
        {
            columns = new ColumnCollection(this);
        }

        /// <summary>
        /// 构造函数(用于序列化；替身不保存序列化状态)
        /// </summary>
        protected Table(SerializationInfo info, StreamingContext context) : this() { }

        /// <summary>
        /// 表名
        /// </summary>
        public abstract string DbTableName { get; }

        /// <summary>
        /// 实体类型
        /// </summary>
        public abstract Type EntityType { get; }

        /// <summary>
        /// 主键列名
        /// </summary>
        public string[] PrimaryKeyNames { get; set; }

        /// <summary>
        /// 列
        /// </summary>
        public ColumnCollection Columns
        {
            get { return columns; }
        }

        /// <summary>
        /// 行
        /// </summary>
        public List<IEntity> Rows
        {
            get { return rows; }
        }

        /// <summary>
        /// ORM访问器
        /// </summary>
        public IOrmAccessor OrmAccessor { get; set; }

        /// <summary>
        /// 数据访问器：未绑定时取OrmAccessor的，再无则取容器中的"DataAccessor"
        /// </summary>
        public IDataAccessor DataAccessor
        {
            get { return ContextHelper.GetDataAccessor(dataAccessor, this.OrmAccessor); }
            set { dataAccessor = value; }
        }

        /// <summary>
        /// 添加列
        /// </summary>
        /// <param name="caption">标题</param>
        /// <param name="name">列名</param>
        /// <param name="dbType">类型</param>
        protected void AddProperty(string caption, string name, DbType dbType)
        {
            columns.Add(new Column(caption, name, dbType, null));
        }

        /// <summary>
        /// 创建查询条件
        /// </summary>
        public Condition CreateCondition()
        {
            return new Condition();
        }

        /// <summary>
        /// 按条件查询，结果放入Rows
        /// </summary>
        public void Query(Condition condition)
        {
            Fill(this.DataAccessor, condition);
        }

        /// <summary>
        /// 按条件删除
        /// </summary>
        public void Delete(Condition condition)
        {
            List<object> parameters = new List<object>();
            string sqlText = "delete from " + this.DbTableName + condition.ToSql(parameters);
            this.DataAccessor.Execute(sqlText, parameters);
        }

        /// <summary>
        /// 按条件修改：values为列名与新值
        /// </summary>
        public void Update(Dictionary<string, object> values, Condition condition)
        {
            List<object> parameters = new List<object>();
            List<string> sets = new List<string>();
            foreach (KeyValuePair<string, object> pair in values)
                sets.Add(pair.Key + "=" + AddParameter(parameters, pair.Value));
            string sqlText = "update " + this.DbTableName + " set " + string.Join(",", sets) + condition.ToSql(parameters);
            this.DataAccessor.Execute(sqlText, parameters);
        }

        /// <summary>
        /// 按条件修改：columns为列名与新值
        /// </summary>
        public void Update(ColumnCollection columns, Condition condition)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            foreach (Column column in columns)
                values[column.Name] = column.Value;
            Update(values, condition);
        }

        /// <summary>
        /// 插入一行：values中有的列
        /// </summary>
        internal void Insert(IDictionary<string, object> values)
        {
            List<object> parameters = new List<object>();
            List<string> names = new List<string>();
            List<string> marks = new List<string>();
            foreach (Column column in columns)
            {
                if (values.ContainsKey(column.Name))
                {
                    names.Add(column.Name);
                    marks.Add(AddParameter(parameters, values[column.Name]));
                }
            }
            string sqlText = "insert into " + this.DbTableName + " (" + string.Join(",", names) + ") values (" + string.Join(",", marks) + ")";
            this.DataAccessor.Execute(sqlText, parameters);
        }

        /// <summary>
        /// 用accessor按条件(null为全表)查询，结果放入Rows
        /// </summary>
        internal void Fill(IDataAccessor accessor, Condition condition)
        {
            List<object> parameters = new List<object>();
            List<string> names = columns.ConvertAll(delegate(Column column) { return column.Name; });
            string sqlText = "select " + string.Join(",", names) + " from " + this.DbTableName
                + (condition == null ? string.Empty : condition.ToSql(parameters));
            rows.Clear();
            foreach (object[] row in accessor.QueryRows(sqlText, parameters))
            {
                Entity entity = (Entity)Activator.CreateInstance(this.EntityType);
                for (int i = 0; i < names.Count; i++)
                    entity[names[i]] = row[i];
                entity.OrmAccessor = this.OrmAccessor;
                entity.DataAccessor = accessor;
                entity.Exists = true;
                rows.Add(entity);
            }
        }

        /// <summary>
        /// 加入一个参数值，返回其在SQL中的名称(@p0、@p1…)
        /// </summary>
        internal static string AddParameter(List<object> parameters, object value)
        {
            parameters.Add(value);
            return "@p" + (parameters.Count - 1);
        }
    }
}
