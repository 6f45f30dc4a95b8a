/*
 * Runs SQL text against SQL Server through one SqlConnection held for the object's lifetime. Every
 * public operation goes through a private helper that opens the connection, runs the statement and
 * closes it again, so on success no connection stays open between calls. doInsert, doUpdate and
 * doDelete share the same one-statement path, while the list overload of doInsert wraps a parent
 * statement and its child statements in one transaction. Errors are rethrown as a plain Exception
 * whose message carries the full text of the original.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace MELREVIO.Server.Common
{
	/// <summary>
	/// 执行SQLServer数据库操作的类
	/// </summary>
    [global::System.Serializable]
    public class SqlServerConnection
    {
        private SqlConnection m_objConn;        //SqlServer数据库连接对象

        //构造函数：根据连接字符串创建数据库连接对象
        public SqlServerConnection(string strConnString)
        {
            m_objConn = new SqlConnection(strConnString);
        }
        //Open方法：打开数据库连接对象
        private void Open()
        {           
            // Closing first lets Open run even if an earlier call left the connection open, for
            // example when a statement threw before reaching Close.
            Close();
            m_objConn.Open();
        }
        //Close方法：关闭数据库连接对象
        private void Close()
        {
            if(m_objConn.State==System.Data.ConnectionState.Open)
            {
                m_objConn.Close();
            }
        }
        //执行SQL语句
        private int ExecSql(string strSql)
        {
            int intRowAffected=0;
            try
            {
                Open();
                SqlCommand objCmd = new SqlCommand(strSql,m_objConn);
                intRowAffected = objCmd.ExecuteNonQuery();
                // Close is skipped when ExecuteNonQuery throws; the next Open resets the
                // connection.
                Close();                          
            }
            catch(Exception ex)
            {
                throw new Exception("执行SQL语句时出错，出错信息为：" + ex.ToString() );	
            }
            
            return intRowAffected;
        }
        /// <summary>
        /// 执行带事务的SQL语句
        /// </summary>
        /// <param name="strSql">插入主表SQL语句</param>
        /// <param name="strSqlSubList">插入子表SQL语句的集合</param>
        /// <returns></returns>
        private int ExecSql(string strSql, List<string> strSqlSubList)
        {
            int intRowAffected = 0;
           
            SqlCommand command = new SqlCommand();
            try
            {
                command.CommandText = strSql;
                command.CommandType = CommandType.Text;
                command.Connection = m_objConn;
                Open();
                //启动事务
                command.Transaction = m_objConn.BeginTransaction();
                command.ExecuteNonQuery();

                foreach (string subsql in strSqlSubList)
                {
                    command.CommandText = subsql;
                    command.CommandType = CommandType.Text;
                    // Only the last child statement's row count is returned. With an empty list
                    // the result stays 0, even though the parent statement ran.
                    intRowAffected = command.ExecuteNonQuery();
                }
                command.Transaction.Commit();
                Close();
            }
            catch (Exception ex)
            {
                // Transaction is null when the failure came before BeginTransaction, such as
                // inside Open, so there is nothing to roll back.
                if (command.Transaction != null)
                {
                    command.Transaction.Rollback();
                }
                Close();
                throw new Exception("执行SQL语句时出错，出错信息为：" + ex.ToString());
            }
            return intRowAffected;
        }
        //执行数据查询操作
        public DataSet doSelect(string strSql,string strTableName)
        {
            DataSet ds=null;
            try
            {
                Open();    
                ds=new DataSet();
                SqlDataAdapter sda=new SqlDataAdapter(strSql,m_objConn);
                // Results land in a DataTable named strTableName inside the returned DataSet.
                sda.Fill(ds,strTableName);
                Close();
            }
            catch(Exception ex)
            {
                throw new Exception("执行SQL语句时出错，出错信息为：" + ex.ToString() );	
            }
            return ds;
        }
        /// <summary>
        /// 执行插入数据操作，返回影响行数
        /// </summary>
        /// <param name="strSql">添加数据的sql语句</param>
        /// <returns></returns>
        public int doInsert(string strSql)
        {                       
            return ExecSql(strSql);
        }
        /// <summary>
        /// 插入含子表的数据
        /// </summary>
        /// <param name="strSql">插入父表空间</param>
        /// <param name="strSqlSubList">插入子表的sql语句集合</param>
        /// <returns></returns>
        public int doInsert(string strSql, List<string> strSqlSubList)
        {
            return ExecSql(strSql, strSqlSubList);
        }
        //执行数据更新操作
        public int doUpdate(string strSql)
        {
            return  ExecSql(strSql);
        }
        
        //执行数据删除操作
        public int doDelete(string strSql)
        {
            return ExecSql(strSql);
        }
    }
}
