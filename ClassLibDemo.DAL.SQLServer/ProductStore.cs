/*
 * Maps one row of the stock table to typed properties, with TableType pointing to
 * ProductStoreList, which keys stock by Code and Price. Properties use the Entity indexer with
 * mixed-case column names, and return 0 or an empty string for null. ProductInList's handlers set
 * Code and Price and then refresh this entity to load any existing row. They then either raise
 * Number and update, or call GetMaxNewIdn and insert.
 */
using System;

using EAS.Data;
using EAS.Data.Access;
using EAS.Data.Describing;
using EAS.Data.ORM;

namespace ClassLibDemo.DAL.SQLServer
{
    /// <summary>
    /// 库存商品表行类
    /// </summary>
    [Serializable]
    public class ProductStore : Entity, ClassLibDemo.DAL.Interface.IProductStore
    {
        /// <summary>
        /// 获取当前记录新的最大值
        /// </summary>
        /// <returns></returns>
        public int GetMaxNewIdn()
        {
            // Next free stock idn: 1 when the table is empty, otherwise the current maximum plus
            // one.
            string sqlText = "select isnull(max(idn),0)+1 maxid from " + this.DbTableName;
            // Uses the accessor set by the caller, which in ProductInList is the transaction's
            // accessor; the scalar must unbox to Int32.
            return (int)this.DataAccessor.Query(sqlText);
        }

        /// <summary>
        /// Empty stock row; Code and Price must be set before Refresh can locate an existing
        /// record.
        /// </summary>
        public ProductStore()
            : base()
        { }
        /// <summary>
        /// 构造函数(用于序列化)
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ProductStore(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
        
        /// <summary>
        /// 表类型
        /// </summary>
        public override Type TableType { get { return typeof(ProductStoreList); } }

        #region 属性
        /// <summary>
        /// 记录序号
        /// </summary>
        public int Idn { get { return this["IDN"] == null ? 0 : Convert.ToInt32(this["IDN"]); } set { this["IDN"] = value; } }
        /// <summary>
        /// 产品编号
        /// </summary>
        public string Code { get { return this["Code"] == null ? string.Empty : this["Code"].ToString(); } set { this["Code"] = value; } }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string Name { get { return this["Name"] == null ? string.Empty : this["Name"].ToString(); } set { this["Name"] = value; } }
        /// <summary>
        /// 产品规格
        /// </summary>
        public string Spec { get { return this["Spec"] == null ? string.Empty : this["Spec"].ToString(); } set { this["Spec"] = value; } }
        /// <summary>
        /// 产品销售单位
        /// </summary>
        public string Unit { get { return this["Unit"] == null ? string.Empty : this["Unit"].ToString(); } set { this["Unit"] = value; } }
        /// <summary>
        /// 销售价格
        /// </summary>
        public decimal Price { get { return this["Price"] == null ? 0 : Convert.ToDecimal(this["Price"]); } set { this["Price"] = value; } }
        /// <summary>
        /// 库存数量
        /// </summary>
        public int Number { get { return this["Number"] == null ? 0 : Convert.ToInt32(this["Number"]); } set { this["Number"] = value; } }

        #endregion
    }
}
