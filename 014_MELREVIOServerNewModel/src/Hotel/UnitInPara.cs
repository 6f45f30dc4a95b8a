/*
 * Holds a set of input values: hotel, a start and end time, account, book, business type, source,
 * site, salesman, settle state, name and classification. Only StartTime and EndTime feed the
 * private change flag, and the other setters just store what they are given. The constructor gives
 * IsSettle 0 instead of null, so callers that never set it read 0.
 */
using System;

namespace MELREVIO.Server.NewModel.Hotel
{
    public sealed class UnitInPara
    {
        private string hotelcode;
        private DateTime? starttime;
        private DateTime? endtime;
        private string customacc;
        /// <summary>
        /// Turned on only by StartTime or EndTime when the new value differs, and by MarkAsDeleted;
        /// the other setters leave it alone.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private bool isChecked;
        private string accountbookcode;
        private string businesstype;
        private string unitsource;
        private string sitecode;
        private string salesman;
        private int? is_settle;
        private string unitname;
        private string classifycode;

        public UnitInPara()
        {
            this.hotelcode = null;
            this.customacc = null;
            this.endtime = null;
            this.starttime = null;
            this.isChecked = false;
            this.accountbookcode = null;
            this.businesstype = null;
            this.unitsource = null;
            this.salesman = null;
            // 0 rather than null, so null appears only if a caller assigns it explicitly.
            this.is_settle = 0;
            this.unitname = null;
            this.classifycode = null;

        }
        public DateTime? StartTime
        {
            get { return this.starttime; }
            set
            {
                // Lifted DateTime? comparison: going from null to a date marks a change, but
                // assigning the same date again does not, and nothing here clears the flag.
                this._isChanged |= (this.starttime != value);
                this.starttime = value;
            }
        }
        public DateTime? EndTime
        {
            get { return this.endtime;}
            set
            {
                // No check ties EndTime to StartTime, so any pair, including an end earlier than
                // the start, is stored.
                this._isChanged |= (this.endtime != value);
                this.endtime = value;

            }
        }
        public string AccountBookCode
        {
            get { return this.accountbookcode; }
            set { this.accountbookcode = value; }
        }
        public string BusinessType
        {
            get { return this.businesstype; }
            set { this.businesstype = value; }
        }
        public string CustomAcc
        {
            get { return this.customacc; }
            set { this.customacc = value; }
        }
        public string HotelCode
        {
            get { return this.hotelcode; }
            set { this.hotelcode = value; }
        }
        public string UnitSource
        {
            get { return this.unitsource; }
            set { this.unitsource = value; }
        }
        public string SiteCode
        {
            get { return this.sitecode; }
            set { this.sitecode = value; }
        }
        /// <summary>
        /// Sets both private flags, while the data fields and the time range stay as they are.
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
        public string SalesMan
        {
            get { return this.salesman; }
            set { this.salesman = value; }
        }
        public int? IsSettle
        {
            get { return this.is_settle; }
            set { this.is_settle = value; }
        }
        public string UnitName
        {
            get { return this.unitname; }
            set { this.unitname = value; }
        }
        public string ClassifyCode
        {
            get { return this.classifycode; }
            set { this.classifycode = value; }
        }
    }
}
