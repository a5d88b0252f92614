/*
 * Loads every product row into a ProductList with one unfiltered Query call through the accessor
 * resolved by OrmContext. It then prints each row as tab-separated fields.
 */
using System;

using EAS.Data.ORM;
using ClassLibDemo.DAL.SQLServer;

namespace ClassLib.OrmDemo
{
    /// <summary>
    /// 全表Demo
    /// </summary>
    internal class TableDemo
    {
        /// <summary>
        /// 全表输出Demo
        /// </summary>
        public void DemoQuery()
        {
            //创建表对象
            ProductList productList = new ProductList();

            //查询表
            OrmContext.OrmAccessor.Query(productList);

            //遍历行输出
            foreach (Product p in productList.Rows)
            {
                // Each row is cast to Product by the foreach, and an empty table prints nothing.
                Console.WriteLine("Idn={0}\tCode={1}\tName={2}\tSpec={3}\tUnit={4}\tDescription={5}"
                     , p.Idn, p.Code, p.Name, p.Spec, p.Unit, p.Description);
            }
        }
    }
}
