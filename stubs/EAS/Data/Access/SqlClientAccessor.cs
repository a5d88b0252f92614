// 替身(stand-in)：EAS.Data.Access 的 SQL Server 数据访问器；SQL 交给 Npgsql 在 PostgreSQL 上执行，值都作为参数传递。
using System;
using System.Collections.Generic;
using Npgsql;

namespace EAS.Data.Access
{
    /// <summary>
    /// SQL Server数据访问器(替身经Npgsql访问PostgreSQL)
    /// </summary>
    public class SqlClientAccessor : IDataAccessor
    {
        /// <summary>
        /// 事务内的访问器所用的事务，事务外为null
        /// </summary>
        private NpgsqlTransaction transaction = null;

        /// <summary>
        /// 数据连接
        /// </summary>
        public SqlClientConnection Connection { get; set; }

        /// <summary>
        /// 执行查询，返回第一行第一列的值，NULL返回null
        /// </summary>
        public object Query(string sqlText)
        {
            return Run(sqlText, null, delegate(NpgsqlCommand command)
            {
                object value = command.ExecuteScalar();
                return value is DBNull ? null : value;
            });
        }

        /// <summary>
        /// 执行查询，返回各行的值(NULL为null)
        /// </summary>
        public List<object[]> QueryRows(string sqlText, IList<object> parameters)
        {
            return Run(sqlText, parameters, delegate(NpgsqlCommand command)
            {
                List<object[]> rows = new List<object[]>();
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                            row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        rows.Add(row);
                    }
                }
                return rows;
            });
        }

        /// <summary>
        /// 执行命令，返回受影响的行数
        /// </summary>
        public int Execute(string sqlText, IList<object> parameters)
        {
            return Run(sqlText, parameters, delegate(NpgsqlCommand command) { return command.ExecuteNonQuery(); });
        }

        /// <summary>
        /// 在一个事务中执行handler：返回时提交，抛出异常时回滚并重新抛出
        /// </summary>
        public void TransactionExecute(TransactionHandler handler)
        {
            using (NpgsqlConnection connection = Open())
            using (NpgsqlTransaction dbTransaction = connection.BeginTransaction())
            {
                SqlClientAccessor accessor = new SqlClientAccessor();
                accessor.Connection = this.Connection;
                accessor.transaction = dbTransaction;
                try
                {
                    handler(accessor);
                }
                catch
                {
                    dbTransaction.Rollback();
                    throw;
                }
                dbTransaction.Commit();
            }
        }

        /// <summary>
        /// 在一个事务中执行handler(parameters)
        /// </summary>
        public void TransactionExecute(TransactionHandler2 handler, params object[] parameters)
        {
            TransactionExecute(delegate(IDataAccessor accessor) { handler(accessor, parameters); });
        }

        /// <summary>
        /// 在事务的连接上，或在新打开的连接上，执行带参数的命令
        /// </summary>
        private T Run<T>(string sqlText, IList<object> parameters, Func<NpgsqlCommand, T> work)
        {
            NpgsqlConnection connection = transaction != null ? transaction.Connection : Open();
            try
            {
                using (NpgsqlCommand command = new NpgsqlCommand(sqlText, connection, transaction))
                {
                    for (int i = 0; parameters != null && i < parameters.Count; i++)
                        command.Parameters.AddWithValue("p" + i, parameters[i] ?? DBNull.Value);
                    return work(command);
                }
            }
            finally
            {
                if (transaction == null)
                    connection.Dispose();
            }
        }

        private NpgsqlConnection Open()
        {
            NpgsqlConnection connection = new NpgsqlConnection(this.Connection.ConnectionString);
            connection.Open();
            return connection;
        }
    }
}
