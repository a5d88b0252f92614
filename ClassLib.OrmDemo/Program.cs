/*
 * The console entry point runs every demo in a fixed order and waits for Enter between steps. The
 * file also holds OrmContext, which resolves the IOrmAccessor by the name "OrmAccessor" from the
 * EAS context container on every read. The order matters, because the insert, update and delete
 * steps all act on one Code and are each followed by the same query. The printed output therefore
 * shows that record appear, change and then disappear, and later steps see every earlier change.
 */
using System;
using EAS.Data.ORM;
using EAS.Context;
using ClassLibDemo.DAL.SQLServer;

namespace ClassLib.OrmDemo
{
    /// <summary>
    /// OrmDemo程序
    /// </summary>
    internal class Program
    {
        #region Main

        /// <summary>
        /// Main方法
        /// </summary>
        /// <param name="args">控制台变长参数</param>
        /// <remarks>
        /// <para>IOrmAccessor的使用例子。</para>
        /// <para>通过IOC容器绑定的方式使用IOrmAccessor。</para>
        /// <para>几个演示例子都使用Product、ProductList、ProductIn3个对象</para>
        /// 说明：必须先运行CreateTestTables.sql
        /// </remarks>
        static void Main(string[] args)
        {
            //程序开始
            Console.WriteLine("AgileEAS.NET平台ORM组件使用例子，按任意键开始...");
            // Console.ReadLine takes the whole line up to Enter, so each pause waits for a new line.
            Console.ReadLine();

            //***********************************
            //读取全表数据的Demo
            Console.WriteLine("读取全表数据的例子：");
            // This lists the whole table before any demo changes it, which gives a baseline for
            // the later output.
            TableDemo tableDemo = new TableDemo();
            tableDemo.DemoQuery();

            //按任意键继续
            Console.WriteLine("按任意键继续...");
            Console.ReadLine();
            //***********************************

            //***********************************
            //数据查询(Query)的Demo
            Console.WriteLine("演示数据查询(Query)的例子：");
            DataObjectDemo dataObjectDemo = new DataObjectDemo();
            dataObjectDemo.DemoQuery();

            //按任意键继续
            Console.WriteLine("按任意键继续...");
            Console.ReadLine();
            //***********************************

            //***********************************
            //数据插入(Insert)的Demo
            Console.WriteLine("演示数据插入(Insert)的例子：");
            // The query right after the insert shows whether the insert took effect. If the insert
            // failed, its error message is printed and the query shows the earlier state.
            dataObjectDemo.DemoInsert();
            dataObjectDemo.DemoQuery();

            //按任意键继续
            Console.WriteLine("按任意键继续...");
            Console.ReadLine();
            //***********************************

            //***********************************
            //数据修改(Update)的Demo
            Console.WriteLine("演示数据修改(Update)的例子：");
            dataObjectDemo.DemoUpdate();
            dataObjectDemo.DemoQuery();

            //按任意键继续
            Console.WriteLine("按任意键继续...");
            Console.ReadLine();
            //***********************************

            //***********************************
            //数据删除(Delete)的Demo
            Console.WriteLine("演示数据删除(Delete)的例子：");
            dataObjectDemo.DemoDelete();
            // After a successful delete, this query prints the not-found message.
            dataObjectDemo.DemoQuery();

            //按任意键继续
            Console.WriteLine("按任意键继续...");
            Console.ReadLine();
            //***********************************

            //条件查询Demo1
            Console.WriteLine("演示条件查询的例子1：");
            // A single instance serves all six condition demos, because the class keeps no state
            // between calls.
            ConditionDemo conditionDemo = new ConditionDemo();
            conditionDemo.DemoCondition1();
            //按任意键继续
            Console.WriteLine("按任意键继续...");
            Console.ReadLine();
            //***********************************

            //条件查询Demo2
            Console.WriteLine("演示条件查询的例子2：");
            conditionDemo.DemoCondition2();
            //按任意键继续
            Console.WriteLine("按任意键继续...");
            Console.ReadLine();
            //***********************************

            //条件查询Demo3
            Console.WriteLine("演示条件查询的例子3：");
            conditionDemo.DemoCondition3();
            //按任意键继续
            Console.WriteLine("按任意键继续...");
            Console.ReadLine();
            //***********************************

            //条件查询Demo4
            Console.WriteLine("演示条件查询的例子4：");
            conditionDemo.DemoCondition4();
            //按任意键继续
            Console.WriteLine("按任意键继续...");
            Console.ReadLine();
            //***********************************

            //条件查询Demo5
            Console.WriteLine("演示条件查询的例子5：");
            conditionDemo.DemoCondition5();
            //按任意键继续
            Console.WriteLine("按任意键继续...");
            Console.ReadLine();
            //***********************************

            //条件查询Demo6
            Console.WriteLine("演示条件查询的例子6：");
            conditionDemo.DemoCondition6();
            //按任意键继续
            Console.WriteLine("按任意键继续...");
            Console.ReadLine();
            //***********************************

            //条件删除Demo
            Console.WriteLine("演示条件删除的例子：");
            ConditionUpdate conditionUpdate = new ConditionUpdate();
            // The condition queries above run before this delete and the two updates, so their
            // output reflects the table before these changes.
            conditionUpdate.DemoConditionDelete();
            //按任意键继续
            Console.WriteLine("按任意键继续...");
            Console.ReadLine();
            //***********************************

            //条件更新Demo
            Console.WriteLine("演示条件更新的例子1：");
            conditionUpdate.DemoConditionUpdate();
            //按任意键继续
            Console.WriteLine("按任意键继续...");
            Console.ReadLine();
            //***********************************

            //条件更新Demo
            Console.WriteLine("演示条件更新的例子2：");
            conditionUpdate.DemoConditionUpdate2();
            //按任意键继续
            Console.WriteLine("按任意键继续...");
            Console.ReadLine();
            //***********************************

            //Demo自定义业务
            Console.WriteLine("演示自定义业务(取最大号Insert)的例子：");
            // DemoQuery2 rebuilds the Code from GetMaxIdn. It therefore finds the record just
            // inserted only if that record's Idn is the current maximum.
            dataObjectDemo.DemoInsert2();
            dataObjectDemo.DemoQuery2();

            //按任意键继续
            Console.WriteLine("按任意键继续...");
            Console.ReadLine();
            //***********************************

            //事务处理Demo
            Console.WriteLine("演示ORM中的事务处理1：");
            // The stock-in demos run last and use a fixed product Code of their own, separate from
            // the records used above.
            ProductInDemo productInDemo = new ProductInDemo();
            productInDemo.ProductIn1();

            Console.WriteLine("按任意键继续...");
            Console.ReadLine();
            //***********************************

            //事务处理Demo
            Console.WriteLine("演示ORM中的事务处理2：");
            productInDemo.ProductIn2();

            // The final ReadLine keeps the console open until Enter is pressed.
            Console.WriteLine("按任意键结束。");
            Console.ReadLine();
        }

        #endregion
    }

    /// <summary>
    /// OrmContext
    /// </summary>
    internal static class OrmContext
    {
        /// <summary>
        /// Orm数据访问器
        /// </summary>
        public static IOrmAccessor OrmAccessor
        {
            // The getter caches nothing, so every read asks the container again. The "as" cast
            // yields null if the resolved component is not an IOrmAccessor, and callers in these
            // demos use the result without checking it.
            get
            {
                //如果在这里没有配置OrmAccessor，则使用Context.xml中配置好的了
                return EAS.Context.ContextHelper.GetContext().Container.GetComponentInstance("OrmAccessor") as IOrmAccessor;
            }
        }
    }
}
