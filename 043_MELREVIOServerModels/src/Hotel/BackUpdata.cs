/*
 * Carries the settings for one database backup request as a serializable bag of values. The
 * constructor fills in defaults, and no setter checks what it is given.
 */
using System;
using System.Xml.Serialization;

namespace MELREVIO.Server.Models.Hotel
{
    [Serializable]
    public sealed class BackUpdata
    {
        private string _dbname;
        private string _bkpath;
        private string _bkfname;
        private string _bktype;
        private int _appendfile;
        private string _password;
        private bool _isJob;

        /// <summary>
        /// The defaults are an empty path, file name and password, type "DB", Appendfile 1 and
        /// IsJob false. Dbname is the only string left null, so a caller that never sets it passes
        /// null onward.
        /// </summary>
        public BackUpdata()
        {
            _bkpath = "";
            _bkfname = "";
            _bktype = "DB";
            _appendfile = 1;
            _password = "";
            _isJob = false;
        }

        public bool IsJob
        {
            get { return _isJob; }
            set { _isJob = value; }
        }


        public string Dbname
        {
            get { return _dbname; }
            set { this._dbname = value; }
        }

        public string Bkpath
        {
            get { return _bkpath; }
            set { _bkpath = value; }
        }

        public string Bkfname
        {
            get { return _bkfname; }
            set { _bkfname = value; }
        }

        public string Bktype
        {
            get { return _bktype; }
            set { _bktype = value; }
        }

        /// <summary>
        /// Appendfile is an int rather than a bool, so any integer is accepted, not only 0 or 1.
        /// </summary>
        public int Appendfile
        {
            get { return _appendfile; }
            set { _appendfile = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
    }
}
