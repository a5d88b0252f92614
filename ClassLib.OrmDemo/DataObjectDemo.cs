/*
 * Demonstrates single-record work on Product: lookup by Code through Refresh, Insert, Update and
 * Delete, and an insert whose Idn and Code come from GetMaxNewIdn. Every method creates its own
 * Product and binds the accessor before the database call. Insert, update and delete catch any
 * exception and print its message, while the two query methods let exceptions propagate. Program
 * runs these in sequence on one Code, so each DemoQuery shows the effect of the step before it.
 */
using System;

using ClassLibDemo.DAL.SQLServer;
using EAS.Data.ORM;

namespace ClassLib.OrmDemo
{
    /// <summary>
    /// 基本功能演示
    /// </summary>
    internal class DataObjectDemo
    {
        /// <summary>
        /// 演示查询功能
        /// </summary>
        public void DemoQuery()
        {
            //创建Product对象
            Product product = new Product();
            
            //设置查询属性
            product.Code = "AXX-0000001";

            //绑定IOrmAccessor对象
            product.OrmAccessor = OrmContext.OrmAccessor;

            //执行查询
            product.Refresh();

            //检查查询结果
            if (product.Exists)
            {
                // Reached only when Exists is true after Refresh, and it prints the properties as
                // they stand on the object at that point.
                Console.WriteLine("已查询以记录：Idn={0}\tCode={1}\tName={2}\tSpec={3}\tUnit={4}\tDescription={5}"
                    , product.Idn, product.Code, product.Name, product.Spec, product.Unit, product.Description);
            }
            else
                Console.WriteLine("不存在此记录");
        }

        /// <summary>
        /// 演示插入功能
        /// </summary>
        public void DemoInsert()
        {
            //创建Product对象
            Product product = new Product();

            //绑定IOrmAccessor对象
            product.OrmAccessor = OrmContext.OrmAccessor;

            //设置新增属性
            product.Idn = -1;//当为-1时将使用存储过程返回值Newid()，即表示要求自动使用最大编号
            // The same Code is used by DemoQuery, DemoUpdate and DemoDelete, which is what lets
            // those steps act on this one record in turn.
            product.Code = "AXX-0000001";
            product.Name = "台式电脑";
            product.Spec = "主流配置/扣肉i7/21显示";
            product.Unit = "台/套";
            product.Description = String.Empty;

            //执行插入
            try
            {
                // Any exception is caught below and reported only by its message, so a failing
                // insert does not stop the sequence in Main.
                product.Insert();
                Console.WriteLine("成功插入记录");
            }
            catch (Exception ex)
            {
                //捕触业务层的自定义几异常
                Console.WriteLine("插入记录出错:" + ex.Message);
            }
        }

        /// <summary>
        /// 演示修改功能
        /// </summary>
        public void DemoUpdate()
        {
            //创建Product对象
            Product product = new Product();

            //绑定IOrmAccessor对象
            product.OrmAccessor = OrmContext.OrmAccessor;

            //设置更新属性
            product.Idn = -1;//当-1时将使用存储过程返回值Newid()，即表示要求自动使用最大编号
            // Only Name and Spec differ from DemoInsert, so a successful update shows up in the
            // next DemoQuery as the changed Name and Spec.
            product.Code = "AXX-0000001";
            product.Name = "台式电脑扩展";
            product.Spec = "主流配置/扣肉i7/21显示/8G内存";
            product.Unit = "台/套";
            product.Description = String.Empty;

            //执行修改
            try
            {
                product.Update();
                Console.WriteLine("成功修改记录");
            }
            catch (Exception ex)
            {
                //捕触业务层的自定义几异常
                Console.WriteLine("修改记录出错:" + ex.Message);
            }
        }

        /// <summary>
        /// 演示删除功能
        /// </summary>
        public void DemoDelete()
        {
            //创建Product对象
            Product product = new Product();

            //绑定IOrmAccessor对象
            product.OrmAccessor = OrmContext.OrmAccessor;

            //设置更新属性
            product.Code = "AXX-0000001";

            //执行删除
            try
            {
                // Only Code has been set before Delete, and every other property keeps its default
                // value.
                product.Delete();
                Console.WriteLine("成功删除记录");
            }
            catch (Exception ex)
            {
                //捕触业务层的自定义几异常
                Console.WriteLine("删除记录出错:" + ex.Message);
            }
        }

        /// <summary>
        /// 通过业务方法计算最大编号后插入新记录
        /// </summary>
        public void DemoInsert2()
        {
            //创建Product对象
            Product product = new Product();

            //绑定IOrmAccessor对象
            product.OrmAccessor = OrmContext.OrmAccessor;

            //设置新增属性
            product.Idn = product.GetMaxNewIdn();
            // The "D6" format pads Idn to at least six digits: an Idn of 42 gives "AXX-000042".
            // Values of a million or more print in full, so 1234567 gives "AXX-1234567".
            product.Code = "AXX-" + product.Idn.ToString("D6");
            product.Name = "台式电脑";
            product.Spec = "主流配置/扣肉i7/21显示";
            product.Unit = "台/套";
            product.Description = String.Empty;

            //执行插入
            try
            {
                product.Insert();
                Console.WriteLine("成功插入记录");
            }
            catch (Exception ex)
            {
                //捕触业务层的自定义几异常
                Console.WriteLine("插入记录出错:" + ex.Message);
            }
        }

        /// <summary>
        /// 演示查询功能
        /// </summary>
        public void DemoQuery2()
        {
            //创建Product对象
            Product product = new Product();

            //绑定IOrmAccessor对象
            product.OrmAccessor = OrmContext.OrmAccessor;

            //设置查询属性
            product.Code ="AXX-"+ product.GetMaxIdn().ToString("D6");

            //执行查询
            product.Refresh();

            //检查查询结果
            if (product.Exists)
            {
                // The Code queried is built in the same "AXX-" plus "D6" form as in DemoInsert2.
                // This branch therefore finds the record DemoInsert2 added when GetMaxIdn returns
                // that record's Idn.
                Console.WriteLine("已查询以记录：Idn={0}\tCode={1}\tName={2}\tSpec={3}\tUnit={4}\tDescription={5}"
                    , product.Idn, product.Code, product.Name, product.Spec, product.Unit, product.Description);
            }
            else
                Console.WriteLine("不存在此记录");
        }
    }
}
