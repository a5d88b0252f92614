/*
 * Maps one row of the inbound stock table to typed properties, with TableType pointing to
 * ProductInList, which declares the columns and the dbo.PIN table. Properties go through the
 * Entity indexer using mixed-case column names that match those declared in ProductInList. A null
 * column reads as 0 or an empty string, and a null InTime reads as 1900-01-01. ProductInList's
 * transaction handlers give each row an accessor, call GetMaxNewIdn for its Idn and then insert
 * it.
 */
using System;

using EAS.Data;
using EAS.Data.Access;
using EAS.Data.Describing;
using EAS.Data.ORM;

namespace ClassLibDemo.DAL.SQLServer
{
    /// <summary>
    /// 订单/采购/入库表行类
    /// </summary>
    [Serializable]
    public class ProductIn : Entity, ClassLibDemo.DAL.Interface.IProductIn
    {
        /// <summary>
        /// Creates an empty row; the caller fills the fields, and ProductInList's handlers assign
        /// Idn.
        /// </summary>
        public ProductIn()
            : base()
        { }
        /// <summary>
        /// 构造函数(用于序列化)
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ProductIn(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// 表类型
        /// </summary>
        public override Type TableType { get { return typeof(ProductInList); } }

        #region 属性
        /// <summary>
        /// 记录序号
        /// </summary>
        public int Idn { get { return this["IDN"] == null ? 0 : Convert.ToInt32(this["IDN"]); } set { this["IDN"] = value; } }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string BillCode { get { return this["BillCode"] == null ? string.Empty : this["BillCode"].ToString(); } set { this["BillCode"] = value; } }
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
        /// <summary>
        /// 操作员
        /// </summary>
        public string Operator { get { return this["Operator"] == null ? string.Empty : this["Operator"].ToString(); } set { this["Operator"] = value; } }
        /// <summary>
        /// 入库时间
        /// </summary>
        public DateTime InTime { get { return this["InTime"] == null ? DateTime.Parse("1900-01-01") : Convert.ToDateTime(this["InTime"]); } set { this["InTime"] = value; } }
        #endregion

        /// <summary>
        /// 获取当前记录新的最大值
        /// </summary>
        /// <returns></returns>
        public int GetMaxNewIdn()
        {
            // isnull(max(idn),0)+1 yields 1 on an empty table and the maximum plus one otherwise,
            // such as 42 after 41. Inside ProductInList's transaction each insert raises the
            // maximum, so successive rows get 42, 43 and so on.
            string sqlText = "select isnull(max(idn),0)+1 maxid from " + this.DbTableName;
            // Runs on the entity's current DataAccessor, which the handlers first set to the
            // transaction's accessor so the read belongs to the same transaction; the (int)
            // unboxing needs an Int32 scalar.
            return (int)this.DataAccessor.Query(sqlText);
        }
    }
}
