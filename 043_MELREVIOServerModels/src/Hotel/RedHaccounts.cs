/*
 * Holds one account entry for display, with its consume time, type, name, room number, business
 * name, money, optator and remark, as a view model on BaseViewModel. Each setter stores the value
 * and then calls RaisePropertyChanged with the property's name, on every set and with no checks.
 */
using System;
using System.Xml.Serialization;
using MELREVIO.Server.Models;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    public class RedHaccounts : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        private DateTime? _consume_time;
        private string _type;
        private string _name;
        private string _roomno;
        private string _business_name;
        private decimal? _money;
        private string _optator;
        private string _remark;
        /// <summary>
        /// All eight fields start as null, so money being null means no amount was set, which is
        /// distinct from zero.
        /// </summary>
        public RedHaccounts()
        {
            _consume_time = null;
            _type = null ;
            _name = null;
            _roomno = null;
            _business_name = null;
            _money = null;
            _optator = null;
            _remark = null;
        }
        /// <summary>
        /// Property names are lower case and the notification strings repeat them exactly, so a
        /// binding must use "consume_time", not "Consume_time". Renaming a property means changing
        /// its literal too.
        /// </summary>
        public DateTime? consume_time
        {
            get { return _consume_time; }
            set { _consume_time = value; 
            RaisePropertyChanged("consume_time"); }
        }
        public string type
        {
            get { return _type; }
            set { _type = value;
            RaisePropertyChanged("type"); }
        }
        public string name
        {
            get { return _name; }
            set { _name = value;
            RaisePropertyChanged("name"); }
        }
        public string remark
        {
            get { return _remark; }
            set { _remark = value;
            RaisePropertyChanged("remark"); }
        }

        public string roomno
        {
            get { return _roomno; }
            set { _roomno = value;
            RaisePropertyChanged("roomno"); }
        }
        public string business_name
        {
            get { return _business_name; }
            set { _business_name = value;
            RaisePropertyChanged("business_name"); }
        }
        /// <summary>
        /// Because money is nullable, adding entries with + yields null whenever any entry has no
        /// amount.
        /// </summary>
        public decimal? money
        {
            get { return _money; }
            set { _money = value;
            RaisePropertyChanged("money"); }
        }
        public string optator
        {
            get { return _optator; }
            set { _optator = value;
            RaisePropertyChanged("optator"); }
        }
    }
}
