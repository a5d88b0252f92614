/*
 * Runs six filtered product queries and prints what each one loads. Every method follows the same
 * order: create a fresh ProductList, bind the accessor from OrmContext, call one query method on
 * the list, then print through OutPut. The filter logic lives in the ProductList methods; these
 * methods only choose the argument values, so changing a filter means changing ProductList, not
 * this class.
 */
using System;

using EAS.Data.Access;
using EAS.Data.ORM;
using ClassLibDemo.DAL.SQLServer;

namespace ClassLib.OrmDemo
{
    /// <summary>
    /// 条件查询
    /// </summary>
    internal class ConditionDemo
    {
        /// <summary>
        /// Prints every row held in table.Rows, one tab-separated line per row, so an empty result
        /// prints nothing. The foreach variable casts each row to Product.
        /// </summary>
        private void OutPut(ProductList table)
        {
            foreach (Product product in table.Rows)
            {
                Console.WriteLine("Idn={0}\tCode={1}\tName={2}\tSpec={3}\tUnit={4}\tDescription={5}"
                    , product.Idn, product.Code, product.Name, product.Spec, product.Unit, product.Description);
            }
        }

        /// <summary>
        /// DemoCondition
        /// </summary>
        public void DemoCondition1()
        {
            ProductList table = new ProductList();
            // Each read of OrmContext.OrmAccessor asks the context container again. Whether the
            // six demos share one accessor instance therefore depends on how the container is
            // configured.
            table.OrmAccessor = OrmContext.OrmAccessor;
            table.GetProductListByUnit("1*瓶/瓶");
            OutPut(table);
        }

        /// <summary>
        /// 条件查询2
        /// </summary>
        public void DemoCondition2()
        {
            ProductList table = new ProductList();
            table.OrmAccessor = OrmContext.OrmAccessor;
            table.GetProductListByCode1("1");
            OutPut(table);
        }

        /// <summary>
        /// 条件查询3
        /// </summary>
        public void DemoCondition3()
        {
            ProductList table = new ProductList();
            table.OrmAccessor = OrmContext.OrmAccessor;
            table.GetProductListByCode2("1a");
            OutPut(table);
        }

        /// <summary>
        /// 条件查询
        /// </summary>
        public void DemoCondition4()
        {
            ProductList table = new ProductList();
            table.OrmAccessor = OrmContext.OrmAccessor;
            // The arguments are passed through unchanged, and how they combine into a condition is
            // decided inside ProductList.
            table.GetProductListByIDN(100, 500);
            OutPut(table);
        }

        /// <summary>
        /// 条件查询
        /// </summary>
        public void DemoCondition5()
        {
            ProductList table = new ProductList();
            table.OrmAccessor = OrmContext.OrmAccessor;
            table.GetProductListByIDNAndCode(100, 500, "1");
            OutPut(table);
        }

        /// <summary>
        /// 条件查询
        /// </summary>
        public void DemoCondition6()
        {
            ProductList table = new ProductList();
            table.OrmAccessor = OrmContext.OrmAccessor;
            table.GetProductListByIDNOrCodeUnit(100, 500, "1a", "1*瓶/瓶");
            OutPut(table);
        }
    }
}
