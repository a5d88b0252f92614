/*
 * Runs one conditional delete and two conditional description updates on product rows through
 * ProductList. Each method creates a fresh list and binds it to the accessor resolved by
 * OrmContext before the call.
 */
using System;

using EAS.Data.Access;
using EAS.Data.ORM;
using ClassLibDemo.DAL.SQLServer;


namespace ClassLib.OrmDemo
{
    internal class ConditionUpdate
    {
        public void DemoConditionDelete() 
        {
            ProductList table = new ProductList();
            table.OrmAccessor = OrmContext.OrmAccessor;
            // No rows are loaded or counted here, so the completion message prints whenever the
            // call returns. Nothing here catches an exception, so a failure propagates out to
            // Main.
            table.DeleteProduct(100, 500, "1*瓶/瓶");
            Console.WriteLine("删除完成");
        }

        public void DemoConditionUpdate()
        {
            ProductList table = new ProductList();
            table.OrmAccessor = OrmContext.OrmAccessor;
            table.UpdateProductDescription("1a", "1*袋/袋", "垃圾货");
            Console.WriteLine("更新完成");
        }

        public void DemoConditionUpdate2()
        {
            ProductList table = new ProductList();
            table.OrmAccessor = OrmContext.OrmAccessor;
            table.UpdateProductDescription2("1a", "1*袋/袋", "垃圾货");
            Console.WriteLine("更新完成");
        }
    }
}
