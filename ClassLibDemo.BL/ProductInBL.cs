/*
 * Records a batch of stock-in entries in one transaction: each entry is inserted, then the stock
 * record with the same code and price either gains the entry's quantity or is created from the
 * entry. ProductIn passes the list to TransactionExecute, which calls InternalIn with the
 * transaction's accessor.
 */
using ClassLibDemo.DAL.Interface;
using EAS.Data.Access;

namespace ClassLibDemo.BL
{
    public class ProductInBL : EAS.Business.BusinessObject
    {
        /// <summary>
        /// 策略: 第一步先插入入库单 第二步按编码和单价查询产品是否存在 有的话入库单数量和原有数量累加 无的话 添加产品数量为入库单的数量
        /// </summary>
        /// <param name="pInList">入库单列表</param>
        public void ProductIn(IProductInList pInList)
        {
            // The list travels inside an object array and InternalIn reads it back as
            // parameters[0].
            this.DataAccessor.TransactionExecute(new TransactionHandler2(InternalIn), new object[] { pInList });
        }

        /// <summary>
        /// 事务方法
        /// </summary>
        private void InternalIn(IDataAccessor accessor, params object[] parameters)
        {
            var productStore = DALHelper.DALManager.CreateProductStore();
            // The stock object and each entry use the transaction's accessor, so their reads and
            // writes take part in that transaction.
            productStore.DataAccessor = accessor;
            IProductInList pInList = parameters[0] as IProductInList;

            foreach (IProductIn pIn in pInList.Rows)
            {
                pIn.DataAccessor = accessor;
                pIn.Idn = pIn.GetMaxNewIdn();//取得新的入库单ID
                pIn.Insert();//插入入库单

                //判断产品是否存在
                productStore.Code = pIn.Code;
                productStore.Price = pIn.Price;
                // The lookup uses both code and price, so the same code at another price gets its
                // own record. For example, a stock of 10 plus an entry of 5 becomes 15.
                productStore.Refresh();
                if (productStore.Exists)//存在
                {
                    //新增数量
                    productStore.Number = productStore.Number + pIn.Number;
                    //修改
                    productStore.Update();
                }
                else//不存在
                {
                    // When no record matches, a new id is taken and every field is copied from the
                    // entry.
                    productStore.Idn = productStore.GetMaxNewIdn();
                    productStore.Code = pIn.Code;
                    productStore.Name = pIn.Name;
                    productStore.Spec = pIn.Spec;
                    productStore.Unit = pIn.Unit;
                    productStore.Price = pIn.Price;
                    productStore.Number = pIn.Number;
                    productStore.Insert();
                }
            }
        }
    }
}
