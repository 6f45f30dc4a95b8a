/*
 * Wraps one MySqlConnection and runs SQL text through it. doSelect fills a DataSet, and doInsert,
 * doUpdate and doDelete all pass their text to ExecSql. Each call opens the connection, closing it
 * first if already open, and closes it after the command. Failures are rethrown as a plain
 * Exception carrying the original's text.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace MELREVIO.Server.Common
{
    [Serializable]
    public class CMySqlConnection
    {
        /// <summary>
        /// Every call on this instance shares this connection, so overlapping calls from two
        /// threads would open and close it under each other.
        /// </summary>
        private MySqlConnection m_objConn;

        /// <summary>
        /// 构造方法
        /// </summary>
        public CMySqlConnection(string strConnString)
        {
            m_objConn = new MySqlConnection(strConnString);
        }

        /// <summary>
        /// 打开连接
        /// </summary>
        private void Open()
        {
            // Closing first resets a connection that an earlier throwing call left open.
            Close();
            m_objConn.Open();
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        private void Close()
        {
            if (m_objConn.State == ConnectionState.Open)
            {
                m_objConn.Close();
            }
        }

        /// <summary>
        /// 执行SQL命令（增删改）
        /// </summary>
        private int ExecSql(string strSql)
        {
            int iResult = 0;
            try
            {
                Open();
                MySqlCommand objCmd = new MySqlCommand(strSql, m_objConn);

                // ExecuteNonQuery returns the affected-row count, which ExecSql hands back to
                // doInsert, doUpdate and doDelete.
                iResult = objCmd.ExecuteNonQuery();
                Close();
            }
            catch (Exception objEx)
            {
                // The original exception becomes message text, not InnerException, and the Close
                // above is skipped on this path.
                throw new Exception("执行SQL语句时出错，出错信息为：" + objEx.ToString());

            }
            return iResult;
        }

        /// <summary>
        /// 查询SQL命令
        /// </summary>
        public DataSet doSelect(string strSql, string strTableName)
        {
            DataSet ds = null;
            try
            {
                Open();
                ds = new DataSet();
                MySqlDataAdapter objAdp = new MySqlDataAdapter(strSql, m_objConn);
                // Fill adds a table named strTableName to the new DataSet and loads every row the
                // query returns.
                objAdp.Fill(ds, strTableName);
                Close();
            }
            catch (Exception objEx)
            {
                throw new Exception("执行SQL语句时出错，出错信息为：" + objEx.ToString());
            }
            return ds;
        }

        /// <summary>
        /// 插入SQL命令
        /// </summary>
        public int doInsert(string strSql)
        {
            return ExecSql(strSql);
        }

        /// <summary>
        /// 更新SQL命令
        /// </summary>
        public int doUpdate(string strSql)
        {
            return ExecSql(strSql);
        }

        /// <summary>
        /// 删除SQL命令
        /// </summary>
        public int doDelete(string strSql)
        {
            return ExecSql(strSql);
        }

    }
}
