/*
 * Holds one row of payment figures (payment code and name, count, money amount and a percentage
 * string) for a hotel and site over a begin/end time window, as a serializable view model. Every
 * setter stores its value and then calls RaisePropertyChanged with the property's name. Only the
 * time window and hotel/site setters also update the IsChanged flag, and only when the new value
 * differs from the old one. Editing the payment figures therefore never marks the object as
 * changed.
 */
using System;

using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.User
{
   [Serializable]
  public class FrontCashModel: BaseViewModel
  {
       /// <summary>
       /// Sets each data field to null explicitly. These match the defaults the runtime already
       /// gives, so a new instance has every value null and IsChanged false.
       /// </summary>
       public FrontCashModel()
       {
           _endtime=default(DateTime?);
           _bgtime=default(DateTime?);
           _hotel_code=null;
           _site_code=null;
           _num=default(int?);
           _money=default(long?);
           _pay_code=null;
           _pay_name=null;
           _percent=null;
       }

       private DateTime? _endtime;
       private DateTime? _bgtime;
       private string _hotel_code;
       private string _site_code;
       private bool _isChanged;
       private bool _isDeleted;
       private string _pay_code;
       private string _pay_name;
       private int? _num;
       private long? _money;
       private string _percent;

       public string Percent
       {
           get { return _percent; }
           set { _percent = value; RaisePropertyChanged("Percent"); }

       }
       
        public string PayCode
        {
            get { return _pay_code; }
            set { _pay_code = value; RaisePropertyChanged("PayCode"); }

        }
       public string PayName
       {
           get { return _pay_name; }
           set { _pay_name = value; RaisePropertyChanged("PayName"); }

       }
       public int? Num
       {
           get { return _num; }
           set { _num = value; RaisePropertyChanged("Num"); }

       }
       public long? Money
       {
           get { return _money; }
           set { _money = value; RaisePropertyChanged("Money"); }

       }
       
       public DateTime? Endtime
       {
           get { return _endtime; }
            // Compares the old and new values before storing, so IsChanged only records a real
            // difference. The |= keeps the flag true once set: changing Endtime from null to a
            // date and back to null still leaves IsChanged true.
            set { _isChanged |= _endtime != value; _endtime = value; RaisePropertyChanged("Endtime"); }
       
       }
       public DateTime? Bgtime
       {
           get { return _bgtime; }
           set { _isChanged |= _bgtime != value; _bgtime = value; RaisePropertyChanged("Bgtime");}
       
       }
       public string HotelCode
       {
           get { return _hotel_code; }
           set { _isChanged |= _hotel_code != value; _hotel_code = value; RaisePropertyChanged("HotelCode");}
       
       }
       public string SiteCode
       {
           get { return _site_code; }
           set { _isChanged |= _site_code != value; _site_code = value; RaisePropertyChanged("SiteCode");}
       
       }
       public bool IsChanged
       {
           get { return _isChanged; }
       }
       
       public bool IsDeleted
       {
           get { return _isDeleted; }
       }
       
    
  }
}
