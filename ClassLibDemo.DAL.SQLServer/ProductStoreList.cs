/*
 * Defines the stock table dbo.PSTORE with its columns and a composite primary key of Code and
 * Price, and names ProductStore as its row type.
 */
using System;
using System.Data;

using EAS.Data;
using EAS.Data.Access;
using EAS.Data.Describing;
using EAS.Data.ORM;

namespace ClassLibDemo.DAL.SQLServer
{
    /// <summary>
    /// Because Code and Price form the key, one product can have several stock rows, one per price.
    /// </summary>
    [Serializable]
    public class ProductStoreList : Table, ClassLibDemo.DAL.Interface.IProductStoreList
    {
        /// <summary>
        /// 构造：初始化表结构
        /// </summary>
        public ProductStoreList()
            : base()
        {
            //添加列
            this.AddProperty("ID", "IDN", DbType.Int32);
            this.AddProperty("产品编码", "Code", DbType.String);
            this.AddProperty("产品名称", "Name", DbType.String);
            this.AddProperty("规格", "Spec", DbType.String);
            this.AddProperty("单位", "Unit", DbType.String);
            this.AddProperty("价格", "Price", DbType.Decimal);
            this.AddProperty("数量", "Number", DbType.Int32);

            //设置主键
            this.PrimaryKeyNames = new string[] { "Code", "Price" };
        }

        protected ProductStoreList(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// 表名
        /// </summary>
        public override string DbTableName
        {
            // Table in which ProductInList records stock totals.
            get { return "dbo.PSTORE"; }
        }

        /// <summary>
        /// 实体类型
        /// </summary>
        public override Type EntityType
        {
            get { return typeof(ProductStore); }
        }
    }
}
