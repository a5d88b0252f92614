/*
 * A lazily created singleton that builds a data stack on first use. DataConnection creates a
 * SqlClientConnection from a fixed connection string, DataAccessor is created from that
 * connection, and OrmAccessor wraps the DataAccessor. Each public static property creates its
 * object on the first read that finds the field null, then returns the stored object afterwards.
 * The three objects live as fields on the single instance returned by Instance.
 */
using EAS.Data.Access;
using EAS.Data.ORM;

namespace ClassLib.OrmDemo
{
    /// <summary>
    /// OrmContext
    /// </summary>
    internal class OrmContext_Old
    {
        #region 内部静态类

        /// <summary>
        /// Lock object used only by the double-checked creation in Instance.
        /// </summary>
        private static readonly object _lock = new object();

        #endregion

        #region 静态与构造函数

        /// <summary>
        /// 静态实例
        /// </summary>
        protected static OrmContext_Old instance;

        /// <summary>
        /// 构造函数
        /// </summary>
        private OrmContext_Old() { }
        
        /// <summary>
        /// 静态实例
        /// </summary>
        private static OrmContext_Old Instance
        {
            get
            {
                // The outer check skips locking once the instance exists. The inner check under
                // the lock stops two threads that both saw null from each creating an instance.
                if (instance == null)
                {
                    lock (_lock)
                    {
                        if (instance == null)
                            instance = new OrmContext_Old();
                    }
                }
                return instance;
            }
        }

        #endregion

        #region 绑定内部对象(IDataConnection、IDataAccessor、IOrmAccessor)

        /// <summary>
        /// OrmAccessor
        /// </summary>
        public static IOrmAccessor OrmAccessor
        {
            get
            {
                // Reading OrmAccessor reads DataAccessor, which reads DataConnection, so the first
                // read builds all three objects in that order.
                if (Instance.ormAccessor == null)
                {
                    Instance.ormAccessor = new OrmAccessor();
                    Instance.ormAccessor.DataAccessor = DataAccessor;
                }
                return Instance.ormAccessor;
            }
        }

        /// <summary>
        /// 绑定IDataAccessor
        /// </summary>
        public static IDataAccessor DataAccessor
        {
            get
            {
                if (Instance.dataAccessor == null)
                    Instance.dataAccessor = DataConnection.CreateDataAccessor();
                return Instance.dataAccessor;
            }
        }
        /// <summary>
        /// 绑定IDataConnection
        /// </summary>
        public static IDataConnection DataConnection
        {
            get
            {
                if (Instance.dataConnection == null)
                    Instance.dataConnection = new SqlClientConnection("Data Source=dbserver.example;Initial Catalog=eas;User ID=sa");
                return Instance.dataConnection;
            }
        }

        #endregion

        #region 私有成员变量

        /// <summary>
        /// These fields cache the objects behind the static properties, and null means that object
        /// has not been created yet.
        /// </summary>
        private IDataConnection dataConnection = null;

        private IDataAccessor dataAccessor = null;
        
        private IOrmAccessor ormAccessor = null;

        #endregion
    }
}
