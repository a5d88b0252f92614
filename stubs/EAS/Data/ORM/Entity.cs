// 替身(stand-in)：EAS.Data.ORM.Entity，按本项目的调用方编写；行的读写都经所属表类(TableType)生成带参数的SQL。
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using EAS.Context;
using EAS.Data.Access;
using EAS.Data.Describing;

namespace EAS.Data.ORM
{
    /// <summary>
    /// 实体(表的一行)
    /// </summary>
    public abstract class Entity : IEntity
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private IDataAccessor dataAccessor = null;
        private Table table = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        protected Entity() { }

        /// <summary>
        /// 构造函数(用于序列化；替身不保存序列化状态)
        /// </summary>
        protected Entity(SerializationInfo info, StreamingContext context) : this() { }

        /// <summary>
        /// 表类型
        /// </summary>
        public abstract Type TableType { get; }

        /// <summary>
        /// 列值(列名不分大小写)；未设置或NULL为null
        /// </summary>
        public object this[string name]
        {
            get
            {
                object value;
                return values.TryGetValue(name, out value) ? value : null;
            }
            set { values[name] = value; }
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
        /// 表名
        /// </summary>
        public string DbTableName
        {
            get { return Table.DbTableName; }
        }

        /// <summary>
        /// 最近一次Refresh是否找到了记录
        /// </summary>
        public bool Exists { get; internal set; }

        /// <summary>
        /// 按主键重新读取；找不到时各列保持原值
        /// </summary>
        public void Refresh()
        {
            Table bound = BoundTable();
            bound.Query(KeyCondition());
            this.Exists = bound.Rows.Count > 0;
            if (this.Exists)
            {
                foreach (Column column in bound.Columns)
                    values[column.Name] = ((Entity)bound.Rows[0])[column.Name];
            }
        }

        /// <summary>
        /// 插入已设置的各列
        /// </summary>
        public void Insert()
        {
            BoundTable().Insert(values);
            this.Exists = true;
        }

        /// <summary>
        /// 按主键修改已设置的非主键列
        /// </summary>
        public void Update()
        {
            Dictionary<string, object> changes = new Dictionary<string, object>();
            foreach (Column column in Table.Columns)
            {
                if (values.ContainsKey(column.Name) && Array.IndexOf(Table.PrimaryKeyNames, column.Name) < 0)
                    changes.Add(column.Name, values[column.Name]);
            }
            BoundTable().Update(changes, KeyCondition());
        }

        /// <summary>
        /// 按主键删除
        /// </summary>
        public void Delete()
        {
            BoundTable().Delete(KeyCondition());
            this.Exists = false;
        }

        /// <summary>
        /// 所属表类的实例(描述列、主键与表名)
        /// </summary>
        private Table Table
        {
            get
            {
                if (table == null)
                    table = (Table)Activator.CreateInstance(this.TableType);
                return table;
            }
        }

        private Table BoundTable()
        {
            Table.DataAccessor = this.DataAccessor;
            return Table;
        }

        private Condition KeyCondition()
        {
            Condition condition = new Condition();
            foreach (string key in Table.PrimaryKeyNames)
                condition.AddElement(key, this[key]);
            return condition;
        }
    }
}
