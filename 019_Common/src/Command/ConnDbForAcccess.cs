// 补写：首次提交缺少此类（Common.Command.ConnDbForAcccess），按调用方（ReadPoliceAccess）写出。
// ReadPoliceAccess 以 OLEDB 连接串构造它，再以 ReturnDataSet(查询语句) 从公安接口的 Access 库取回数据集。
using System.Data;
using System.Data.OleDb;

namespace Common.Command
{
    /// <summary>
    /// Access 数据库查询
    /// </summary>
    public class ConnDbForAcccess
    {
        /// <summary>
        /// Only the connection string is stored; each query opens its own connection.
        /// </summary>
        private readonly string _connectionString;

        public ConnDbForAcccess(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// 执行查询，返回结果数据集
        /// </summary>
        public DataSet ReturnDataSet(string sql)
        {
            // An empty DataSet is returned when the query yields no tables. Connection and query
            // errors from Fill propagate to the caller.
            DataSet ds = new DataSet();
            using (OleDbConnection conn = new OleDbConnection(_connectionString))
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(sql, conn))
            {
                // Fill opens the closed connection itself and closes it afterwards; the using
                // blocks then dispose the adapter and the connection.
                adapter.Fill(ds);
            }
            return ds;
        }
    }
}
