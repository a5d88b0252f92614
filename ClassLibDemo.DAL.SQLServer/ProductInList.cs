/*
 * Defines the inbound stock table dbo.PIN and records a batch of inbound rows while updating stock
 * levels in one transaction. The constructor declares the columns and a composite key of BillCode
 * and Code. Both ProductIn overloads pass a handler to DataAccessor.TransactionExecute: the first
 * handler processes this list's own rows, and the second processes a list passed in. Each handler
 * inserts every ProductIn row with a fresh Idn. It then looks up the ProductStore row keyed by
 * Code and Price, and either adds the quantity to it or inserts a new stock row.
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
    /// 业务类
    /// </summary>
    [Serializable]
    public class ProductInList : Table, ClassLibDemo.DAL.Interface.IProductInList
    {
        public void ProductIn()
        {
            // Runs InternalIn1 inside a transaction, passing it the accessor to use for every
            // statement.
            this.DataAccessor
                .TransactionExecute(new TransactionHandler(InternalIn1));
        }
        public void ProductIn(ProductInList pInList)
        {
            // pInList reaches InternalIn2 as parameters[0].
            this.DataAccessor
                .TransactionExecute(new TransactionHandler2(InternalIn2), pInList);
        }
        private void InternalIn1(IDataAccessor accessor)
        {   //将入库产品进行库存统计
            // One ProductStore instance is reused for all rows; each pass overwrites its key
            // fields and refreshes it.
            ProductStore pStore = new ProductStore();
            pStore.DataAccessor = accessor;
            foreach (ProductIn pin in this.Rows)
            {
                // Set before GetMaxNewIdn and Insert so that both run on the transaction's
                // accessor.
                pin.DataAccessor = accessor;
                //设置入库记录序号
                pin.Idn = pin.GetMaxNewIdn();
                pin.Insert();
                //考虑事物的情形下进行库存统计
                //从语句简洁角度考虑，这种方式较方便(需要再来一次，即已经增加了入库后再查询)
                pStore.Code = pin.Code;
                // Code and Price together form the stock key, so the same code received at 5.00
                // and at 6.00 is kept as two stock rows.
                pStore.Price = pin.Price;
                // Reloads the stock row for the key just set, so that Exists reports whether that
                // Code and Price is already stocked.
                pStore.Refresh();

                if (pStore.Exists)//找到记录
                {   //合并
                    // Adds the inbound quantity to the stored one: stock of 10 plus an inbound 4
                    // becomes 14.
                    pStore.Number += pin.Number;
                    pStore.Update();
                }
                else//不存此种产品记录，增加新的库存记录
                {   //因前面已经刷新过，本次实例具有增加的目标状态，直接调用函数
                    // No stock row exists for this Code and Price, so a new one is built from the
                    // inbound row's fields with the next stock Idn.
                    pStore.Idn = pStore.GetMaxNewIdn();
                    pStore.Code = pin.Code;
                    pStore.Name = pin.Name;
                    pStore.Spec = pin.Spec;
                    pStore.Unit = pin.Unit;
                    pStore.Price = pin.Price;
                    pStore.Number = pin.Number;
                    pStore.Insert();
                }
            }
        }
        private void InternalIn2(IDataAccessor accessor, params object[] parameters)
        {   
            //将入库产品进行库存统计
            ProductStore pStore = new ProductStore();
            pStore.DataAccessor = accessor;
            // A first argument that is not a ProductInList gives null here, and the loop below
            // then throws NullReferenceException.
            ProductInList pinList = parameters[0] as ProductInList;
            // Same steps as InternalIn1, applied to the passed list's rows instead of this list's.
            foreach (ProductIn pin in pinList.Rows)
            {
                pin.DataAccessor = accessor;
                //设置入库记录序号
                pin.Idn = pin.GetMaxNewIdn();
                pin.Insert();
                //考虑事物的情形下进行库存统计
                //从语句简洁角度考虑，这种方式较方便(需要再来一次，即已经增加了入库后再查询)
                pStore.Code = pin.Code;
                pStore.Price = pin.Price;
                pStore.Refresh();

                if (pStore.Exists)//找到记录
                {   //合并
                    pStore.Number += pin.Number;
                    pStore.Update();
                }
                else//不存此种产品记录，增加新的库存记录
                {   //因前面已经刷新过，本次实例具有增加的目标状态，直接调用函数
                    pStore.Idn = pStore.GetMaxNewIdn();
                    pStore.Code = pin.Code;
                    pStore.Name = pin.Name;
                    pStore.Spec = pin.Spec;
                    pStore.Unit = pin.Unit;
                    pStore.Price = pin.Price;
                    pStore.Number = pin.Number;
                    pStore.Insert();
                }
            }
        }

        /// <summary>
        /// 构造：初始化表结构
        /// </summary>
        public ProductInList()
            : base()
        {
            //添加列
            this.AddProperty("ID", "IDN", DbType.Int32);
            // Each AddProperty pairs a display caption with the column name that the ProductIn
            // indexer uses.
            this.AddProperty("单根号", "BillCode", DbType.String);
            this.AddProperty("产品编码", "Code", DbType.String);
            this.AddProperty("产品名称", "Name", DbType.String);
            this.AddProperty("规格", "Spec", DbType.String);
            this.AddProperty("单位", "Unit", DbType.String);
            this.AddProperty("价格", "Price", DbType.Decimal);
            this.AddProperty("数量", "Number", DbType.Int32);
            this.AddProperty("入库员", "Operator", DbType.String);
            this.AddProperty("和库时间", "InTime", DbType.DateTime);

            //设置主键
            this.PrimaryKeyNames = new string[] { "BillCode","Code" };
        }

        protected ProductInList(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// 表名
        /// </summary>
        public override string DbTableName
        {
            // Table that ProductIn rows are inserted into.
            get { return "dbo.PIN"; }
        }

        /// <summary>
        /// 实体类型
        /// </summary>
        public override Type EntityType
        {
            get { return typeof(ProductIn); }
        }
    }
}
