/*
 * Seeds five products in the test IDN range and checks ProductList's condition queries,
 * conditional delete and conditional updates against them. The base constructor cleans before this
 * constructor inserts, and each query refills the same list. The assertions therefore compare
 * exact IDN lists, and Sorted is used wherever the row order is not part of the check.
 */
using System;
using System.Collections.Generic;
using ClassLib.OrmDemo;
using ClassLibDemo.DAL.SQLServer;
using Xunit;

namespace ClassLibDemo.Tests
{
    /// <summary>
    /// ProductList的条件查询、条件删除与条件更新
    /// </summary>
    public class ProductListTests : DemoTestBase
    {
        /// <summary>
        /// In this seed data, '#' codes are 990001, 990002 and 990010, Bottle units are 990001,
        /// 990003 and 990010, and '$' codes are 990003 and 990020.
        /// </summary>
        public ProductListTests()
        {
            AddProduct(990001, "#T01", Bottle);
            AddProduct(990002, "#T02", Bag);
            AddProduct(990003, "$T03", Bottle);
            AddProduct(990010, "#T10", Bottle);
            AddProduct(990020, "$T20", Bag);
        }

        private static ProductList NewList()
        {
            ProductList table = new ProductList();
            table.OrmAccessor = OrmContext.OrmAccessor;
            return table;
        }

        /// <summary>
        /// 行的IDN，按返回的顺序
        /// </summary>
        private static List<int> Idns(ProductList table)
        {
            return table.Rows.ConvertAll(delegate(EAS.Data.ORM.IEntity row) { return ((Product)row).Idn; });
        }

        private static List<int> Sorted(ProductList table)
        {
            List<int> idns = Idns(table);
            idns.Sort();
            return idns;
        }

        [Fact]
        public void ConditionQueries_ReturnExactlyTheMatchingRows()
        {
            ProductList table = NewList();

            table.GetProductListByUnit(Bottle);
            Assert.Equal(new List<int> { 990001, 990003, 990010 }, Idns(table));

            table.GetProductListByCode1("#");
            // Order is checked here: the '#'-coded rows come back with IDN descending.
            Assert.Equal(new List<int> { 990010, 990002, 990001 }, Idns(table));

            table.GetProductListByCode2("#T0%");
            Assert.Equal(new List<int> { 990001, 990002 }, Sorted(table));
            // Without '%' no code equals the pattern, which shows the argument is used as the LIKE
            // pattern exactly as given.
            table.GetProductListByCode2("#T0");
            Assert.Empty(table.Rows);

            table.GetProductListByIDN(990002, 990010);
            // Both range bounds are inclusive, so 990002 and 990010 are both returned.
            Assert.Equal(new List<int> { 990002, 990003, 990010 }, Sorted(table));

            table.GetProductListByIDNAndCode(990001, 990010, "#");
            // 990003 is in range, but its code starts with '$', so both conditions must hold.
            Assert.Equal(new List<int> { 990001, 990002, 990010 }, Sorted(table));

            // The condition is the range OR (code like '$T%' AND Bottle). 990020 matches the code
            // but is a Bag, and 990010 is a Bottle with a '#' code, so neither is returned.
            table.GetProductListByIDNOrCodeUnit(990001, 990002, "$T%", Bottle);
            Assert.Equal(new List<int> { 990001, 990002, 990003 }, Sorted(table));
        }

        [Fact]
        public void DeleteProduct_RemovesOnlyTheRangeWithTheUnit()
        {
            // Only 990002 is both in 990001 to 990010 and a Bag. 990020 is a Bag but lies outside
            // the range, so it stays.
            NewList().DeleteProduct(990001, 990010, Bag);

            ProductList table = NewList();
            table.GetProductListByIDN(990000, 990999);
            Assert.Equal(new List<int> { 990001, 990003, 990010, 990020 }, Sorted(table));
        }

        [Fact]
        public void UpdateProductDescription_SetsOnlyRowsLikeTheCodeWithTheUnit()
        {
            Action<string>[] updates = new Action<string>[]
            {
                delegate(string desc) { NewList().UpdateProductDescription("#T0%", Bottle, desc); },
                delegate(string desc) { NewList().UpdateProductDescription2("#T0%", Bottle, desc); }
            };
            foreach (Action<string> update in updates)
            {
                // Each pass writes a different text, so the second method's check cannot pass on
                // the value the first method left.
                string desc = "垃圾货" + Array.IndexOf(updates, update);
                update(desc);

                ProductList table = NewList();
                table.GetProductListByIDN(990000, 990999);
                // Only #T01 is a Bottle matching '#T0%' (#T02 is a Bag, and #T10 does not match),
                // so every other product keeps the empty description it was inserted with.
                foreach (Product product in table.Rows)
                    Assert.Equal(product.Idn == 990001 ? desc : string.Empty, product.Description);
            }
        }
    }
}
