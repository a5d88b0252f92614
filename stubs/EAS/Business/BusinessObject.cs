// 替身(stand-in)：EAS.Business 的业务对象基类，按本项目的调用方编写，只含被调用的成员。
using EAS.Context;
using EAS.Data.Access;

namespace EAS.Business
{
    /// <summary>
    /// 业务对象
    /// </summary>
    public class BusinessObject
    {
        private IDataAccessor dataAccessor = null;

        /// <summary>
        /// 数据访问器：未绑定时取容器中的"DataAccessor"
        /// </summary>
        public IDataAccessor DataAccessor
        {
            get { return ContextHelper.GetDataAccessor(dataAccessor, null); }
            set { dataAccessor = value; }
        }
    }
}
