/*
 * Checks stock-in against the database. Each receipt adds a bill row and either adds to the stock
 * row with the same code and price or starts a new one. CheckStockIn runs one scenario through two
 * callbacks, so the same assertions cover both ProductIn overloads of ProductInList and the
 * ProductInBL path. The last test shows that a batch which fails part way leaves no trace of its
 * earlier rows.
 */
using System;
using ClassLibDemo.BL;
using ClassLibDemo.DAL.Interface;
using ClassLibDemo.DAL.SQLServer;
using Xunit;

namespace ClassLibDemo.Tests
{
    /// <summary>
    /// 事务中的入库：直接经ProductInList与经业务层ProductInBL
    /// </summary>
    public class ProductInTests : DemoTestBase
    {
        /// <summary>
        /// Every receipt uses the Bottle unit and a '#T' product code, so Clean removes it.
        /// </summary>
        private static IProductIn Receipt(string billCode, string code, decimal price, int number)
        {
            IProductIn productIn = DALHelper.DALManager.CreateProductIn();
            productIn.BillCode = billCode;
            productIn.Code = code;
            productIn.Name = "测试品" + code;
            productIn.Spec = "规格";
            productIn.Unit = Bottle;
            productIn.Price = price;
            productIn.Number = number;
            productIn.Operator = "test";
            productIn.InTime = DateTime.Now;
            return productIn;
        }

        /// <summary>
        /// Stock rows are looked up by code and unit price together. Refresh fills Number, Name and
        /// Exists from the matching row.
        /// </summary>
        private static ProductStore Stock(string code, decimal price)
        {
            ProductStore store = new ProductStore();
            store.Code = code;
            store.Price = price;
            store.Refresh();
            return store;
        }

        /// <summary>
        /// Finds a receipt by bill code plus product code, so its Idn or Exists can be read.
        /// </summary>
        private static ProductIn Bill(string billCode, string code)
        {
            ProductIn productIn = new ProductIn();
            productIn.BillCode = billCode;
            productIn.Code = code;
            productIn.Refresh();
            return productIn;
        }

        /// <summary>
        /// first入库一行(新的库存)，second再入库两行：同编码同单价合并，另一单价另起一行
        /// </summary>
        private static void CheckStockIn(Action<IProductIn[]> first, Action<IProductIn[]> second)
        {
            first(new IProductIn[] { Receipt("#TB1", "#T01", 12.80m, 200) });
            Assert.Equal(200, Stock("#T01", 12.80m).Number);

            second(new IProductIn[] { Receipt("#TB2", "#T01", 12.80m, 50), Receipt("#TB3", "#T01", 9.90m, 30) });
            // Another 50 at 12.80 merges into the existing row (200 + 50 = 250). The 9.90 receipt
            // opens a separate row of 30 that takes its name from the receipt.
            Assert.Equal(250, Stock("#T01", 12.80m).Number);
            ProductStore other = Stock("#T01", 9.90m);
            Assert.Equal(30, other.Number);
            Assert.Equal("测试品#T01", other.Name);
            // Idn values are assigned in insert order, so the three bills get consecutive values
            // across the two calls.
            Assert.Equal(Bill("#TB1", "#T01").Idn + 1, Bill("#TB2", "#T01").Idn);
            Assert.Equal(Bill("#TB2", "#T01").Idn + 1, Bill("#TB3", "#T01").Idn);
        }

        [Fact]
        public void ProductInList_AddsOrMergesStock()
        {
            // The first callback calls ProductIn() with no argument and the second calls
            // ProductIn(list) on the list itself, so one scenario exercises both overloads.
            CheckStockIn(
                delegate(IProductIn[] rows) { ProductInList list = new ProductInList(); list.Rows.AddRange(rows); list.ProductIn(); },
                delegate(IProductIn[] rows) { ProductInList list = new ProductInList(); list.Rows.AddRange(rows); list.ProductIn(list); });
        }

        [Fact]
        public void ProductInBL_AddsOrMergesStock()
        {
            Action<IProductIn[]> stockIn = delegate(IProductIn[] rows) { IProductInList list = DALHelper.DALManager.CreateProductInList(); list.Rows.AddRange(rows); new ProductInBL().ProductIn(list); };
            CheckStockIn(stockIn, stockIn);
        }

        [Fact]
        public void ProductIn_RollsBackTheWholeCallOnARepeatedBill()
        {
            ProductInList list = new ProductInList();
            list.Rows.Add(Receipt("#TB1", "#T01", 12.80m, 200));
            list.ProductIn();

            // #TB4 is inserted first, and then the repeat of bill #TB1 makes the call throw.
            ProductInList again = new ProductInList();
            again.Rows.Add(Receipt("#TB4", "#T02", 5.00m, 10));
            again.Rows.Add(Receipt("#TB1", "#T01", 12.80m, 200));
            Assert.ThrowsAny<Exception>(delegate { again.ProductIn(); });

            // None of the failed call's work survives: the new bill and its #T02 stock are absent,
            // and #T01 still holds 200, not 400.
            Assert.False(Bill("#TB4", "#T02").Exists);
            Assert.False(Stock("#T02", 5.00m).Exists);
            Assert.Equal(200, Stock("#T01", 12.80m).Number);
        }
    }
}
