// 替身(stand-in)：EAS.Data.ORM 的查询条件，按本项目的调用方编写；条件值都作为参数，SqlText 的SQL原样使用。
using System.Collections;
using System.Collections.Generic;

namespace EAS.Data.ORM
{
    /// <summary>
    /// 条件元素类型
    /// </summary>
    public enum ElementType
    {
        /// <summary>等于</summary>
        Equal,
        /// <summary>值为原样使用的SQL文本</summary>
        SqlText,
        /// <summary>LIKE，值原样作为模式</summary>
        SqlLike,
        /// <summary>BETWEEN，值为含上下限两项的列表</summary>
        SqlBetween
    }

    /// <summary>
    /// 条件组合方式
    /// </summary>
    public enum ElementCombineType
    {
        /// <summary>并且</summary>
        And,
        /// <summary>或者</summary>
        Or
    }

    /// <summary>
    /// 条件元素
    /// </summary>
    public class ConditionElement
    {
        internal ConditionElement(string name, object value, ElementType elementType, bool descending)
        {
            this.Name = name;
            this.Value = value;
            this.ElementType = elementType;
            this.Descending = descending;
        }

        /// <summary>列名</summary>
        public string Name { get; private set; }

        /// <summary>值</summary>
        public object Value { get; private set; }

        /// <summary>类型</summary>
        public ElementType ElementType { get; private set; }

        /// <summary>排序元素是否降序</summary>
        public bool Descending { get; private set; }

        internal string ToSql(List<object> parameters)
        {
            switch (this.ElementType)
            {
                case ElementType.SqlText:
                    return "(" + this.Value + ")";
                case ElementType.SqlLike:
                    return this.Name + " like " + Table.AddParameter(parameters, this.Value);
                case ElementType.SqlBetween:
                    IList bounds = (IList)this.Value;
                    return this.Name + " between " + Table.AddParameter(parameters, bounds[0]) + " and " + Table.AddParameter(parameters, bounds[1]);
                default:
                    return this.Name + "=" + Table.AddParameter(parameters, this.Value);
            }
        }
    }

    /// <summary>
    /// 查询条件：元素之间为AND
    /// </summary>
    public class Condition
    {
        private readonly List<ConditionElement> elements = new List<ConditionElement>();
        private readonly List<ConditionElement> orders = new List<ConditionElement>();
        private readonly List<KeyValuePair<Condition, ElementCombineType>> conditions = new List<KeyValuePair<Condition, ElementCombineType>>();

        /// <summary>
        /// 添加等于条件
        /// </summary>
        public ConditionElement AddElement(string name, object value)
        {
            return AddElement(name, value, ElementType.Equal);
        }

        /// <summary>
        /// 添加条件
        /// </summary>
        public ConditionElement AddElement(string name, object value, ElementType elementType)
        {
            ConditionElement element = new ConditionElement(name, value, elementType, false);
            elements.Add(element);
            return element;
        }

        /// <summary>
        /// 添加升序排序
        /// </summary>
        public ConditionElement AddOrderElement(string name)
        {
            return AddOrderElement(name, false);
        }

        /// <summary>
        /// 添加排序，descending为true时降序
        /// </summary>
        public ConditionElement AddOrderElement(string name, bool descending)
        {
            ConditionElement element = new ConditionElement(name, null, ElementType.Equal, descending);
            orders.Add(element);
            return element;
        }

        /// <summary>
        /// 组合另一条件：(本条件) combineType (condition)
        /// </summary>
        public void AddCondition(Condition condition, ElementCombineType combineType)
        {
            conditions.Add(new KeyValuePair<Condition, ElementCombineType>(condition, combineType));
        }

        /// <summary>
        /// 生成" where …"与" order by …"，参数值加入parameters
        /// </summary>
        internal string ToSql(List<object> parameters)
        {
            string sqlText = Where(parameters);
            if (sqlText.Length > 0)
                sqlText = " where " + sqlText;
            if (orders.Count > 0)
                sqlText += " order by " + string.Join(",", orders.ConvertAll(delegate(ConditionElement order) { return order.Name + (order.Descending ? " desc" : " asc"); }));
            return sqlText;
        }

        private string Where(List<object> parameters)
        {
            string sqlText = string.Join(" and ", elements.ConvertAll(delegate(ConditionElement element) { return element.ToSql(parameters); }));
            foreach (KeyValuePair<Condition, ElementCombineType> pair in conditions)
                sqlText = "(" + sqlText + ") " + (pair.Value == ElementCombineType.Or ? "or" : "and") + " (" + pair.Key.Where(parameters) + ")";
            return sqlText;
        }
    }
}
