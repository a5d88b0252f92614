/*
 * Drives the demo program and its DataObjectDemo and TableDemo methods, then checks the text that
 * Capture returns and, where the database changes, rereads the row with LoadProduct. Rows are
 * seeded through AddProduct with ids from 990001 and codes such as "#T01" or "AXX-0000001".
 * Because several demos work on the fixed code "AXX-0000001", the assertions expect a given state
 * for that code when each test starts. The Main test swaps Console.In for the whole run and puts
 * the old reader back in a finally block.
 */
using System;
using System.IO;
using ClassLib.OrmDemo;
using ClassLibDemo.DAL.SQLServer;
using Xunit;

namespace ClassLibDemo.Tests
{
    /// <summary>
    /// 程序的启动、全表读取与单行的查询、插入、修改、删除
    /// </summary>
    public class DataObjectDemoTests : DemoTestBase
    {
        [Fact]
        public void Main_RunsEveryStepToTheEnd()
        {
            TextReader input = Console.In;
            // An empty reader means any console read near the end of the program meets end of
            // input and does not wait for a key.
            Console.SetIn(new StringReader(string.Empty));
            try
            {
                // The entry point is found through the assembly that defines OrmContext and is
                // invoked with an empty argument array.
                string output = Capture(delegate { typeof(OrmContext).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }); });
                Assert.EndsWith("按任意键结束。" + Environment.NewLine, output);
                // Splitting on the message gives one more piece than there are matches, so two
                // commit messages give three pieces and 3 - 1 = 2.
                Assert.Equal(2, output.Split("事务已成功提交。").Length - 1);
            }
            finally
            {
                Console.SetIn(input);
            }
        }

        [Fact]
        public void TableDemo_PrintsEveryRow()
        {
            AddProduct(990001, "#T01", Bottle);
            AddProduct(990002, "#T02", Bag);

            string output = Capture(new TableDemo().DemoQuery);

            Assert.Contains("Idn=990001\tCode=#T01\tName=测试品#T01\tSpec=规格\tUnit=#测试瓶\tDescription=" + Environment.NewLine, output);
            Assert.Contains("Idn=990002\tCode=#T02\tName=测试品#T02\tSpec=规格\tUnit=#测试袋\tDescription=" + Environment.NewLine, output);
        }

        [Fact]
        public void DemoQuery_PrintsTheRowOrSaysItIsMissing()
        {
            DataObjectDemo demo = new DataObjectDemo();
            // This expects no row with code "AXX-0000001" before AddProduct runs on the next line.
            Assert.Equal("不存在此记录" + Environment.NewLine, Capture(demo.DemoQuery));

            AddProduct(990001, "AXX-0000001", Bottle);
            Assert.StartsWith("已查询以记录：Idn=990001\tCode=AXX-0000001\tName=测试品AXX-0000001", Capture(demo.DemoQuery));
        }

        [Fact]
        public void DemoInsert_TakesTheNextIdnAndReportsADuplicateCode()
        {
            DataObjectDemo demo = new DataObjectDemo();
            Product max = new Product();
            max.OrmAccessor = OrmContext.OrmAccessor;
            // The next id is taken before the insert so it can be compared with the Idn that
            // DemoInsert assigned.
            int next = max.GetMaxIdn() + 1;

            Assert.Equal("成功插入记录" + Environment.NewLine, Capture(demo.DemoInsert));
            Product product = LoadProduct("AXX-0000001");
            Assert.Equal(next, product.Idn);
            Assert.Equal("台式电脑", product.Name);

            // A second insert with the same code is expected to fail, and the demo prints that
            // failure with the error prefix.
            Assert.StartsWith("插入记录出错:", Capture(demo.DemoInsert));
        }

        [Fact]
        public void DemoUpdate_WritesTheNewNameAndSpec()
        {
            AddProduct(990001, "AXX-0000001", Bottle);

            Assert.Equal("成功修改记录" + Environment.NewLine, Capture(new DataObjectDemo().DemoUpdate));

            Product product = LoadProduct("AXX-0000001");
            Assert.Equal("台式电脑扩展", product.Name);
            Assert.Equal("主流配置/扣肉i7/21显示/8G内存", product.Spec);
            Assert.Equal("台/套", product.Unit);
        }

        [Fact]
        public void DemoDelete_RemovesTheRow()
        {
            AddProduct(990001, "AXX-0000001", Bottle);

            Assert.Equal("成功删除记录" + Environment.NewLine, Capture(new DataObjectDemo().DemoDelete));

            // After the delete, LoadProduct is expected to return a product whose Exists is false.
            Assert.False(LoadProduct("AXX-0000001").Exists);
        }

        [Fact]
        public void DemoInsert2_InsertsTheNextNumberAndDemoQuery2FindsIt()
        {
            DataObjectDemo demo = new DataObjectDemo();
            Product max = new Product();
            max.OrmAccessor = OrmContext.OrmAccessor;
            int next = max.GetMaxNewIdn();
            // The number is padded to six digits, so 42 becomes "AXX-000042".
            string code = "AXX-" + next.ToString("D6");
            try
            {
                // Both calls share one capture, so the insert message must come directly before
                // the query line.
                string output = Capture(delegate { demo.DemoInsert2(); demo.DemoQuery2(); });

                Assert.StartsWith("成功插入记录" + Environment.NewLine + "已查询以记录：Idn=" + next + "\tCode=" + code + "\tName=台式电脑", output);
                Assert.Equal(next, LoadProduct(code).Idn);
            }
            finally
            {
                // The row is removed even when an assertion fails, so later runs of DemoInsert2 do
                // not find it already there.
                LoadProduct(code).Delete();
            }
        }

        [Fact]
        public void UnboundEntity_UsesTheContainersDataAccessor()
        {
            AddProduct(990001, "#T01", Bottle);

            // Neither accessor is set, so Entity.DataAccessor falls through to the container's
            // "DataAccessor" component. Only Code is given, so Refresh must find the row from Code
            // alone.
            Product product = new Product();
            product.Code = "#T01";
            product.Refresh();

            Assert.True(product.Exists);
            Assert.Equal(990001, product.Idn);
        }
    }
}
