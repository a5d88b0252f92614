/*
 * Gives every test class a shared database fixture. The constructor and Dispose both call Clean,
 * and xUnit builds one instance per test, so each test starts and ends with the test rows removed.
 * Helpers insert and reload products through OrmContext.OrmAccessor, and Capture collects console
 * output. The assembly attribute stops tests running in parallel, so one test's cleanup cannot
 * delete another test's rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ClassLib.OrmDemo;
using ClassLibDemo.DAL.SQLServer;
using EAS.Data.ORM;
using Xunit;

// 各测试共用同一个数据库，依次执行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClassLibDemo.Tests
{
    /// <summary>
    /// 测试基类：测试用的产品IDN在990000～990999之间，入库与库存的编码以"#T"开头，
    /// 每个测试前后删除这些行与演示的AXX-0000001，不动其他数据。
    /// </summary>
    public abstract class DemoTestBase : IDisposable
    {
        protected const string Bottle = "#测试瓶";
        protected const string Bag = "#测试袋";

        protected DemoTestBase()
        {
            Clean();
        }

        public void Dispose()
        {
            Clean();
        }

        private static void Clean()
        {
            ProductList products = new ProductList();
            // SqlBetween takes both bounds as a list, so this covers 990000 through 990999.
            // Deleting by IDN rather than by code also removes the test products whose codes begin
            // with '$'.
            products.Delete(Where("IDN", new List<int> { 990000, 990999 }, ElementType.SqlBetween));
            products.Delete(Where("CODE", "AXX-0000001", ElementType.Equal));
            // '%' is the LIKE wildcard, so every receipt and stock row whose code starts with '#T'
            // is deleted, whatever its bill code or price.
            new ProductInList().Delete(Where("Code", "#T%", ElementType.SqlLike));
            new ProductStoreList().Delete(Where("Code", "#T%", ElementType.SqlLike));
        }

        private static Condition Where(string name, object value, ElementType elementType)
        {
            Condition condition = new Condition();
            condition.AddElement(name, value, elementType);
            return condition;
        }

        /// <summary>
        /// 经程序的OrmAccessor插入一个产品
        /// </summary>
        protected static void AddProduct(int idn, string code, string unit)
        {
            Product product = new Product();
            product.OrmAccessor = OrmContext.OrmAccessor;
            product.Idn = idn;
            product.Code = code;
            product.Name = "测试品" + code;
            product.Spec = "规格";
            product.Unit = unit;
            product.Description = string.Empty;
            product.Insert();
        }

        /// <summary>
        /// 按编码读取产品
        /// </summary>
        protected static Product LoadProduct(string code)
        {
            Product product = new Product();
            product.OrmAccessor = OrmContext.OrmAccessor;
            // Only Code is set before Refresh, so the product is found by its code.
            product.Code = code;
            product.Refresh();
            return product;
        }

        /// <summary>
        /// 执行action，返回其控制台输出
        /// </summary>
        protected static string Capture(Action action)
        {
            TextWriter original = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                action();
            }
            finally
            {
                // This restore sits in finally so that an action that throws does not leave the
                // console redirected for later tests. The exception still propagates to the
                // caller.
                Console.SetOut(original);
            }
            return writer.ToString();
        }
    }
}
