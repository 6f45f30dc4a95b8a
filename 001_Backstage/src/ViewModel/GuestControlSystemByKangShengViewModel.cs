/*
 * Holds the connection settings for the KangSheng guest-control link: an address in url and a
 * number in Userid. Both are bindable and call RaisePropertyChanged when assigned.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    public class GuestControlSystemByKangShengViewModel : BaseViewModel
    {
         #region 字段
        private string _url;
        private string _userid ; 
         #endregion

        #region 构造函数
        public GuestControlSystemByKangShengViewModel(string Url,string userid)
        {
            // The constructor assigns through the setters, so both values raise notifications.
            // Nothing is validated or trimmed.
            url = Url;
            Userid = userid;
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
        public string Userid
        {
            get { return _userid; }
            set
            {
                _userid = value;
                RaisePropertyChanged("Userid");
            }
        }
        #endregion
    }
}
