/*
 * Builds one stock-in record from a product looked up by Code and submits it through
 * ProductInList. The console reports "committed" if the call returns and "rolled back" if it
 * throws. The two methods differ only in the BillCode suffix and in calling ProductIn() on the
 * list versus ProductIn(productInList). Each record copies Code, Name, Spec and Unit from the
 * product and uses a fixed price, quantity and operator.
 */
using System;

using ClassLibDemo.DAL.SQLServer;
using EAS.Data.ORM;

namespace ClassLib.OrmDemo
{
    /// <summary>
    /// Product入库演示
    /// </summary>
    internal class ProductInDemo
    {
        #region 入库演示1

        /// <summary>
        /// 入库演示1
        /// </summary>
        public void ProductIn1()
        {
            //创建ProductInList对象
            ProductInList productInList = new ProductInList();

            //创建商品对象
            Product product = new Product();

            //设置查询属性
            product.Code = "1AZ0002094";

            //查询商品
            product.Refresh();

            //创建入库对象
            ProductIn productIn = new ProductIn();

            //设置入库属性
            productIn.Code = product.Code;
            // Name, Spec and Unit are copied from the product without first checking
            // product.Exists.
            productIn.Name = product.Name;
            productIn.Spec = product.Spec;
            productIn.Unit = product.Unit;
            productIn.Price = 12.80m;
            productIn.Number = 200;
            productIn.InTime = DateTime.Now;

            // The yyyyMMddHHmmss format gives a 14-digit string at one-second resolution, so two
            // runs within the same second produce the same BillCode.
            productIn.BillCode = DateTime.Now.ToString("yyyyMMddHHmmss");

            productIn.Operator = "demo-operator";

            //加入入库列表中
            productInList.Rows.Add(productIn);

            //执行入库
            try
            {
                // The bare catch discards the exception, so any failure, whatever its cause,
                // prints only the rollback message.
                productInList.ProductIn();

                //成功提示
                Console.WriteLine("事务已成功提交。");
            }
            catch 
            {
                //失败提示
                Console.WriteLine("事务已回滚。");
            }
        }

        #endregion

        #region 入库演示2

        /// <summary>
        /// 入库演示2
        /// </summary>
        public void ProductIn2()
        {
            //创建ProductInList对象
            ProductInList productInList = new ProductInList();

            //创建商品对象
            Product product = new Product();

            //设置查询属性
            product.Code = "1AZ0002094";

            //查询商品
            product.Refresh();

            //创建入库对象
            ProductIn productIn = new ProductIn();

            //设置入库属性
            productIn.Code = product.Code;
            productIn.Name = product.Name;
            productIn.Spec = product.Spec;
            productIn.Unit = product.Unit;
            productIn.Price = 12.80m;
            productIn.Number = 200;
            productIn.InTime = DateTime.Now;

            // The "_1" suffix makes this BillCode differ from the one in ProductIn1 even when both
            // are built in the same second.
            productIn.BillCode = DateTime.Now.ToString("yyyyMMddHHmmss")+"_1";

            productIn.Operator = "demo-operator";

            //加入入库列表中
            productInList.Rows.Add(productIn);

            //执行入库
            try
            {
                // The list is passed to its own ProductIn overload.
                productInList.ProductIn(productInList);

                //成功提示
                Console.WriteLine("事务已成功提交。");
            }
            catch
            {
                //失败提示
                Console.WriteLine("事务已回滚。");
            }
        }

        #endregion
    }
}
