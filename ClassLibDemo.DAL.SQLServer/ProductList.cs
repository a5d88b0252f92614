/*
 * Defines the product table dbo.PRODUCT, keyed by CODE, and provides queries, a delete and
 * description updates built on the ORM's Condition objects. Each query method creates a Condition
 * from this table and adds elements such as LIKE, BETWEEN or raw SQL text. It then passes the
 * Condition to Query, which loads the matching Product rows into this list. DeleteProduct and the
 * two UpdateProductDescription methods apply the same kind of condition to change rows in the
 * database without loading entities.
 */
using System;
using System.Collections.Generic;
using System.Data;

using EAS.Data;
using EAS.Data.Access;
using EAS.Data.Describing;
using EAS.Data.ORM;

namespace ClassLibDemo.DAL.SQLServer
{
    /// <summary>
    /// 产品集合类
    /// </summary>
    [Serializable]
    public class ProductList : Table, ClassLibDemo.DAL.Interface.IProductList
    {
        /// <summary>
        /// 构造：初始化表结构
        /// </summary>
        public ProductList()
            : base()
        {
            //添加列
            this.AddProperty("记录编号", "IDN", DbType.Int32);
            // Column names here are upper case and must match the indexer names used in Product.
            this.AddProperty("产品编码", "CODE", DbType.String);
            this.AddProperty("产品名称", "NAME", DbType.String);
            this.AddProperty("产品规格", "SPEC", DbType.String);
            this.AddProperty("单位", "UNIT", DbType.String);
            this.AddProperty("说明", "DESCRIPTION", DbType.String);

            //设置主键
            this.PrimaryKeyNames = new string[] { "CODE" };
        }

        protected ProductList(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// 表名
        /// </summary>
        public override string DbTableName
        {
            get { return "dbo.PRODUCT"; }
        }

        /// <summary>
        /// 实体类型
        /// </summary>
        public override Type EntityType
        {
            get { return typeof(Product); }
        }

        /// <summary>
        /// 查询：根据产品单位查询所有满足单位条件的产品集合
        /// </summary>
        /// <param name="unit"></param>
        public void GetProductListByUnit(string unit)
        {
            Condition condition = this.CreateCondition();
            // Element with no ElementType, matching UNIT against unit.
            condition.AddElement("UNIT", unit);
            // Results are ordered by IDN.
            condition.AddOrderElement("IDN");
            this.Query(condition);
        }
        public void GetProductListByCode1(string code)
        {
            // Builds a raw predicate on the first character of CODE, so code "A" gives
            // left(CODE,1)='A'. Single quotes are doubled so the value stays inside the literal,
            // and a null code is treated as an empty string.
            string sqlText = "left(CODE,1)='" + (code ?? string.Empty).Replace("'", "''") + "'";
            Condition condition = this.CreateCondition();
            // ElementType.SqlText puts sqlText into the query as written.
            condition.AddElement("SQL", sqlText, ElementType.SqlText);
            condition.AddOrderElement("IDN", true);
            this.Query(condition);
        }
        public void GetProductListByCode2(string code)
        {
            Condition condition = this.CreateCondition();
            // SqlLike matches CODE as a pattern instead of by equality.
            condition.AddElement("CODE", code, ElementType.SqlLike);
            this.Query(condition);
        }
        public void GetProductListByIDN(int iStart, int iEnd)
        {
            Condition condition = this.CreateCondition();
            // BETWEEN takes its bounds as a two-item list with the start first: 3 and 7 select IDN
            // 3 through 7 inclusive, and no row matches if iStart exceeds iEnd.
            List<int> parameters = new List<int>(2);
            parameters.Add(iStart);
            parameters.Add(iEnd);
            condition.AddElement("IDN", parameters, ElementType.SqlBetween);
            this.Query(condition);
        }
        public void GetProductListByIDNAndCode(int iStart, int iEnd, string code)
        {
            Condition condition = this.CreateCondition();
            List<int> parameters = new List<int>(2);
            parameters.Add(iStart);
            parameters.Add(iEnd);
            condition.AddElement("IDN", parameters, ElementType.SqlBetween);
            string sqlText = "left(CODE,1)='" + (code ?? string.Empty).Replace("'", "''") + "'";
            // The range and the first-character test sit in one condition, unlike the Or-joined
            // sub-condition used in GetProductListByIDNOrCodeUnit.
            condition.AddElement("SQL", sqlText, ElementType.SqlText);
            this.Query(condition);
        }
        public void GetProductListByIDNOrCodeUnit(int iStart, int iEnd, string code, string unit)
        {
            Condition condition1 = this.CreateCondition();
            List<int> parameters = new List<int>(2);
            parameters.Add(iStart);
            parameters.Add(iEnd);
            condition1.AddElement("IDN", parameters, ElementType.SqlBetween);

            Condition condition2 = this.CreateCondition();
            condition2.AddElement("CODE", code, ElementType.SqlLike);
            condition2.AddElement("UNIT", unit);

            // Joins condition2 to condition1 with Or, so rows in the IDN range qualify, and so do
            // rows matching condition2's CODE and UNIT elements.
            condition1.AddCondition(condition2, ElementCombineType.Or);

            this.Query(condition1);
        }

        /// <summary>
        /// 产品删除
        /// </summary>
        /// <param name="iStart"></param>
        /// <param name="iEnd"></param>
        /// <param name="unit"></param>
        public void DeleteProduct(int iStart, int iEnd, string unit)
        {
            Condition condition = this.CreateCondition();
            List<int> parameters = new List<int>(2);
            parameters.Add(iStart);
            parameters.Add(iEnd);
            condition.AddElement("IDN", parameters, ElementType.SqlBetween);
            condition.AddElement("UNIT", unit);
            // Deletes matching rows in dbo.PRODUCT directly, limited both by the IDN range and by
            // UNIT.
            this.Delete(condition);
        }
        public void UpdateProductDescription(string code,string unit, string desc)
        {
            Condition condition = this.CreateCondition();
            condition.AddElement("CODE", code, ElementType.SqlLike);
            condition.AddElement("UNIT", unit);

            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("DESCRIPTION", desc);
            // Sets only DESCRIPTION, to desc, on every row that matches the condition.
            this.Update(dict, condition);
        }
        public void UpdateProductDescription2(string code, string unit, string desc)
        {
            Condition condition = this.CreateCondition();
            condition.AddElement("CODE", code, ElementType.SqlLike);
            condition.AddElement("UNIT", unit);

            // Same update as UpdateProductDescription, but the new value is given as a typed
            // column collection tied to this table instead of a dictionary.
            ColumnCollection columns = new ColumnCollection(this);
            columns.AddColumn("DESCRIPTION", DbType.String, desc);
            this.Update(columns, condition);
        }
    }
}
