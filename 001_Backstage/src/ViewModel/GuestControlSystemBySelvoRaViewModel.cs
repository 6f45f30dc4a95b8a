using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// Connection settings for the SelvoRa guest-control system: an address plus an application
    /// number, each raising change notification for binding.
    /// </summary>
    public class GuestControlSystemBySelvoRaViewModel : BaseViewModel
    {
        #region 字段
        private string _url;
        private string _appno ; 
         #endregion

        #region 构造函数
        /// <summary>
        /// The url property is lowercase, and binding paths must use "url" exactly.
        /// </summary>
        public GuestControlSystemBySelvoRaViewModel(string Url,string app_no)
        {
            url = Url;
            AppNo = app_no;
        }
        #endregion

        #region 属性
        /// <summary>
        /// IP
        /// </summary>
        public string url
        {
            get { return _url; }
            set
            {
                _url = value;
                RaisePropertyChanged("url");
            }
        }
        /// <summary>
        /// 客控号
        /// </summary>
        public string AppNo
        {
            get { return _appno; }
            set
            {
                _appno = value;
                RaisePropertyChanged("AppNo");
            }
        }
        #endregion
    }
}
