/*
 * Holds one business log row as a bindable model: user name, room, order number, business type,
 * detail text, creation time, creator and a remark string. Each of these setters raises
 * PropertyChanged under its own property name. Two more nullable times, StarTime and EndTime, are
 * stored the same way but without notification.
 */
using System;

namespace Model.UserModels
{
    public class BusinessLogModels : ModelsBase
    {
        private string _username;
        public string UserName
        {
            get { return _username; }
            set { _username = value; RaisePropertyChanged("UserName"); }
        }
        private string _roomno;
        public string RoomNo
        {
            get { return _roomno; }
            set { _roomno = value; RaisePropertyChanged("RoomNo"); }
        }
        private string _orderno;
        public string Orderno
        {
            get { return _orderno; }
            set { _orderno = value; RaisePropertyChanged("Orderno"); }
        }
        private string _businessType;
        public string BusinessType
        {
            get { return _businessType; }
            set { _businessType = value; RaisePropertyChanged("BusinessType"); }
        }
        private string _businessDail;
        public string BusinessDail
        {
            get { return _businessDail; }
            set { _businessDail = value; RaisePropertyChanged("BusinessDail"); }
        }

        /// <summary>
        /// Nullable, so a row with no timestamp stays null instead of taking DateTime.MinValue.
        /// </summary>
        private DateTime? _creatDate;
        public DateTime? CreatDate
        {
            get { return _creatDate; }
            set { _creatDate = value; RaisePropertyChanged("CreatDate"); }
        }

        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; RaisePropertyChanged("Creater"); }
        }
        private string _bz;
        public string Bz
        {
            get { return _bz; }
            set { _bz = value; RaisePropertyChanged("Bz"); }
        }
        /// <summary>
        /// StarTime and EndTime raise no PropertyChanged, so a view bound to them won't update when
        /// code assigns them. Nothing checks that the start comes before the end.
        /// </summary>
        private DateTime? _startTime;     
        public DateTime? StarTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
        private DateTime? _endTime;     
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }



    }
}
