/*
 * Data row with a time range, name, type name, three money amounts, hotel and site codes, creation
 * time and mobile number, each stored in a private field behind a pass-through get/set property.
 * Cardcost, Czmoney and Present start at 0 and every other field starts null, so an unassigned
 * amount reads as 0 rather than null.
 */
using System;

namespace MELREVIO.Server.NewModel.Hotel
{
    public class WeChatStorageMember
    {

        /// <summary>
        /// BeginTime and EndTime are independent, so EndTime may be earlier or null without any
        /// error.
        /// </summary>
        private DateTime? _BeginTime = null;
        public DateTime? BeginTime
        {
            get { return this._BeginTime; }
            set { this._BeginTime = value; }
        }


        private DateTime? _EndTime = null;
        public DateTime? EndTime
        {
            get { return this._EndTime; }
            set { this._EndTime = value; }
        }


        private string _Name = null;
        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }


        private string _TypeName = null;
        public string TypeName
        {
            get { return this._TypeName; }
            set { this._TypeName = value; }
        }


        /// <summary>
        /// The three amounts are kept separately, and no total or check across them is computed
        /// here; any sum is left to callers.
        /// </summary>
        private decimal? _Cardcost = 0;
        public decimal? Cardcost
        {
            get { return this._Cardcost; }
            set { this._Cardcost = value; }
        }


        private decimal? _Czmoney = 0;
        public decimal? Czmoney
        {
            get { return this._Czmoney; }
            set { this._Czmoney = value; }
        }


        private decimal? _Present = 0;
        public decimal? Present
        {
            get { return this._Present; }
            set { this._Present = value; }
        }


        private string _HotelCode = null;
        public string HotelCode
        {
            get { return this._HotelCode; }
            set { this._HotelCode = value; }
        }


        private DateTime? _CreateTime = null;
        public DateTime? CreateTime
        {
            get { return this._CreateTime; }
            set { this._CreateTime = value; }
        }


        private string _Mobile = null;
        public string Mobile
        {
            get { return this._Mobile; }
            set { this._Mobile = value; }
        }

        /// <summary>
        /// SiteCode is the only property that reads or writes this field.
        /// </summary>
        private string siteCode = null;
        /// <summary>
        /// 站点编码
        /// </summary>
        public string SiteCode {
            get{return this.siteCode;}
            set {this.siteCode = value;}
        }

    }
}
