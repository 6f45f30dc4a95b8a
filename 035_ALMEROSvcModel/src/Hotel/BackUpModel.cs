/*
 * Carries the settings for one database backup: the database name, target folder and file name,
 * backup type, append mode and password. All of these are plain get/set properties with no
 * validation. The class is marked Serializable so instances can be serialized. The constructor
 * gives every field except the database name a non-null default.
 */
using System;

namespace ALMERO.SvcModel.Hotel
{
    /// <summary>
    /// 数据库备份实体
    /// </summary>
    [Serializable]
    public sealed class BackUpModel
    {
        private string _dbname;
     
	/// <summary>
	/// 要备份的数据库名称
	/// </summary>
        public string Dbname
        {
            get { return _dbname; }
            set { _dbname = value; }
        }

        private string _bkpath;

        /// <summary>
        ///保存的备份路径
        /// </summary>
        public string Bkpath
        {
            get { return _bkpath; }
            set { _bkpath = value; }
        }

        private string _bkfname;

        /// <summary>
        /// 保存的备份名称
        /// </summary>
        public string Bkfname
        {
            get { return _bkfname; }
            set { _bkfname = value; }
        }

        private string _bktype;

        /// <summary>
        /// 保存的备份类型 1.化整为零备份 2.普通整体备份
        /// </summary>
        public string Bktype
        {
            get { return _bktype; }
            set { _bktype = value; }
        }

        private int _appendfile;

        /// <summary>
        /// MultipleFileHandle 被使用时，如果 append_file 的值为 0，每次备份都创建新的备份文件（磁盘文件），
        /// 如果 append_file 的值为 1，每次备份都追加到前一个备份文件的尾部。
        /// </summary>
        public int Appendfile
        {
            get { return _appendfile; }
            set { _appendfile = value; }
        }

        private string _password;

        /// <summary>
        /// 保存的备份密码
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// Dbname is the only field left null. Bkpath, Bkfname and Password start as empty strings,
        /// Bktype as "DB" and Appendfile as 1, so a caller that sets only Dbname still gets
        /// non-null values for the rest.
        /// </summary>
        public BackUpModel()
        {
            _bkpath = "";
            _bkfname = "";
            _bktype = "DB";
            _appendfile = 1;
            _password = "";
        }
    }
}
