/*
 * Exposes a single bindable url, set from the constructor argument, so a view can load the parking
 * system page at that address.
 */
using Common.ViewModelBase;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 停车系统
    /// </summary>
   public class ParkSystemByDralaVanViewModel:BaseViewModel
    {
        public ParkSystemByDralaVanViewModel(string address)
        {
            url = address;
        }

       private string _url;
       public string url
       {
           get { return _url; }
           set { _url = value;RaisePropertyChanged("url"); }
       }
    }
}
