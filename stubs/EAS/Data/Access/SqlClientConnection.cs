// 替身(stand-in)：EAS.Data.Access 的 SQL Server 连接；本机以 PostgreSQL 代替 SQL Server，连接串为 Npgsql 的格式。
namespace EAS.Data.Access
{
    /// <summary>
    /// 数据连接
    /// </summary>
    public interface IDataConnection
    {
        /// <summary>
        /// 创建使用本连接的数据访问器
        /// </summary>
        IDataAccessor CreateDataAccessor();
    }

    /// <summary>
    /// SQL Server数据连接(替身经Npgsql连接PostgreSQL)
    /// </summary>
    public class SqlClientConnection : IDataConnection
    {
        /// <summary>
        /// 构造函数(供IOC容器使用，随后设置ConnectionString)
        /// </summary>
        public SqlClientConnection() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connectionString">连接串</param>
        public SqlClientConnection(string connectionString)
        {
            this.ConnectionString = connectionString;
        }

        /// <summary>
        /// 连接串
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// 创建使用本连接的数据访问器
        /// </summary>
        public IDataAccessor CreateDataAccessor()
        {
            SqlClientAccessor accessor = new SqlClientAccessor();
            accessor.Connection = this;
            return accessor;
        }
    }
}
