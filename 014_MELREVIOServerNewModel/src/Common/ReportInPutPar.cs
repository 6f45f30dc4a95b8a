/*
 * Report input filters. They cover two optional time ranges, member, unit, mediation, creator,
 * salesman and market fields, a top-N limit, and two integer switches. Every value is a private
 * field behind a plain get/set property with no validation. ReportInPutParStore inherits all of
 * them and adds store-specific fields.
 */
using System;
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.Common
{
    public class ReportInPutPar
    {
        /// <summary>
        /// Sets startTime, endTime and topNum to null, which is already their default as nullable
        /// fields. beginBusinessTime and endBusinessTime are not named here but hold the same null
        /// default.
        /// </summary>
        public ReportInPutPar()
        {
            startTime = null;
            endTime = null;
            topNum = null;
        }
        /// <summary>
        /// There are two separate ranges: startTime and endTime, and beginBusinessTime and
        /// endBusinessTime. A caller can set either range, both, or neither.
        /// </summary>
        private DateTime? startTime;
        private DateTime? endTime;
        private DateTime? beginBusinessTime;
        private DateTime? endBusinessTime;

        private string memberCard;
        private string memberType;
        private string memberArchivesNo;
        private string hotelCode;
        /// <summary>
        /// A null topNum leaves the row count unset, while a value such as 10 carries a limit of 10
        /// to whatever reads TopNum.
        /// </summary>
        private Int32? topNum;
        private string businessType;
        private string creater;
        /// <summary>
        /// The constructor does not create this list, so CreaterList is null until a caller assigns
        /// one. It sits beside the single creater string.
        /// </summary>
        private List<string> createrlist;
        private string unitCode;
        private string unitName;
        private string mediCode;
        private string mediName;
        private string childReportType;
        private string receptionist;
        private string unitSource;
        private string siteCode;
        private string salesman;
        /// <summary>
        /// NoGroup and OverPayment are plain ints, so they read 0 until set, unlike the nullable
        /// fields above.
        /// </summary>
        private int noGroup;
        private string classifycode;
        private string markettype;
        private int overPayment;
        public DateTime? StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
        public DateTime? EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }
        public DateTime? BeginBusinessTime
        {
            get { return beginBusinessTime; }
            set { beginBusinessTime = value; }
        }
        public DateTime? EndBusinessTime
        {
            get { return endBusinessTime; }
            set { endBusinessTime = value; }
        }
        public string MemberCard
        {
            get { return memberCard; }
            set { memberCard = value; }
        }
        public string MemberType
        {
            get { return memberType; }
            set { memberType = value; }
        }
        public string MemberArchivesNo
        {
            get { return memberArchivesNo; }
            set { memberArchivesNo = value; }
        }
        public string HotelCode
        {
            get { return hotelCode; }
            set { hotelCode = value; }
        }
        /// <summary>
        /// Exposes the Int32? field as int?, which is the same type, so no conversion takes place.
        /// </summary>
        public int? TopNum
        {
            get { return topNum; }
            set { topNum = value; }
        }
        public string BusinessType
        {
            get { return businessType; }
            set { businessType = value; }
        }
        public string Creater
        {
            get { return creater; }
            set { creater = value; }
        }
        /// <summary>
        /// The getter returns the stored list reference itself, so changes made through it affect
        /// this object.
        /// </summary>
        public List<string> CreaterList
        {
            get { return createrlist; }
            set { createrlist = value; }
        }
        public string UnitCode
        {
            get { return unitCode; }
            set { unitCode = value; }
        }
        public string UnitName
        {
            get { return unitName; }
            set { unitName = value; }
        }
        public string MediCode
        {
            get { return mediCode; }
            set { mediCode = value; }
        }
        public string MediName
        {
            get { return mediName; }
            set { mediName = value; }
        }
        public string ChildReportType
        {
            get { return childReportType; }
            set { childReportType = value; }
        }

        public string Receptionist
        {
            get { return receptionist; }
            set { receptionist = value; }
        }

        public string UnitSource
        {
            get { return unitSource; }
            set { unitSource = value; }
        }

        public string SiteCode
        {
            get { return siteCode; }
            set { siteCode = value; }
        }

        public string SalesMan 
        {
            get { return salesman; }
            set { salesman = value; }
        }

        public int NoGroup 
        {
            get { return this.noGroup; }
            set { this.noGroup = value; }
        }

        public string ClassifyCode
        {
            get { return classifycode; }
            set { classifycode = value; }
        }

        public string MarketType
        {
            get { return markettype; }
            set { markettype = value; }
        }

        public int OverPayment
        {
            get { return overPayment; }
            set { overPayment = value; }
        }
    }
}
