// 替身(stand-in)：EAS.Context 的应用上下文，按本项目的调用方编写；IOC容器读取运行程序旁的 Context.xml。
using System;
using System.IO;
using EAS.Data.Access;
using EAS.Data.ORM;
using EAS.IOCContainer;

namespace EAS.Context
{
    /// <summary>
    /// 应用上下文
    /// </summary>
    public class ApplicationContext
    {
        internal ApplicationContext(Container container)
        {
            this.Container = container;
        }

        /// <summary>
        /// IOC容器
        /// </summary>
        public Container Container { get; private set; }
    }

    /// <summary>
    /// 上下文辅助类
    /// </summary>
    public static class ContextHelper
    {
        private static ApplicationContext context = null;

        /// <summary>
        /// 取得应用上下文：第一次调用时读取运行程序旁的Context.xml
        /// </summary>
        public static ApplicationContext GetContext()
        {
            if (context == null)
                context = new ApplicationContext(new Container(Path.Combine(AppContext.BaseDirectory, "Context.xml")));
            return context;
        }

        /// <summary>
        /// 对象所用的数据访问器：已绑定的，否则ormAccessor的，否则容器中的"DataAccessor"
        /// </summary>
        internal static IDataAccessor GetDataAccessor(IDataAccessor bound, IOrmAccessor ormAccessor)
        {
            if (bound != null)
                return bound;
            if (ormAccessor != null && ormAccessor.DataAccessor != null)
                return ormAccessor.DataAccessor;
            return GetContext().Container.GetComponentInstance("DataAccessor") as IDataAccessor;
        }
    }
}
