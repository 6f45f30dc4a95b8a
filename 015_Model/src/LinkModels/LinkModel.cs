/*
 * Holds a set of descriptive values (codes, names, social account strings, phone numbers,
 * addresses, due dates, counts, a registration code and version strings) together with a
 * collection of HotelModel items. The class is marked Serializable and has an explicit
 * parameterless constructor. Only Hotels calls RaisePropertyChanged when set. Every other property
 * is a plain get/set pass-through with no notification and no validation.
 */
using System;
using System.Collections.ObjectModel;

using Model.HotelModels;

namespace Model.LinkModels
{
    [Serializable]
    public class LinkModel : ModelsBase
    {
        /// <summary>
        /// The constructor does no work of its own. All initial state comes from the field
        /// initializers, which give Hotels an empty collection.
        /// </summary>
        public LinkModel() { }
        /// <summary>
        /// Initialised to an empty collection, so Hotels is non-null on a new instance. A caller
        /// can still assign null through the setter.
        /// </summary>
        private ObservableCollection<HotelModel> _hotels = new ObservableCollection<HotelModel>();

        /// <summary>
        /// This is the only property in this class that reports changes. Assigning any other
        /// property here triggers no RaisePropertyChanged call.
        /// </summary>
        public ObservableCollection<HotelModel> Hotels
        {
            get { return _hotels; }
            set
            {
                _hotels = value;
                RaisePropertyChanged("Hotels");
            }
        }

        private long _id;

        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _link_code;

        public string link_code
        {
            get { return _link_code; }
            set { _link_code = value; }
        }
        public string _link_name;

        public string link_name
        {
            get { return _link_name; }
            set { _link_name = value; }
        }
        private string _weixin;

        public string weixin
        {
            get { return _weixin; }
            set { _weixin = value; }
        }
        private string _sina_weibo;

        public string sina_weibo
        {
            get { return _sina_weibo; }
            set { _sina_weibo = value; }
        }
        private string _tc_weibo;

        public string tc_weibo
        {
            get { return _tc_weibo; }
            set { _tc_weibo = value; }
        }
        /// <summary>
        /// server_due_time and use_due_time are non-nullable DateTime values. An unset date is
        /// DateTime.MinValue rather than null, so code checking whether a date was provided must
        /// compare against that default.
        /// </summary>
        private DateTime _server_due_time;

        public DateTime server_due_time
        {
            get { return _server_due_time; }
            set { _server_due_time = value; }
        }
        private DateTime _use_due_time;

        public DateTime use_due_time
        {
            get { return _use_due_time; }
            set { _use_due_time = value; }
        }
        private string _group_tel;

        public string group_tel
        {
            get { return _group_tel; }
            set { _group_tel = value; }
        }
        private string _group_reserve_tel;

        public string group_reserve_tel
        {
            get { return _group_reserve_tel; }
            set { _group_reserve_tel = value; }
        }
        /// <summary>
        /// hotel_num is int?, so a missing count is null. station_num below is a plain int and
        /// defaults to 0. The two therefore represent "no value" differently.
        /// </summary>
        private int? _hotel_num;

        public int? hotel_num
        {
            get { return _hotel_num; }
            set { _hotel_num = value; }
        }
        private string _group_addr;

        public string group_addr
        {
            get { return _group_addr; }
            set { _group_addr = value; }
        }
        private string _group_introduce;

        public string group_introduce
        {
            get { return _group_introduce; }
            set { _group_introduce = value; }
        }
        private string _web_addr;

        public string web_addr
        {
            get { return _web_addr; }
            set { _web_addr = value; }
        }
        private int _station_num;

        public int station_num
        {
            get { return _station_num; }
            set { _station_num = value; }
        }
        private string _remark;

        public string remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        private string _registercode;

        public string registercode
        {
            get { return _registercode; }
            set { _registercode = value; }
        }
        /// <summary>
        /// version and version_type are stored as strings, and nothing here parses or compares
        /// them.
        /// </summary>
        private string _version;

        public string version
        {
            get { return _version; }
            set { _version = value; }
        }
        private string _version_type;

        public string version_type
        {
            get { return _version_type; }
            set { _version_type = value; }
        }
    }
}
