/*
 * Keeps an address, group identifier and key for one ITV integration as bindable strings. Each
 * constructor argument passes through its property, raising a change notification.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// ITV系统-乐视参数
    /// </summary>
    public class ItvSystemLeShiViewModel : BaseViewModel
    {
        private string _url;
        private string _groupid;
        private string _key;

        /// <summary>
        /// Order is address, hotelid, key. Because all are strings, swapping hotelid and key
        /// compiles silently.
        /// </summary>
        public ItvSystemLeShiViewModel(string address, string hotelid, string key)
        {
            url = address;
            // The hotelid argument is stored in Groupid, so bindings and readers find it under
            // that name.
            Groupid = hotelid;
            Key = key;
        }

        /// <summary>
        /// ip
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
        /// groupid
        /// </summary>
        public string Groupid
        {
            get { return _groupid; }
            set
            {
                _groupid = value;
                RaisePropertyChanged("Groupid");
            }
        }

        /// <summary>
        /// key
        /// </summary>
        public string Key
        {
            get { return _key; }
            set
            {
                _key = value;
                RaisePropertyChanged("Key");
            }
        }
    }
}
