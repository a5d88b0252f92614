/*
 * Fetches the data-access factory from the current context's IoC container each time the property
 * is read.
 */
using EAS.IOCContainer;

namespace ClassLibDemo.DAL.Interface
{
    public class DALHelper
    {
        private const string ConfigKey = "ClassLibDemo.DAL";

        /// <summary>
        /// 数据访问层工厂类实例
        /// </summary>
        public static IDALManager DALManager
        {
            get
            {
                // The as cast returns null, not an exception, if the component is not an
                // IDALManager.
                return EAS.Context.ContextHelper.GetContext().Container.GetComponentInstance(ConfigKey) as IDALManager;
            }
        }

    }
}
