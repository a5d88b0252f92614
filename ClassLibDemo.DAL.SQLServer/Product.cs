/*
 * Maps one row of the product table to typed properties and offers two scalar queries for
 * numbering rows. Each property reads and writes a column through the base Entity indexer by its
 * upper-case name, and returns 0 or an empty string when the column is null. TableType points to
 * ProductList, which declares the columns and names the table dbo.PRODUCT. GetMaxIdn and
 * GetMaxNewIdn run on whatever DataAccessor the entity holds, so it must be set before either is
 * called.
 */
using System;

using EAS.Data;
using EAS.Data.Access;
using EAS.Data.Describing;
using EAS.Data.ORM;

namespace ClassLibDemo.DAL.SQLServer
{
    /// <summary>
    /// 行
    /// </summary>
    [Serializable]
    public class Product : Entity, ClassLibDemo.DAL.Interface.IProduct
    {
        /// <summary>
        /// Creates an empty row; every property reads as its null default until it is set.
        /// </summary>
        public Product()
            : base()
        { }
        /// <summary>
        /// 构造函数(用于序列化)
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected Product(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// 表类型
        /// </summary>
        public override Type TableType { get { return typeof(ProductList); } }

        #region 属性
        /// <summary>
        /// 记录序号
        /// </summary>
        public int Idn { get { return this["IDN"] == null ? 0 : Convert.ToInt32(this["IDN"]); } set { this["IDN"] = value; } }
        /// <summary>
        /// 产品编号
        /// </summary>
        public string Code { get { return this["CODE"] == null ? string.Empty : this["CODE"].ToString(); } set { this["CODE"] = value; } }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string Name { get { return this["NAME"] == null ? string.Empty : this["NAME"].ToString(); } set { this["NAME"] = value; } }
        /// <summary>
        /// 产品规格
        /// </summary>
        public string Spec { get { return this["SPEC"] == null ? string.Empty : this["SPEC"].ToString(); } set { this["SPEC"] = value; } }
        /// <summary>
        /// 产品单位
        /// </summary>
        public string Unit { get { return this["UNIT"] == null ? string.Empty : this["UNIT"].ToString(); } set { this["UNIT"] = value; } }
        /// <summary>
        /// 备注
        /// </summary>
        public string Description { get { return this["DESCRIPTION"] == null ? string.Empty : this["DESCRIPTION"].ToString(); } set { this["DESCRIPTION"] = value; } }
        #endregion

        /// <summary>
        /// 获取当前记录最大值
        /// </summary>
        /// <returns></returns>
        public int GetMaxIdn()
        {
            // isnull turns the NULL that max returns on an empty table into 0, so the query always
            // yields a number: rows with idn 3 and 41 give 41.
            string sqlText = "select isnull(max(idn),0) maxid from " + this.DbTableName;
            // The scalar comes back as object and is unboxed with (int), which needs the database
            // to return a 32-bit integer.
            return (int)this.DataAccessor.Query(sqlText);
        }
        /// <summary>
        /// 获取当前记录新的最大值
        /// </summary>
        /// <returns></returns>
        public int GetMaxNewIdn()
        {
            // Same query plus one, giving the next free idn: an empty table gives 1, and a maximum
            // of 41 gives 42.
            string sqlText = "select isnull(max(idn),0)+1 maxid from " + this.DbTableName;
            return (int)this.DataAccessor.Query(sqlText);
        }
    }
}
