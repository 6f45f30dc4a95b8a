/*
 * Holds the KangZhuo guest-control connection settings, an address in url and a number in Userid.
 * Each setter calls RaisePropertyChanged with its own property name.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    public class GuestControlSystemByKangZhuoViewModel : BaseViewModel
    {
        #region 字段
        private string _url;
        private string _userid ; 
         #endregion

        #region 构造函数
        public GuestControlSystemByKangZhuoViewModel(string Url,string userid)
        {
            // Assigning through the setters means construction raises a notification for both
            // values. Neither value is checked here.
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
